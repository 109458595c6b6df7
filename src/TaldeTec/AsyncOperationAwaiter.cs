using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Lets the services await an engine AsyncOperation (a web request, a scene load).
    /// </summary>
    internal static class AsyncOperationAwaiter
    {
        public static TaskAwaiter GetAwaiter(this AsyncOperation operation)
        {
            var done = new TaskCompletionSource<bool>();
            operation.completed += _ => done.TrySetResult(true);
            return ((Task)done.Task).GetAwaiter();
        }
    }
}
