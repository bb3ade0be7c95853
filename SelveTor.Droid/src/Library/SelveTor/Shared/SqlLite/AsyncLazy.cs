/*
 * Builds a value once, on the first await, by running the factory on a thread-pool task. The Lazy
 * keeps that task, so every later await gets the same result or the same exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// Async lazy.
    /// </summary>
    public class AsyncLazy<T>
    {
        readonly Lazy<Task<T>> instance;

        public AsyncLazy(Func<T> factory)
        {
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        public AsyncLazy(Func<Task<T>> factory)
        {
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        public TaskAwaiter<T> GetAwaiter()
        {
            return instance.Value.GetAwaiter();
        }
    }
}
