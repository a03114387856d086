// Stand-in for Unity's Transform: the hierarchy, local position, scale and euler angles. The world
// position is the parent's position plus the local one (no rotation or scale).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalPosition;
        private Vector3 m_LocalScale = Vector3.one;
        private Vector3 m_LocalEulerAngles;

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), 1);
        }

        /// <summary>
        /// Adds axis times angle to the euler angles and wraps each into [0, 360); Unity's
        /// Rotate(axis, angle) instead turns about the axis through a quaternion.
        /// </summary>
        public void Rotate(Vector3 axis, float angle)
        {
            Vector3 e = m_LocalEulerAngles + axis * angle;
            m_LocalEulerAngles = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }

        private static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }

        /// <summary>
        /// Read-only in this stub; Unity's parent also has a setter.
        /// </summary>
        public Transform parent
        {
            get { return m_Parent; }
        }

        /// <summary>
        /// Keeps the world position, as Unity's SetParent(parent) does.
        /// </summary>
        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            Engine.Reparent(this, p);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = Engine.Siblings(this);
            list.Remove(this);
            if (index < 0)
            {
                index = 0;
            }
            if (index > list.Count)
            {
                index = list.Count;
            }
            list.Insert(index, this);
        }

        /// <summary>
        /// Depth first through this object and its children; only active objects count.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (gameObject.activeInHierarchy)
            {
                T own = gameObject.GetComponent<T>();
                if (own != null)
                {
                    return own;
                }
            }
            foreach (Transform child in m_Children.ToArray())
            {
                if (!child.gameObject.activeInHierarchy)
                {
                    continue;
                }
                T found = child.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }
}
