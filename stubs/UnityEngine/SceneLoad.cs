// Part of the Unity stand-in: a scene loading in the background for SceneManager.LoadSceneAsync.
using System;

namespace UnityEngine
{
    internal sealed class SceneLoad
    {
        internal AsyncOperation m_Operation;
        internal Action m_Load;
    }
}
