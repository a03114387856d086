// Stand-in for Unity's Input: the host sets the mouse for the next frame with SetMouse.
namespace UnityEngine
{
    public static class Input
    {
        private static bool s_Down;
        private static bool s_Up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_Down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_Up;
        }

        /// <summary>
        /// Moves the pointer and presses or releases button 0 for the next frame.
        /// </summary>
        public static void SetMouse(Vector3 position, bool down, bool up)
        {
            mousePosition = position;
            s_Down = down;
            s_Up = up;
        }

        internal static void EndFrame()
        {
            s_Down = false;
            s_Up = false;
        }
    }
}
