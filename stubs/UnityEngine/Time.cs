// Stand-in for Unity's Time: every frame is 1/60 s of game time, whatever the wall clock says.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }
    }
}
