/*
 * Starts the desktop host. It builds a Unity container with shared event aggregator and region
 * manager instances, then creates and initializes the module named by type string. Next it signs
 * the configured user in, loads the business process list into commonStatic and opens MainWindow
 * with the container. Any failure along the way is shown and ends the application.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows;
using Common;
using System.ServiceModel;
using Common.ServiceAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Shell
{
    /// <summary>
    /// The host's part: builds the container, loads the module by its type name as a module catalog does,
    /// signs in, loads the business processes and shows the screens' list.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The assembly-qualified name; Type.GetType(..., true) throws if the assembly or type
        /// cannot be loaded.
        /// </summary>
        private const string ModuleTypeName = "MasterModule.ModuleInit, MasterModule";

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            try
            {
                IUnityContainer container = new UnityContainer();
                // ContainerControlledLifetimeManager keeps one instance each, so the module and
                // every screen it resolves share the same aggregator and region manager.
                container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
                container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());

                // Resolving through the container lets Unity build the module's constructor
                // dependencies, which is why the registrations come first.
                IModule module = (IModule)container.Resolve(Type.GetType(ModuleTypeName, true));
                module.Initialize();

                // SignIn fills SecurityInfoClient before the business process list is fetched and
                // before any screen opens.
                SignIn();
                commonStatic.dbmlBusinessProcessList = ServiceCall.Sync(service => service.BusinessProcessGetAll()).objdbmlBusinessProcess;

                MainWindow window = new MainWindow(container);
                window.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Shell");
                // Exit code 1 ends the process before any window is shown.
                Shutdown(1);
            }
        }

        /// <summary>Fills the session with the configured user and the state the service starts with.</summary>
        private static void SignIn()
        {
            string strLoginId = ConfigurationManager.AppSettings["LoginId"];
            dbmlUser user = ServiceCall.Sync(service => service.UserGetAll()).objdbmlUser.FirstOrDefault(u => u.LoginId == strLoginId);
            if (user == null)
            {
                throw new InvalidOperationException("No user signs in as \"" + strLoginId + "\".");
            }
            // First throws when no state has the id GetStateId returns; OnStartup's catch reports
            // it.
            dbmlState state = new MasterWCFagent().StateGetAll().objdbmlState.First(s => s.StateId == CommonHardCodeFunctions.GetStateId());

            SecurityInfoClient.UserId = user.UserId;
            SecurityInfoClient.OfficeId = user.OfficeId;
            SecurityInfoClient.DBId = 1;
            SecurityInfoClient.StateId = state.StateId;
            SecurityInfoClient.StateEnglish = state.State;
            SecurityInfoClient.StateHindi = state.StateHindi;
            SecurityInfoClient.DateFormat = ConfigurationManager.AppSettings["DateFormat"];
            // Only the host and port of the configured "SmartePDSService" endpoint are kept. The
            // factory is never opened.
            SecurityInfoClient.Webserver = new ChannelFactory<ISmartePDSService>("SmartePDSService").Endpoint.Address.Uri.Authority;
        }
    }
}
