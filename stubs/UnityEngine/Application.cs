// Stand-in for Unity's Application. The host (the start or a test) may turn the network off.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; }

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
