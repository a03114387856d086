// Stand-in for Unity's UnityWebRequestAsyncOperation.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }
}
