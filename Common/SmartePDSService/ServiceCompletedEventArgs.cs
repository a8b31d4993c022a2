using System;
using System.Reflection;

namespace Common.SmartePDSService
{
    /// <summary>
    /// What an asynchronous service call hands its callback: the operation's result, or the error that
    /// stopped it. Reading Result after an error throws, with the error as the inner exception.
    /// </summary>
    public abstract class ServiceCompletedEventArgs<TResult> : EventArgs
    {
        private TResult result;

        public Exception Error { get; private set; }

        public TResult Result
        {
            get
            {
                if (Error != null)
                {
                    throw new TargetInvocationException("An exception occurred during the operation, making the result invalid.", Error);
                }
                return result;
            }
        }

        internal void Complete(TResult operationResult, Exception error)
        {
            result = operationResult;
            Error = error;
        }
    }
}
