/*
 * Declares and implements the geography and address operations of the master agent: states,
 * districts, tehsils, villages and towns, areas, DRDA rows, offices, employees, addresses and MIS
 * lookups. Most members forward their arguments to ServiceCall.Async with the caller's callback
 * and return nothing. AddressEdit, AddressInsert, HeadOffice and StateGetAll go through
 * ServiceCall.Sync instead, so the caller blocks for the reply. ucPresentAddress's cascade runs
 * through DistrictGetByStateId, TehsilGetByDistrictId and VillageTownGetByTehsilId, each keyed by
 * the id chosen one level up.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        /// <summary>
        /// Blocking save of an edited address; the returned status carries the StatusId that a
        /// caller compares with StatusList.OK (1).
        /// </summary>
        returndbmlStatus AddressEdit(dbmlAddress objdbmlAddress);
        /// <summary>
        /// Addresses are looked up by the pair of a business process id and a document id, and both
        /// are forwarded unchanged.
        /// </summary>
        void AddressGetByBPIdDocId(int bpId, int docId, EventHandler<AddressGetByBPIdDocIdCompletedEventArgs> callback);
        /// <summary>
        /// Has the same blocking shape as AddressEdit, for a new address.
        /// </summary>
        returndbmlStatus AddressInsert(dbmlAddress objdbmlAddress);
        /// <summary>
        /// Deleting an area also sends its tehsil id; OfficeDelete and VillageTownDelete take the
        /// same pair, with the id first and the tehsil id second.
        /// </summary>
        void AreaDelete(int areaId, int tehsilId, EventHandler<AreaDeleteCompletedEventArgs> callback);
        void AreaEdit(dbmlArea objdbmlArea, EventHandler<AreaEditCompletedEventArgs> callback);
        void AreaGetByTehsilId(int tehsilId, EventHandler<AreaGetByTehsilIdCompletedEventArgs> callback);
        /// <summary>
        /// Insert and Edit members take the full row object, which the lambda captures and sends as
        /// it is.
        /// </summary>
        void AreaInsert(dbmlArea objdbmlArea, EventHandler<AreaInsertCompletedEventArgs> callback);
        void DRDADelete(int drdaId, EventHandler<DRDADeleteCompletedEventArgs> callback);
        void DRDAEdit(dbmlDRDA objdbmlDRDA, EventHandler<DRDAEditCompletedEventArgs> callback);
        void DRDAGetAll(EventHandler<DRDAGetAllCompletedEventArgs> callback);
        void DRDAInsert(dbmlDRDA objdbmlDRDA, EventHandler<DRDAInsertCompletedEventArgs> callback);
        void DistrictDelete(int districtId, EventHandler<DistrictDeleteCompletedEventArgs> callback);
        void DistrictEdit(dbmlDistrict objdbmlDistrict, EventHandler<DistrictEditCompletedEventArgs> callback);
        void DistrictGetAll(EventHandler<DistrictGetAllCompletedEventArgs> callback);
        /// <summary>
        /// ucPresentAddress calls this with SecurityInfoClient.StateId to fill its district list.
        /// </summary>
        void DistrictGetByStateId(int stateId, EventHandler<DistrictGetByStateIdCompletedEventArgs> callback);
        void DistrictInsert(dbmlDistrict objdbmlDistrict, EventHandler<DistrictInsertCompletedEventArgs> callback);
        /// <summary>
        /// Takes a designation id, such as 1 from CommonHardCodeFunctions.GetDesignationId.
        /// </summary>
        void EmployeeGetByDesignationId(int designationId, EventHandler<EmployeeGetByDesignationIdCompletedEventArgs> callback);
        /// <summary>
        /// Returns the head office rows directly, with no status wrapper, so there is no StatusId
        /// to check.
        /// </summary>
        ObservableCollection<HeadOffice> HeadOffice();
        void MISFPSGetbyStrTehsilList(string tehsilList, EventHandler<MISFPSGetbyStrTehsilListCompletedEventArgs> callback);
        /// <summary>
        /// Takes eight service parameters in one fixed order: a business process id, four list or
        /// number strings, a date range and value8, all forwarded as given.
        /// </summary>
        void MISReportGetByParameter(int businessProcessId, string districtList, string tehsilList, string fpsNoList, string fpsNo, DateTime fromDate, DateTime todate, string value8, EventHandler<MISReportGetByParameterCompletedEventArgs> callback);
        /// <summary>
        /// The MIS lookups take their district or tehsil selection as one string each and pass it
        /// on without parsing it.
        /// </summary>
        void MISTehsilGetbyStrDistrictList(string districtList, EventHandler<MISTehsilGetbyStrDistrictListCompletedEventArgs> callback);
        void OfficeDelete(int officeId, int tehsilId, EventHandler<OfficeDeleteCompletedEventArgs> callback);
        void OfficeEdit(dbmlOffice objdbmlOffice, EventHandler<OfficeEditCompletedEventArgs> callback);
        void OfficeGetByAFSOOfficeIdDistrictId(int afsoOfficeId, int districtId, EventHandler<OfficeGetByAFSOOfficeIdDistrictIdCompletedEventArgs> callback);
        void OfficeGetByTehsilId(int tehsilId, EventHandler<OfficeGetByTehsilIdCompletedEventArgs> callback);
        void OfficeInsert(dbmlOffice objdbmlOffice, EventHandler<OfficeInsertCompletedEventArgs> callback);
        /// <summary>
        /// Blocking lookup of all states, returned in a returndbmlState wrapper.
        /// </summary>
        returndbmlState StateGetAll();
        void TehsilDelete(int tehsilId, EventHandler<TehsilDeleteCompletedEventArgs> callback);
        void TehsilEdit(dbmlTehsil objdbmlTehsil, EventHandler<TehsilEditCompletedEventArgs> callback);
        void TehsilGetAll(EventHandler<TehsilGetAllCompletedEventArgs> callback);
        /// <summary>
        /// ucPresentAddress calls this only for a district id above 0; smaller ids empty its tehsil
        /// list without a call.
        /// </summary>
        void TehsilGetByDistrictId(int districtId, EventHandler<TehsilGetByDistrictIdCompletedEventArgs> callback);
        void TehsilInsert(dbmlTehsil objdbmlTehsil, EventHandler<TehsilInsertCompletedEventArgs> callback);
        void VillageTownDelete(int villageTownId, int tehsilId, EventHandler<VillageTownDeleteCompletedEventArgs> callback);
        void VillageTownEdit(dbmlVillageTown objdbmlVillageTown, EventHandler<VillageTownEditCompletedEventArgs> callback);
        void VillageTownGetAll(EventHandler<VillageTownGetAllCompletedEventArgs> callback);
        /// <summary>
        /// ucPresentAddress calls this only for a tehsil id above 0.
        /// </summary>
        void VillageTownGetByTehsilId(int tehsilId, EventHandler<VillageTownGetByTehsilIdCompletedEventArgs> callback);
        void VillageTownInsert(dbmlVillageTown objdbmlVillageTown, EventHandler<VillageTownInsertCompletedEventArgs> callback);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        public returndbmlStatus AddressEdit(dbmlAddress objdbmlAddress)
        {
            // Blocks until the service answers and hands back its status object.
            return ServiceCall.Sync(service => service.AddressEdit(objdbmlAddress));
        }

        public void AddressGetByBPIdDocId(int bpId, int docId, EventHandler<AddressGetByBPIdDocIdCompletedEventArgs> callback)
        {
            // Both ids are captured by the lambda and reach the service in the order bpId, docId.
            ServiceCall.Async(service => service.AddressGetByBPIdDocId(bpId, docId), callback);
        }

        public returndbmlStatus AddressInsert(dbmlAddress objdbmlAddress)
        {
            return ServiceCall.Sync(service => service.AddressInsert(objdbmlAddress));
        }

        public void AreaDelete(int areaId, int tehsilId, EventHandler<AreaDeleteCompletedEventArgs> callback)
        {
            // Forwards the area id and its tehsil id in the declared order.
            ServiceCall.Async(service => service.AreaDelete(areaId, tehsilId), callback);
        }

        public void AreaEdit(dbmlArea objdbmlArea, EventHandler<AreaEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.AreaEdit(objdbmlArea), callback);
        }

        public void AreaGetByTehsilId(int tehsilId, EventHandler<AreaGetByTehsilIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.AreaGetByTehsilId(tehsilId), callback);
        }

        public void AreaInsert(dbmlArea objdbmlArea, EventHandler<AreaInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.AreaInsert(objdbmlArea), callback);
        }

        public void DRDADelete(int drdaId, EventHandler<DRDADeleteCompletedEventArgs> callback)
        {
            // The DRDA members follow the same Delete, Edit, GetAll and Insert forwarding as the
            // other row types.
            ServiceCall.Async(service => service.DRDADelete(drdaId), callback);
        }

        public void DRDAEdit(dbmlDRDA objdbmlDRDA, EventHandler<DRDAEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DRDAEdit(objdbmlDRDA), callback);
        }

        public void DRDAGetAll(EventHandler<DRDAGetAllCompletedEventArgs> callback)
        {
            // GetAll members here take no filter, and the full list comes back through callback.
            ServiceCall.Async(service => service.DRDAGetAll(), callback);
        }

        public void DRDAInsert(dbmlDRDA objdbmlDRDA, EventHandler<DRDAInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DRDAInsert(objdbmlDRDA), callback);
        }

        public void DistrictDelete(int districtId, EventHandler<DistrictDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DistrictDelete(districtId), callback);
        }

        public void DistrictEdit(dbmlDistrict objdbmlDistrict, EventHandler<DistrictEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DistrictEdit(objdbmlDistrict), callback);
        }

        public void DistrictGetAll(EventHandler<DistrictGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DistrictGetAll(), callback);
        }

        public void DistrictGetByStateId(int stateId, EventHandler<DistrictGetByStateIdCompletedEventArgs> callback)
        {
            // stateId is an int captured when this method runs, so a later change of
            // SecurityInfoClient.StateId does not alter a call already started.
            ServiceCall.Async(service => service.DistrictGetByStateId(stateId), callback);
        }

        public void DistrictInsert(dbmlDistrict objdbmlDistrict, EventHandler<DistrictInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DistrictInsert(objdbmlDistrict), callback);
        }

        public void EmployeeGetByDesignationId(int designationId, EventHandler<EmployeeGetByDesignationIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EmployeeGetByDesignationId(designationId), callback);
        }

        public ObservableCollection<HeadOffice> HeadOffice()
        {
            return ServiceCall.Sync(service => service.HeadOffice());
        }

        public void MISFPSGetbyStrTehsilList(string tehsilList, EventHandler<MISFPSGetbyStrTehsilListCompletedEventArgs> callback)
        {
            // The tehsil list string is forwarded unchanged.
            ServiceCall.Async(service => service.MISFPSGetbyStrTehsilList(tehsilList), callback);
        }

        public void MISReportGetByParameter(int businessProcessId, string districtList, string tehsilList, string fpsNoList, string fpsNo, DateTime fromDate, DateTime todate, string value8, EventHandler<MISReportGetByParameterCompletedEventArgs> callback)
        {
            // The eight values go to the service in their declared order; fromDate and todate are
            // passed as given, without reordering.
            ServiceCall.Async(service => service.MISReportGetByParameter(businessProcessId, districtList, tehsilList, fpsNoList, fpsNo, fromDate, todate, value8), callback);
        }

        public void MISTehsilGetbyStrDistrictList(string districtList, EventHandler<MISTehsilGetbyStrDistrictListCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MISTehsilGetbyStrDistrictList(districtList), callback);
        }

        public void OfficeDelete(int officeId, int tehsilId, EventHandler<OfficeDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.OfficeDelete(officeId, tehsilId), callback);
        }

        public void OfficeEdit(dbmlOffice objdbmlOffice, EventHandler<OfficeEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.OfficeEdit(objdbmlOffice), callback);
        }

        public void OfficeGetByAFSOOfficeIdDistrictId(int afsoOfficeId, int districtId, EventHandler<OfficeGetByAFSOOfficeIdDistrictIdCompletedEventArgs> callback)
        {
            // Lists offices for an AFSO office id within one district, with both ids forwarded in
            // that order.
            ServiceCall.Async(service => service.OfficeGetByAFSOOfficeIdDistrictId(afsoOfficeId, districtId), callback);
        }

        public void OfficeGetByTehsilId(int tehsilId, EventHandler<OfficeGetByTehsilIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.OfficeGetByTehsilId(tehsilId), callback);
        }

        public void OfficeInsert(dbmlOffice objdbmlOffice, EventHandler<OfficeInsertCompletedEventArgs> callback)
        {
            // Sends a dbmlOffice row; its result comes back as OfficeInsertCompletedEventArgs.
            ServiceCall.Async(service => service.OfficeInsert(objdbmlOffice), callback);
        }

        public returndbmlState StateGetAll()
        {
            // Blocks until the state list wrapper arrives.
            return ServiceCall.Sync(service => service.StateGetAll());
        }

        public void TehsilDelete(int tehsilId, EventHandler<TehsilDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.TehsilDelete(tehsilId), callback);
        }

        public void TehsilEdit(dbmlTehsil objdbmlTehsil, EventHandler<TehsilEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.TehsilEdit(objdbmlTehsil), callback);
        }

        public void TehsilGetAll(EventHandler<TehsilGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.TehsilGetAll(), callback);
        }

        public void TehsilGetByDistrictId(int districtId, EventHandler<TehsilGetByDistrictIdCompletedEventArgs> callback)
        {
            // Runs each time the bound row's DistrictId changes to a positive id in
            // ucPresentAddress, and when a row with one is assigned.
            ServiceCall.Async(service => service.TehsilGetByDistrictId(districtId), callback);
        }

        public void TehsilInsert(dbmlTehsil objdbmlTehsil, EventHandler<TehsilInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.TehsilInsert(objdbmlTehsil), callback);
        }

        public void VillageTownDelete(int villageTownId, int tehsilId, EventHandler<VillageTownDeleteCompletedEventArgs> callback)
        {
            // The village or town id is sent with its tehsil id, as in AreaDelete and
            // OfficeDelete.
            ServiceCall.Async(service => service.VillageTownDelete(villageTownId, tehsilId), callback);
        }

        public void VillageTownEdit(dbmlVillageTown objdbmlVillageTown, EventHandler<VillageTownEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.VillageTownEdit(objdbmlVillageTown), callback);
        }

        public void VillageTownGetAll(EventHandler<VillageTownGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.VillageTownGetAll(), callback);
        }

        public void VillageTownGetByTehsilId(int tehsilId, EventHandler<VillageTownGetByTehsilIdCompletedEventArgs> callback)
        {
            // Its reply fills ucPresentAddress's village list through
            // VillageTownGetByTehsilIdCompleted when StatusId is 1.
            ServiceCall.Async(service => service.VillageTownGetByTehsilId(tehsilId), callback);
        }

        public void VillageTownInsert(dbmlVillageTown objdbmlVillageTown, EventHandler<VillageTownInsertCompletedEventArgs> callback)
        {
            // Insert sends the whole row, and the outcome arrives only through callback.
            ServiceCall.Async(service => service.VillageTownInsert(objdbmlVillageTown), callback);
        }
    }
}
