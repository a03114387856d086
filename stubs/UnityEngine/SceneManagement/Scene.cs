// Stand-in for Unity's Scene: the loaded scene's name and root objects.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in Engine.Roots())
            {
                if (!go.m_DontDestroy)
                {
                    roots.Add(go);
                }
            }
            return roots.ToArray();
        }
    }
}
