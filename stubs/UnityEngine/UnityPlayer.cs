// Stand-in for the Android player's com.unity3d.player.UnityPlayer: the Java side's way to call a
// method of a named GameObject. The message is delivered on the next frame.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            Engine.QueueMessage(gameObjectName, methodName, message);
        }
    }
}
