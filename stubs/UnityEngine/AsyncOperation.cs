// Stand-in for Unity's AsyncOperation: work finished later (a scene load); a coroutine yielding it
// resumes once it is done.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
