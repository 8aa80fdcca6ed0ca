/*
 * Runs an action either on the thread pool or inline on the caller's thread, chosen once at
 * construction.
 */
using System;
using System.Threading.Tasks;

namespace SeldeTra.Infrastructure
{
    public class TaskRunner
    {
        private readonly bool _isAsync;

        public TaskRunner(bool isAsync)
        {
            _isAsync = isAsync;
        }

        public void Run(Action a)
        {
            // The Task is discarded, so the caller cannot wait for it or see its exceptions.
            if (_isAsync) Task.Run(a);
            else a();
        }
    }
}
