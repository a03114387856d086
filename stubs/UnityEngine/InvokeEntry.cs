// Part of the Unity stand-in: one pending Invoke or InvokeRepeating.
namespace UnityEngine
{
    internal sealed class InvokeEntry
    {
        internal MonoBehaviour m_Behaviour;
        internal string m_Method;
        internal double m_Due;
        internal float m_Rate;
        internal bool m_Removed;
    }
}
