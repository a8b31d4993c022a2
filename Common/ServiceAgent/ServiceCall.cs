using System;
using System.ServiceModel;
using System.Threading;
using Common.SmartePDSService;

namespace Common.ServiceAgent
{
    /// <summary>
    /// Runs one operation of the service through a channel to the endpoint that the application's
    /// configuration names ("SmartePDSService" under system.serviceModel/client).
    /// </summary>
    public static class ServiceCall
    {
        /// <summary>
        /// Calls the operation and waits for its result. Each call has a factory of its own, so a call that
        /// fails leaves nothing faulted behind for the next one.
        /// </summary>
        public static TResult Sync<TResult>(Func<ISmartePDSService, TResult> operation)
        {
            ChannelFactory<ISmartePDSService> factory = new ChannelFactory<ISmartePDSService>("SmartePDSService");
            ISmartePDSService channel = factory.CreateChannel();
            IClientChannel clientChannel = (IClientChannel)channel;
            try
            {
                TResult result = operation(channel);
                clientChannel.Close();
                factory.Close();
                return result;
            }
            catch
            {
                clientChannel.Abort();
                factory.Abort();
                throw;
            }
        }

        /// <summary>
        /// Calls the operation off the caller's thread, then raises the callback with its result or error on
        /// the caller's synchronization context (the UI thread), or on the worker thread when there is none.
        /// </summary>
        public static void Async<TArgs, TResult>(Func<ISmartePDSService, TResult> operation, EventHandler<TArgs> callback)
            where TArgs : ServiceCompletedEventArgs<TResult>, new()
        {
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(state =>
            {
                TArgs args = new TArgs();
                try
                {
                    args.Complete(Sync(operation), null);
                }
                catch (Exception ex)
                {
                    args.Complete(default(TResult), ex);
                }

                if (callback == null)
                {
                    return;
                }
                if (context != null)
                {
                    context.Post(posted => callback(null, args), null);
                }
                else
                {
                    callback(null, args);
                }
            });
        }
    }
}
