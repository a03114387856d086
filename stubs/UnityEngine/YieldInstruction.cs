// Stand-in for Unity's YieldInstruction: what a coroutine may yield to wait.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
