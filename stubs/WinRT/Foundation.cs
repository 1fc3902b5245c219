// Stand-in for Windows.Foundation (IAsyncOperation<T>, TypedEventHandler): an operation is awaited
// directly, as the System.Runtime.WindowsRuntime extensions allow for the real one.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Windows.Foundation
{
    public interface IAsyncOperation<TResult>
    {
        TaskAwaiter<TResult> GetAwaiter();
    }

    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    internal class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        private readonly Task<TResult> _task;

        public AsyncOperation(Task<TResult> task)
        {
            _task = task;
        }

        public TaskAwaiter<TResult> GetAwaiter()
        {
            return _task.GetAwaiter();
        }
    }
}
