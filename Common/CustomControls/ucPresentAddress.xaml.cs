/*
 * Drives a cascading address form. The district list comes from the user's state, and each change
 * of DistrictId or TehsilId on the bound address row starts an asynchronous service query whose
 * completed handler replaces the next list. The control listens to the row's PropertyChanged, so
 * the row must be replaced through objdbmlAddressRow for that subscription to follow it. The lists
 * and EnabledControl raise this control's own PropertyChanged for the bindings inside LayoutRoot.
 * Service failures reach the user as a message box, with either the service's status text or the
 * exception text, and leave the current list as it was.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// Entry of one address: state, district, tehsil and village or town, locality. Choosing a district loads
    /// its tehsils, and a tehsil its villages and towns, through the service. The screen reads and sets the
    /// address through objdbmlAddressRow.
    /// </summary>
    public partial class ucPresentAddress : UserControl, INotifyPropertyChanged
    {
        private readonly MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Starts as an empty row, but a row placed only in this field is not watched; the handler
        /// is attached when a row is assigned through objdbmlAddressRow.
        /// </summary>
        private dbmlAddress _objdbmlAddressRow = new dbmlAddress();
        private bool _EnabledControl;
        private ObservableCollection<dbmlDistrict> _listDistrict;
        private ObservableCollection<dbmlTehsil> _listTehsil;
        private ObservableCollection<dbmlVillageTown> _listVillageTown;

        public ucPresentAddress()
        {
            InitializeComponent();
            // The fields bind to this control; the control itself keeps the screen's DataContext.
            LayoutRoot.DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True while an address loaded by a search is being shown: its district and tehsil then keep their
        /// tehsil and village instead of clearing them.
        /// </summary>
        public bool blnIsSearchedAddress { get; set; }

        public dbmlAddress objdbmlAddressRow
        {
            get { return _objdbmlAddressRow; }
            set
            {
                // Detaching from the old row stops its later changes from reloading this control's
                // lists.
                if (_objdbmlAddressRow != null)
                {
                    _objdbmlAddressRow.PropertyChanged -= AddressRow_PropertyChanged;
                }
                _objdbmlAddressRow = value;
                if (_objdbmlAddressRow != null)
                {
                    _objdbmlAddressRow.PropertyChanged += AddressRow_PropertyChanged;
                    // Assigning a row raises no DistrictId or TehsilId change, so both lists are
                    // loaded here directly, and the row's tehsil and village are not cleared.
                    LoadTehsil(_objdbmlAddressRow.DistrictId);
                    LoadVillageTown(_objdbmlAddressRow.TehsilId);
                }
                OnPropertyChanged("objdbmlAddressRow");
            }
        }

        public bool EnabledControl
        {
            get { return _EnabledControl; }
            set
            {
                _EnabledControl = value;
                OnPropertyChanged("EnabledControl");
            }
        }

        public ObservableCollection<dbmlDistrict> listDistrict
        {
            get { return _listDistrict; }
            set
            {
                _listDistrict = value;
                OnPropertyChanged("listDistrict");
            }
        }

        public ObservableCollection<dbmlTehsil> listTehsil
        {
            get { return _listTehsil; }
            set
            {
                _listTehsil = value;
                OnPropertyChanged("listTehsil");
            }
        }

        public ObservableCollection<dbmlVillageTown> listVillageTown
        {
            get { return _listVillageTown; }
            set
            {
                _listVillageTown = value;
                OnPropertyChanged("listVillageTown");
            }
        }

        /// <summary>Loads the districts of the signed-in user's state.</summary>
        public void LoadData()
        {
            // Only the districts of SecurityInfoClient.StateId are fetched; before sign-in sets
            // that id, it is 0.
            Agent.DistrictGetByStateId(SecurityInfoClient.StateId, DistrictGetByStateIdCompleted);
        }

        /// <summary>Shows the free-text address box under the lookups.</summary>
        public void VisiblememoEditAddress()
        {
            lblAddress.Visibility = Visibility.Visible;
            memoEditAddress.Visibility = Visibility.Visible;
        }

        private void AddressRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DistrictId")
            {
                if (!blnIsSearchedAddress)
                {
                    // Resetting TehsilId to 0 drops a tehsil of the previous district before the
                    // new district's tehsils arrive; a searched address skips this so its saved
                    // tehsil stays.
                    objdbmlAddressRow.TehsilId = 0;
                }
                LoadTehsil(objdbmlAddressRow.DistrictId);
            }
            else if (e.PropertyName == "TehsilId")
            {
                if (!blnIsSearchedAddress)
                {
                    // In the same way, the village is reset when a tehsil is picked by hand and
                    // kept for a searched address.
                    objdbmlAddressRow.VillageTownId = 0;
                }
                LoadVillageTown(objdbmlAddressRow.TehsilId);
            }
        }

        private void LoadTehsil(int intDistrictId)
        {
            // An id of 0 or below means nothing is chosen, so the list is emptied with no service
            // call; for example, district 0 leaves the tehsil combo empty.
            if (intDistrictId > 0)
            {
                Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
            }
            else
            {
                listTehsil = new ObservableCollection<dbmlTehsil>();
            }
        }

        private void LoadVillageTown(int intTehsilId)
        {
            if (intTehsilId > 0)
            {
                Agent.VillageTownGetByTehsilId(intTehsilId, VillageTownGetByTehsilIdCompleted);
            }
            else
            {
                listVillageTown = new ObservableCollection<dbmlVillageTown>();
            }
        }

        #region Region Delegate call back

        private void DistrictGetByStateIdCompleted(object sender, DistrictGetByStateIdCompletedEventArgs e)
        {
            try
            {
                // StatusList.OK is 1; any other StatusId shows the service's status text and keeps
                // the old district list.
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    listDistrict = e.Result.objdbmlDistrict;
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the handler is shown with this assembly, class and method name
                // and does not propagate.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void TehsilGetByDistrictIdCompleted(object sender, TehsilGetByDistrictIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    // The collection is replaced, not refilled, which raises listTehsil so the
                    // bound combo picks up the new list.
                    listTehsil = e.Result.objdbmlTehsil;
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void VillageTownGetByTehsilIdCompleted(object sender, VillageTownGetByTehsilIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    // The village list is replaced the same way, and a failed status keeps the
                    // previous tehsil's villages.
                    listVillageTown = e.Result.objdbmlVillageTown;
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        #endregion

        private void OnPropertyChanged(string strPropertyName)
        {
            // Copying the handler to a local keeps the null check and the call on the same
            // delegate, even if a subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(strPropertyName));
            }
        }
    }
}
