/*
 * Declares the location operations of ISmartePDSService: states, districts, tehsils, areas,
 * villages and towns, offices, DRDAs, addresses, and MIS lookups that take district, tehsil and
 * FPS selections as strings. The maintenance groups do not agree on return type. DRDA and Tehsil
 * inserts, edits and deletes return returndbmlStatus, while Area, District, Office and VillageTown
 * return their own wrapper. Address writes return a status, but the address read returns
 * returndbmlAddress.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        [OperationContract]
        returndbmlStatus AddressEdit(dbmlAddress objdbmlAddress);

        [OperationContract]
        returndbmlAddress AddressGetByBPIdDocId(int bpId, int docId);

        [OperationContract]
        returndbmlStatus AddressInsert(dbmlAddress objdbmlAddress);

        /// <summary>
        /// Deleting an area needs the tehsil id as well as the area id. OfficeDelete and
        /// VillageTownDelete ask for the same pair of ids.
        /// </summary>
        [OperationContract]
        returndbmlArea AreaDelete(int areaId, int tehsilId);

        [OperationContract]
        returndbmlArea AreaEdit(dbmlArea objdbmlArea);

        [OperationContract]
        returndbmlArea AreaGetByTehsilId(int tehsilId);

        [OperationContract]
        returndbmlArea AreaInsert(dbmlArea objdbmlArea);

        [OperationContract]
        returndbmlStatus DRDADelete(int drdaId);

        [OperationContract]
        returndbmlStatus DRDAEdit(dbmlDRDA objdbmlDRDA);

        [OperationContract]
        returndbmlDRDA DRDAGetAll();

        [OperationContract]
        returndbmlStatus DRDAInsert(dbmlDRDA objdbmlDRDA);

        [OperationContract]
        returndbmlDistrict DistrictDelete(int districtId);

        [OperationContract]
        returndbmlDistrict DistrictEdit(dbmlDistrict objdbmlDistrict);

        [OperationContract]
        returndbmlDistrict DistrictGetAll();

        [OperationContract]
        returndbmlDistrict DistrictGetByStateId(int stateId);

        [OperationContract]
        returndbmlDistrict DistrictInsert(dbmlDistrict objdbmlDistrict);

        [OperationContract]
        returndbmlEmployee EmployeeGetByDesignationId(int designationId);

        /// <summary>
        /// Returns the collection itself, with no wrapper and no dbmlStatus. WCF names the
        /// operation after the method, HeadOffice, which is also the name of the element type.
        /// </summary>
        [OperationContract]
        ObservableCollection<HeadOffice> HeadOffice();

        [OperationContract]
        returndbmlFPSHeaderView MISFPSGetbyStrTehsilList(string tehsilList);

        /// <summary>
        /// Takes the district, tehsil and FPS selections as strings, fpsNo and value8 as separate
        /// strings, and a date range from fromDate to todate. It returns returnAnonymusType rather
        /// than a typed wrapper.
        /// </summary>
        [OperationContract]
        returnAnonymusType MISReportGetByParameter(int businessProcessId, string districtList, string tehsilList, string fpsNoList, string fpsNo, DateTime fromDate, DateTime todate, string value8);

        [OperationContract]
        returndbmlTehsil MISTehsilGetbyStrDistrictList(string districtList);

        [OperationContract]
        returndbmlOffice OfficeDelete(int officeId, int tehsilId);

        [OperationContract]
        returndbmlOffice OfficeEdit(dbmlOffice objdbmlOffice);

        [OperationContract]
        returndbmlOffice OfficeGetByAFSOOfficeIdDistrictId(int afsoOfficeId, int districtId);

        [OperationContract]
        returndbmlOffice OfficeGetByTehsilId(int tehsilId);

        [OperationContract]
        returndbmlOffice OfficeInsert(dbmlOffice objdbmlOffice);

        [OperationContract]
        returndbmlState StateGetAll();

        [OperationContract]
        returndbmlStatus TehsilDelete(int tehsilId);

        [OperationContract]
        returndbmlStatus TehsilEdit(dbmlTehsil objdbmlTehsil);

        [OperationContract]
        returndbmlTehsil TehsilGetAll();

        [OperationContract]
        returndbmlTehsil TehsilGetByDistrictId(int districtId);

        [OperationContract]
        returndbmlStatus TehsilInsert(dbmlTehsil objdbmlTehsil);

        [OperationContract]
        returndbmlVillageTown VillageTownDelete(int villageTownId, int tehsilId);

        [OperationContract]
        returndbmlVillageTown VillageTownEdit(dbmlVillageTown objdbmlVillageTown);

        [OperationContract]
        returndbmlVillageTown VillageTownGetAll();

        [OperationContract]
        returndbmlVillageTown VillageTownGetByTehsilId(int tehsilId);

        [OperationContract]
        returndbmlVillageTown VillageTownInsert(dbmlVillageTown objdbmlVillageTown);
    }
}
