/*
 * Callbacks for work that finishes later: OnComplete carries the result and OnError the failure.
 * DefaultAsynchronousOperation runs its own action on success but passes every error to a parent
 * operation, so failures travel up a chain of nested operations.
 */
using System;

namespace DallaVo
{
    public interface IAsynchronousOperation
    {
        void OnError(Exception exception);
    }

    public interface IAsynchronousOperation<T> : IAsynchronousOperation
    {
        void OnComplete(T result);
    }

    /// <summary>
    /// Runs the given action on completion and passes errors on to the parent operation.
    /// </summary>
    public class DefaultAsynchronousOperation<T> : IAsynchronousOperation<T>
    {
        private readonly Action<T> onComplete;
        private readonly IAsynchronousOperation parent;

        public DefaultAsynchronousOperation(Action<T> onComplete, IAsynchronousOperation parent)
        {
            this.onComplete = onComplete;
            this.parent = parent;
        }

        public void OnComplete(T result)
        {
            onComplete(result);
        }

        public void OnError(Exception exception)
        {
            // The parent is used without a null check, so a null parent makes OnError throw
            // NullReferenceException.
            parent.OnError(exception);
        }
    }
}
