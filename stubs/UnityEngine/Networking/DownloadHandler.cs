// Stand-in for Unity's DownloadHandler: the body of the answer.
namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }
}
