// Stand-in for Unity's Behaviour: a component the engine sends messages to.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool isActiveAndEnabled
        {
            get { return !m_Destroyed && gameObject.activeInHierarchy; }
        }
    }
}
