// Stand-in for Unity's Component: the part of a GameObject that scripts and UI pieces build on.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public void SendMessageUpwards(string methodName)
        {
            Engine.SendMessageUpwards(m_GameObject, methodName);
        }
    }
}
