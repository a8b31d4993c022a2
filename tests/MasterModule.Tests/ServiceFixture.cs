using System;
using System.ServiceModel;
using System.Threading;
using Xunit;

namespace MasterModule.Tests
{
    /// <summary>
    /// Hosts one service replacement, with its reference rows, at the address App.config's client endpoint
    /// names, for all tests of the collection.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>The address of App.config's client endpoint.</summary>
        public static readonly Uri Address = new ChannelFactory<Common.SmartePDSService.ISmartePDSService>("SmartePDSService").Endpoint.Address.Uri;

        private readonly ServiceHost host;

        public ServiceFixture()
        {
            host = SmartePDSService.ServiceHostFactory.Open(new SmartePDSService.SmartePDSService(), Address);
        }

        public void Dispose()
        {
            host.Close();
        }

        /// <summary>Starts an agent call and waits for its callback, as the view model's callback would receive it.</summary>
        public static TArgs Call<TArgs>(Action<EventHandler<TArgs>> call) where TArgs : EventArgs
        {
            TArgs received = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                call((sender, e) =>
                {
                    received = e;
                    done.Set();
                });
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "the callback was not raised");
            }
            return received;
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
