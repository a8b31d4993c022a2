// Replacement for the back-end WCF service: the Geography screens (districts, tehsils, village/towns, areas,
// offices with their addresses, DRDA families) and the MIS report over the comma-separated id lists it is given.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>Head offices and fair price shops: no screen of the module creates them.</summary>
        private readonly Table<HeadOffice> HeadOfficeTable = new Table<HeadOffice>("HeadOfficeId");
        private readonly Table<dbmlFPSHeaderView> FPSHeader = new Table<dbmlFPSHeaderView>("FPSId");
        private bool blnGeographySeeded;

        /// <summary>
        /// The head office, and a sample district with a tehsil and two fair price shops for the MIS report
        /// to list; run by the Geography operations on first use.
        /// </summary>
        private void SeedGeography()
        {
            if (blnGeographySeeded)
            {
                return;
            }
            blnGeographySeeded = true;
            HeadOfficeTable.Insert(new HeadOffice { HeadOfficeName = "State Head Office", HeadOfficeHindiName = "राज्य मुख्यालय" });

            int intDistrictId = District.Insert(new dbmlDistrict { DistrictCode = "SD", DistrictEnglish = "Sample District", DistrictHindi = "नमूना जिला", StateId = CommonHardCodeFunctions.GetStateId(), RecordMode = 1, CreateId = 1, CreateDate = DateTime.Today, UpdateId = 1, UpdateDate = DateTime.Today });
            int intTehsilId = Tehsil.Insert(new dbmlTehsil { TehsilCode = "ST", Tehsil = "Sample Tehsil", TehsilHindi = "नमूना तहसील", DistrictId = intDistrictId, StateId = CommonHardCodeFunctions.GetStateId(), RecordMode = 1, CreateId = 1, CreateDate = DateTime.Today, UpdateId = 1, UpdateDate = DateTime.Today });
            FPSHeader.Insert(new dbmlFPSHeaderView { FPSNo = "FPS001", FPSName = "Sample Shop One", DistrictId = intDistrictId, TehsilId = intTehsilId, CreateDate = DateTime.Today });
            FPSHeader.Insert(new dbmlFPSHeaderView { FPSNo = "FPS002", FPSName = "Sample Shop Two", DistrictId = intDistrictId, TehsilId = intTehsilId, CreateDate = DateTime.Today });
        }

        /// <summary>"3, 5,7" gives 3, 5 and 7; empty parts and parts that are not numbers are left out.</summary>
        private static List<int> IdList(string strIdList)
        {
            List<int> ids = new List<int>();
            foreach (string strPart in (strIdList ?? string.Empty).Split(','))
            {
                int intId;
                if (int.TryParse(strPart.Trim(), out intId))
                {
                    ids.Add(intId);
                }
            }
            return ids;
        }

        #region District

        public returndbmlDistrict DistrictGetAll()
        {
            SeedGeography();
            return new returndbmlDistrict { objdbmlStatus = Ok(), objdbmlDistrict = District.All() };
        }

        public returndbmlDistrict DistrictGetByStateId(int stateId)
        {
            SeedGeography();
            return new returndbmlDistrict { objdbmlStatus = Ok(), objdbmlDistrict = District.Where(d => d.StateId == stateId) };
        }

        /// <summary>Answers the districts of the state the row belongs to, as the screen lists them.</summary>
        public returndbmlDistrict DistrictInsert(dbmlDistrict objdbmlDistrict)
        {
            SeedGeography();
            District.Insert(objdbmlDistrict);
            return DistrictGetByStateId(objdbmlDistrict.StateId);
        }

        public returndbmlDistrict DistrictEdit(dbmlDistrict objdbmlDistrict)
        {
            SeedGeography();
            if (!District.Update(objdbmlDistrict))
            {
                return new returndbmlDistrict { objdbmlStatus = Fail("The district no longer exists.") };
            }
            return DistrictGetByStateId(objdbmlDistrict.StateId);
        }

        public returndbmlDistrict DistrictDelete(int districtId)
        {
            SeedGeography();
            dbmlDistrict objdbmlDistrict = District.Find(districtId);
            if (objdbmlDistrict == null)
            {
                return new returndbmlDistrict { objdbmlStatus = Fail("The district no longer exists.") };
            }
            string strTable = Tehsil.Rows.Any(t => t.DistrictId == districtId) ? "Tehsil"
                : VillageTown.Rows.Any(v => v.DistrictId == districtId) ? "VillageTown"
                : Office.Rows.Any(o => o.DistrictId == districtId) ? "Office"
                : DRDA.Rows.Any(d => d.DistrictId == districtId) ? "DRDA"
                : Address.Rows.Any(a => a.DistrictId == districtId) ? "Address"
                : null;
            if (strTable != null)
            {
                return new returndbmlDistrict { objdbmlStatus = Referenced(strTable) };
            }
            District.Delete(districtId);
            return DistrictGetByStateId(objdbmlDistrict.StateId);
        }

        #endregion

        #region Tehsil

        public returndbmlTehsil TehsilGetAll()
        {
            SeedGeography();
            return new returndbmlTehsil { objdbmlStatus = Ok(), objdbmlTehsil = Tehsil.All() };
        }

        public returndbmlTehsil TehsilGetByDistrictId(int districtId)
        {
            SeedGeography();
            return new returndbmlTehsil { objdbmlStatus = Ok(), objdbmlTehsil = Tehsil.Where(t => t.DistrictId == districtId) };
        }

        /// <summary>Answers the new tehsil's id, which the screen writes into its row.</summary>
        public returndbmlStatus TehsilInsert(dbmlTehsil objdbmlTehsil)
        {
            SeedGeography();
            return StatusWithKey(Tehsil.Insert(objdbmlTehsil));
        }

        public returndbmlStatus TehsilEdit(dbmlTehsil objdbmlTehsil)
        {
            SeedGeography();
            if (!Tehsil.Update(objdbmlTehsil))
            {
                return StatusOnly(Fail("The tehsil no longer exists."));
            }
            return StatusWithKey(objdbmlTehsil.TehsilId);
        }

        public returndbmlStatus TehsilDelete(int tehsilId)
        {
            SeedGeography();
            string strTable = VillageTown.Rows.Any(v => v.TehsilId == tehsilId) ? "VillageTown"
                : Area.Rows.Any(a => a.TehsilId == tehsilId) ? "Area"
                : Office.Rows.Any(o => o.TehsilId == tehsilId) ? "Office"
                : DRDA.Rows.Any(d => d.TehsilId == tehsilId) ? "DRDA"
                : FPSHeader.Rows.Any(f => f.TehsilId == tehsilId) ? "FPSHeader"
                : Address.Rows.Any(a => a.TehsilId == tehsilId) ? "Address"
                : null;
            if (strTable != null)
            {
                return StatusOnly(Referenced(strTable));
            }
            if (!Tehsil.Delete(tehsilId))
            {
                return StatusOnly(Fail("The tehsil no longer exists."));
            }
            return StatusWithKey(tehsilId);
        }

        /// <summary>The tehsils of every district named in the comma-separated list.</summary>
        public returndbmlTehsil MISTehsilGetbyStrDistrictList(string districtList)
        {
            SeedGeography();
            List<int> districtIds = IdList(districtList);
            return new returndbmlTehsil { objdbmlStatus = Ok(), objdbmlTehsil = Tehsil.Where(t => districtIds.Contains(t.DistrictId)) };
        }

        #endregion

        #region Village / Town

        public returndbmlVillageTown VillageTownGetAll()
        {
            SeedGeography();
            return new returndbmlVillageTown { objdbmlStatus = Ok(), objdbmlVillageTown = VillageTown.All() };
        }

        public returndbmlVillageTown VillageTownGetByTehsilId(int tehsilId)
        {
            SeedGeography();
            return new returndbmlVillageTown { objdbmlStatus = Ok(), objdbmlVillageTown = VillageTown.Where(v => v.TehsilId == tehsilId) };
        }

        /// <summary>Insert, edit and delete answer the village/towns of the tehsil, which replace the grid's list.</summary>
        public returndbmlVillageTown VillageTownInsert(dbmlVillageTown objdbmlVillageTown)
        {
            SeedGeography();
            VillageTown.Insert(objdbmlVillageTown);
            return VillageTownGetByTehsilId(objdbmlVillageTown.TehsilId);
        }

        public returndbmlVillageTown VillageTownEdit(dbmlVillageTown objdbmlVillageTown)
        {
            SeedGeography();
            if (!VillageTown.Update(objdbmlVillageTown))
            {
                return new returndbmlVillageTown { objdbmlStatus = Fail("The village / town no longer exists.") };
            }
            return VillageTownGetByTehsilId(objdbmlVillageTown.TehsilId);
        }

        public returndbmlVillageTown VillageTownDelete(int villageTownId, int tehsilId)
        {
            SeedGeography();
            string strTable = DRDA.Rows.Any(d => d.VillageTownId == villageTownId) ? "DRDA"
                : Office.Rows.Any(o => o.VillageTownId == villageTownId) ? "Office"
                : Address.Rows.Any(a => a.VillageTownId == villageTownId) ? "Address"
                : null;
            if (strTable != null)
            {
                return new returndbmlVillageTown { objdbmlStatus = Referenced(strTable) };
            }
            if (!VillageTown.Delete(villageTownId))
            {
                return new returndbmlVillageTown { objdbmlStatus = Fail("The village / town no longer exists.") };
            }
            return VillageTownGetByTehsilId(tehsilId);
        }

        #endregion

        #region Area

        public returndbmlArea AreaGetByTehsilId(int tehsilId)
        {
            SeedGeography();
            return new returndbmlArea { objdbmlStatus = Ok(), objdbmlArea = Area.Where(a => a.TehsilId == tehsilId) };
        }

        /// <summary>Insert, edit and delete answer the areas of the tehsil.</summary>
        public returndbmlArea AreaInsert(dbmlArea objdbmlArea)
        {
            SeedGeography();
            Area.Insert(objdbmlArea);
            return AreaGetByTehsilId(objdbmlArea.TehsilId);
        }

        public returndbmlArea AreaEdit(dbmlArea objdbmlArea)
        {
            SeedGeography();
            if (!Area.Update(objdbmlArea))
            {
                return new returndbmlArea { objdbmlStatus = Fail("The area no longer exists.") };
            }
            return AreaGetByTehsilId(objdbmlArea.TehsilId);
        }

        public returndbmlArea AreaDelete(int areaId, int tehsilId)
        {
            SeedGeography();
            if (!Area.Delete(areaId))
            {
                return new returndbmlArea { objdbmlStatus = Fail("The area no longer exists.") };
            }
            return AreaGetByTehsilId(tehsilId);
        }

        #endregion

        #region Office

        public ObservableCollection<HeadOffice> HeadOffice()
        {
            SeedGeography();
            return HeadOfficeTable.All();
        }

        public returndbmlOffice OfficeGetByTehsilId(int tehsilId)
        {
            SeedGeography();
            return new returndbmlOffice { objdbmlStatus = Ok(), objdbmlOffice = Office.Where(o => o.TehsilId == tehsilId) };
        }

        /// <summary>The offices of the given office type (the AFSO property) in a district.</summary>
        public returndbmlOffice OfficeGetByAFSOOfficeIdDistrictId(int afsoOfficeId, int districtId)
        {
            SeedGeography();
            return new returndbmlOffice { objdbmlStatus = Ok(), objdbmlOffice = Office.Where(o => o.OfficeTypePropId == afsoOfficeId && o.DistrictId == districtId) };
        }

        /// <summary>Insert and edit answer every office, as the screen's list holds them.</summary>
        public returndbmlOffice OfficeInsert(dbmlOffice objdbmlOffice)
        {
            SeedGeography();
            Office.Insert(objdbmlOffice);
            return OfficeGetAll();
        }

        public returndbmlOffice OfficeEdit(dbmlOffice objdbmlOffice)
        {
            SeedGeography();
            if (!Office.Update(objdbmlOffice))
            {
                return new returndbmlOffice { objdbmlStatus = Fail("The office no longer exists.") };
            }
            return OfficeGetAll();
        }

        /// <summary>Refused while an employee, a tehsil or another office names the office; answers the offices of the tehsil.</summary>
        public returndbmlOffice OfficeDelete(int officeId, int tehsilId)
        {
            SeedGeography();
            string strTable = Employee.Rows.Any(e => e.OfficeId == officeId) ? "Employee"
                : Tehsil.Rows.Any(t => t.OfficeId == officeId) ? "Tehsil"
                : Office.Rows.Any(o => o.ControlOfficeId == officeId) ? "Office"
                : null;
            if (strTable != null)
            {
                return new returndbmlOffice { objdbmlStatus = Referenced(strTable) };
            }
            if (!Office.Delete(officeId))
            {
                return new returndbmlOffice { objdbmlStatus = Fail("The office no longer exists.") };
            }
            return OfficeGetByTehsilId(tehsilId);
        }

        public returndbmlEmployee EmployeeGetByDesignationId(int designationId)
        {
            return new returndbmlEmployee { objdbmlStatus = Ok(), objdbmlEmployee = Employee.Where(e => e.DesignationId == designationId) };
        }

        #endregion

        #region Address

        /// <summary>The addresses saved for a document (e.g. an office) of a business process.</summary>
        public returndbmlAddress AddressGetByBPIdDocId(int bpId, int docId)
        {
            return new returndbmlAddress { objdbmlStatus = Ok(), objdbmlAddress = Address.Where(a => a.BPId == bpId && a.DocId == docId) };
        }

        public returndbmlStatus AddressInsert(dbmlAddress objdbmlAddress)
        {
            return StatusWithKey(Address.Insert(objdbmlAddress));
        }

        public returndbmlStatus AddressEdit(dbmlAddress objdbmlAddress)
        {
            if (!Address.Update(objdbmlAddress))
            {
                return StatusOnly(Fail("The address no longer exists."));
            }
            return StatusWithKey(objdbmlAddress.AddressId);
        }

        #endregion

        #region DRDA

        public returndbmlDRDA DRDAGetAll()
        {
            return new returndbmlDRDA { objdbmlStatus = Ok(), objdbmlDRDA = DRDA.All() };
        }

        /// <summary>Answers the new row's id, which the screen writes into its row.</summary>
        public returndbmlStatus DRDAInsert(dbmlDRDA objdbmlDRDA)
        {
            return StatusWithKey(DRDA.Insert(objdbmlDRDA));
        }

        public returndbmlStatus DRDAEdit(dbmlDRDA objdbmlDRDA)
        {
            if (!DRDA.Update(objdbmlDRDA))
            {
                return StatusOnly(Fail("The DRDA row no longer exists."));
            }
            return StatusWithKey(objdbmlDRDA.DRDAId);
        }

        public returndbmlStatus DRDADelete(int drdaId)
        {
            if (!DRDA.Delete(drdaId))
            {
                return StatusOnly(Fail("The DRDA row no longer exists."));
            }
            return StatusWithKey(drdaId);
        }

        #endregion

        #region MIS report

        /// <summary>The fair price shops of every tehsil named in the comma-separated list.</summary>
        public returndbmlFPSHeaderView MISFPSGetbyStrTehsilList(string tehsilList)
        {
            SeedGeography();
            List<int> tehsilIds = IdList(tehsilList);
            return new returndbmlFPSHeaderView { objdbmlStatus = Ok(), objdbmlHeaderView = FPSHeader.Where(f => tehsilIds.Contains(f.TehsilId)) };
        }

        /// <summary>
        /// The fair price shops of the listed districts (and of the listed tehsils, and the listed shop numbers,
        /// where those lists are given) registered between the two dates, one comma-separated line per shop with
        /// the field names and types the screen builds its rows from.
        /// </summary>
        public returnAnonymusType MISReportGetByParameter(int businessProcessId, string districtList, string tehsilList, string fpsNoList, string fpsNo, DateTime fromDate, DateTime todate, string value8)
        {
            SeedGeography();
            List<int> districtIds = IdList(districtList);
            List<int> tehsilIds = IdList(tehsilList);
            List<string> fpsNos = (fpsNoList ?? string.Empty).Split(',').Select(f => f.Trim()).Where(f => f.Length > 0).ToList();

            var shops = from f in FPSHeader.Rows
                        join d in District.Rows on f.DistrictId equals d.DistrictId
                        join t in Tehsil.Rows on f.TehsilId equals t.TehsilId
                        where districtIds.Contains(f.DistrictId)
                              && (tehsilIds.Count == 0 || tehsilIds.Contains(f.TehsilId))
                              && (fpsNos.Count == 0 || fpsNos.Contains(f.FPSNo))
                              && f.CreateDate >= fromDate.Date && f.CreateDate <= todate.Date
                        orderby d.DistrictEnglish, t.Tehsil, f.FPSNo
                        select string.Join(",", new[] { Cell(d.DistrictEnglish), Cell(t.Tehsil), Cell(f.FPSNo), Cell(f.FPSName), f.CreateDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) });

            ObservableCollection<string> rows = List(shops);
            return new returnAnonymusType
            {
                objdbmlStatus = Ok(),
                CommaSepratedFields = "District,Tehsil,FPSNo,FPSName,CreateDate",
                CommaSepratedFieldsTypes = "System.String,System.String,System.String,System.String,System.DateTime",
                CommaSepratedValues = rows.Count == 0 ? null : rows
            };
        }

        /// <summary>A text value as one cell of a comma-separated line: "NULL" when missing, commas taken out.</summary>
        private static string Cell(string strValue)
        {
            return strValue == null ? "NULL" : strValue.Replace(",", " ");
        }

        #endregion
    }
}
