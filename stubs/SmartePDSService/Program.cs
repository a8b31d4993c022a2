// Replacement for the back-end WCF service: the program that hosts it.
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;

namespace SmartePDSService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["ServiceAddress"];
            ServiceHost host = ServiceHostFactory.Open(new SmartePDSService(), new Uri(address));
            Console.WriteLine("SmartePDSService listening on " + address + " (Ctrl+C stops it)");

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            host.Close();
            return 0;
        }
    }

    /// <summary>Hosts one service instance on an HTTP address with a binding that carries large lists.</summary>
    public static class ServiceHostFactory
    {
        public static ServiceHost Open(SmartePDSService service, Uri address)
        {
            ServiceHost host = new ServiceHost(service, address);
            host.AddServiceEndpoint(typeof(Common.SmartePDSService.ISmartePDSService), Binding(), string.Empty);
            host.Open();
            return host;
        }

        public static BasicHttpBinding Binding()
        {
            return new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                ReaderQuotas = { MaxArrayLength = int.MaxValue, MaxStringContentLength = int.MaxValue }
            };
        }
    }
}
