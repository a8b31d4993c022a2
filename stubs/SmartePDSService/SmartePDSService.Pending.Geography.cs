// Replacement for the back-end WCF service: operations of the Geography screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlStatus AddressEdit(dbmlAddress objdbmlAddress)
        {
            throw new NotSupportedException("AddressEdit is not served yet.");
        }

        public returndbmlAddress AddressGetByBPIdDocId(int bpId, int docId)
        {
            throw new NotSupportedException("AddressGetByBPIdDocId is not served yet.");
        }

        public returndbmlStatus AddressInsert(dbmlAddress objdbmlAddress)
        {
            throw new NotSupportedException("AddressInsert is not served yet.");
        }

        public returndbmlArea AreaDelete(int areaId, int tehsilId)
        {
            throw new NotSupportedException("AreaDelete is not served yet.");
        }

        public returndbmlArea AreaEdit(dbmlArea objdbmlArea)
        {
            throw new NotSupportedException("AreaEdit is not served yet.");
        }

        public returndbmlArea AreaGetByTehsilId(int tehsilId)
        {
            throw new NotSupportedException("AreaGetByTehsilId is not served yet.");
        }

        public returndbmlArea AreaInsert(dbmlArea objdbmlArea)
        {
            throw new NotSupportedException("AreaInsert is not served yet.");
        }

        public returndbmlStatus DRDADelete(int drdaId)
        {
            throw new NotSupportedException("DRDADelete is not served yet.");
        }

        public returndbmlStatus DRDAEdit(dbmlDRDA objdbmlDRDA)
        {
            throw new NotSupportedException("DRDAEdit is not served yet.");
        }

        public returndbmlDRDA DRDAGetAll()
        {
            throw new NotSupportedException("DRDAGetAll is not served yet.");
        }

        public returndbmlStatus DRDAInsert(dbmlDRDA objdbmlDRDA)
        {
            throw new NotSupportedException("DRDAInsert is not served yet.");
        }

        public returndbmlDistrict DistrictDelete(int districtId)
        {
            throw new NotSupportedException("DistrictDelete is not served yet.");
        }

        public returndbmlDistrict DistrictEdit(dbmlDistrict objdbmlDistrict)
        {
            throw new NotSupportedException("DistrictEdit is not served yet.");
        }

        public returndbmlDistrict DistrictGetAll()
        {
            throw new NotSupportedException("DistrictGetAll is not served yet.");
        }

        public returndbmlDistrict DistrictGetByStateId(int stateId)
        {
            throw new NotSupportedException("DistrictGetByStateId is not served yet.");
        }

        public returndbmlDistrict DistrictInsert(dbmlDistrict objdbmlDistrict)
        {
            throw new NotSupportedException("DistrictInsert is not served yet.");
        }

        public returndbmlEmployee EmployeeGetByDesignationId(int designationId)
        {
            throw new NotSupportedException("EmployeeGetByDesignationId is not served yet.");
        }

        public ObservableCollection<HeadOffice> HeadOffice()
        {
            throw new NotSupportedException("HeadOffice is not served yet.");
        }

        public returndbmlFPSHeaderView MISFPSGetbyStrTehsilList(string tehsilList)
        {
            throw new NotSupportedException("MISFPSGetbyStrTehsilList is not served yet.");
        }

        public returnAnonymusType MISReportGetByParameter(int businessProcessId, string districtList, string tehsilList, string fpsNo, string fpsNo5, DateTime fromDate, DateTime todate, string value8)
        {
            throw new NotSupportedException("MISReportGetByParameter is not served yet.");
        }

        public returndbmlTehsil MISTehsilGetbyStrDistrictList(string districtList)
        {
            throw new NotSupportedException("MISTehsilGetbyStrDistrictList is not served yet.");
        }

        public returndbmlOffice OfficeDelete(int officeId, int tehsilId)
        {
            throw new NotSupportedException("OfficeDelete is not served yet.");
        }

        public returndbmlOffice OfficeEdit(dbmlOffice objdbmlOffice)
        {
            throw new NotSupportedException("OfficeEdit is not served yet.");
        }

        public returndbmlOffice OfficeGetByAFSOOfficeIdDistrictId(int afsoOfficeId, int districtId)
        {
            throw new NotSupportedException("OfficeGetByAFSOOfficeIdDistrictId is not served yet.");
        }

        public returndbmlOffice OfficeGetByTehsilId(int tehsilId)
        {
            throw new NotSupportedException("OfficeGetByTehsilId is not served yet.");
        }

        public returndbmlOffice OfficeInsert(dbmlOffice objdbmlOffice)
        {
            throw new NotSupportedException("OfficeInsert is not served yet.");
        }

        public returndbmlStatus TehsilDelete(int tehsilId)
        {
            throw new NotSupportedException("TehsilDelete is not served yet.");
        }

        public returndbmlStatus TehsilEdit(dbmlTehsil objdbmlTehsil)
        {
            throw new NotSupportedException("TehsilEdit is not served yet.");
        }

        public returndbmlTehsil TehsilGetAll()
        {
            throw new NotSupportedException("TehsilGetAll is not served yet.");
        }

        public returndbmlTehsil TehsilGetByDistrictId(int districtId)
        {
            throw new NotSupportedException("TehsilGetByDistrictId is not served yet.");
        }

        public returndbmlStatus TehsilInsert(dbmlTehsil objdbmlTehsil)
        {
            throw new NotSupportedException("TehsilInsert is not served yet.");
        }

        public returndbmlVillageTown VillageTownDelete(int villageTownId, int tehsilId)
        {
            throw new NotSupportedException("VillageTownDelete is not served yet.");
        }

        public returndbmlVillageTown VillageTownEdit(dbmlVillageTown objdbmlVillageTown)
        {
            throw new NotSupportedException("VillageTownEdit is not served yet.");
        }

        public returndbmlVillageTown VillageTownGetAll()
        {
            throw new NotSupportedException("VillageTownGetAll is not served yet.");
        }

        public returndbmlVillageTown VillageTownGetByTehsilId(int tehsilId)
        {
            throw new NotSupportedException("VillageTownGetByTehsilId is not served yet.");
        }

        public returndbmlVillageTown VillageTownInsert(dbmlVillageTown objdbmlVillageTown)
        {
            throw new NotSupportedException("VillageTownInsert is not served yet.");
        }
    }
}
