// Replacement for the back-end WCF service: the mid-day-meal masters (DDO offices, contractors, schools with
// their addresses) and their links (DDO to contractor, contractor to school with its detail rows).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>
        /// Detail rows of the contractor-school links, kept per link: the screen hands each detail the school's id
        /// as its MDMContractorSchoolLinkDetailId and finds the school by it again, so the id is stored as given.
        /// </summary>
        private readonly Table<dbmlMDMContractorSchoolLinkDetail> MDMContractorSchoolLinkDetailByLink = new Table<dbmlMDMContractorSchoolLinkDetail>("MDMContractorSchoolLinkId");

        #region Address of a master row

        private static dbmlPKTable PK(int id)
        {
            return new dbmlPKTable { PKTableId = id };
        }

        private ObservableCollection<dbmlAddress> AddressGetByBPIdDocIdRows(int bpId, int docId)
        {
            return Address.Where(a => a.BPId == bpId && a.DocId == docId);
        }

        /// <summary>Stores the addresses under the row's business process and id: known ones replace, new ones are added.</summary>
        private ObservableCollection<dbmlAddress> AddressSave(IEnumerable<dbmlAddress> addresses, int bpId, int docId)
        {
            foreach (dbmlAddress objdbmlAddress in addresses ?? Enumerable.Empty<dbmlAddress>())
            {
                objdbmlAddress.BPId = bpId;
                objdbmlAddress.DocId = docId;
                if (objdbmlAddress.AddressId == 0 || !Address.Update(objdbmlAddress))
                {
                    Address.Insert(objdbmlAddress);
                }
            }
            return AddressGetByBPIdDocIdRows(bpId, docId);
        }

        private void AddressDelete(int bpId, int docId)
        {
            foreach (dbmlAddress objdbmlAddress in AddressGetByBPIdDocIdRows(bpId, docId))
            {
                Address.Delete(objdbmlAddress.AddressId);
            }
        }

        #endregion

        #region MDMDDO

        public returndbmlMDMDDO MDMDDOGetAll()
        {
            return new returndbmlMDMDDO { objdbmlStatus = Ok(), objdbmlMDMDDO = MDMDDO.All() };
        }

        public returndbmlMDMDDO MDMDDOGetByMDMDDOId(int mdmddoId)
        {
            dbmlMDMDDO objdbmlMDMDDO = MDMDDO.Find(mdmddoId);
            if (objdbmlMDMDDO == null)
            {
                return new returndbmlMDMDDO { objdbmlStatus = Fail("The DDO office no longer exists.") };
            }
            return new returndbmlMDMDDO
            {
                objdbmlStatus = Ok(),
                objdbmlMDMDDO = List(new[] { objdbmlMDMDDO }),
                objdbmlAddress = AddressGetByBPIdDocIdRows(objdbmlMDMDDO.BPId, mdmddoId)
            };
        }

        public returndbmlMDMDDO MDMDDOInsert(returndbmlMDMDDO objreturndbmlMDMDDO)
        {
            dbmlMDMDDO objdbmlMDMDDO = objreturndbmlMDMDDO.objdbmlMDMDDO.First();
            int intId = MDMDDO.Insert(objdbmlMDMDDO);
            AddressSave(objreturndbmlMDMDDO.objdbmlAddress, objdbmlMDMDDO.BPId, intId);
            returndbmlMDMDDO objresult = MDMDDOGetByMDMDDOId(intId);
            objresult.objdbmlPKTable = PK(intId);
            return objresult;
        }

        public returndbmlMDMDDO MDMDDOEdit(returndbmlMDMDDO objreturndbmlMDMDDO)
        {
            dbmlMDMDDO objdbmlMDMDDO = objreturndbmlMDMDDO.objdbmlMDMDDO.First();
            if (!MDMDDO.Update(objdbmlMDMDDO))
            {
                return new returndbmlMDMDDO { objdbmlStatus = Fail("The DDO office no longer exists.") };
            }
            AddressSave(objreturndbmlMDMDDO.objdbmlAddress, objdbmlMDMDDO.BPId, objdbmlMDMDDO.MDMDDOId);
            return MDMDDOGetByMDMDDOId(objdbmlMDMDDO.MDMDDOId);
        }

        public returndbmlStatus MDMDDODelete(int mdmddoId)
        {
            dbmlMDMDDO objdbmlMDMDDO = MDMDDO.Find(mdmddoId);
            if (objdbmlMDMDDO == null)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The DDO office no longer exists.") };
            }
            if (MDMSchool.Rows.Any(s => s.MDMDDOId == mdmddoId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("MDMSchool") };
            }
            if (MDMDDOContractorLink.Rows.Any(l => l.MDMDDOId == mdmddoId) || MDMContractorSchoolLink.Rows.Any(l => l.MDMDDOId == mdmddoId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("MDMDDOContractorLink") };
            }
            AddressDelete(objdbmlMDMDDO.BPId, mdmddoId);
            MDMDDO.Delete(mdmddoId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region MDMContractor

        public returndbmlMDMContractor MDMContractorGetByMDMContractorId(int mdmContractorId)
        {
            dbmlMDMContractor objdbmlMDMContractor = MDMContractor.Find(mdmContractorId);
            if (objdbmlMDMContractor == null)
            {
                return new returndbmlMDMContractor { objdbmlStatus = Fail("The contractor no longer exists.") };
            }
            return new returndbmlMDMContractor
            {
                objdbmlStatus = Ok(),
                objdbmlMDMContractor = List(new[] { objdbmlMDMContractor }),
                objdbmlAddress = AddressGetByBPIdDocIdRows(objdbmlMDMContractor.BPId, mdmContractorId)
            };
        }

        public returndbmlMDMContractor MDMContractorInsert(returndbmlMDMContractor objreturndbmlMDMContractor)
        {
            dbmlMDMContractor objdbmlMDMContractor = objreturndbmlMDMContractor.objdbmlMDMContractor.First();
            int intId = MDMContractor.Insert(objdbmlMDMContractor);
            AddressSave(objreturndbmlMDMContractor.objdbmlAddress, objdbmlMDMContractor.BPId, intId);
            returndbmlMDMContractor objresult = MDMContractorGetByMDMContractorId(intId);
            objresult.objdbmlPKTable = PK(intId);
            return objresult;
        }

        public returndbmlMDMContractor MDMContractorEdit(returndbmlMDMContractor objreturndbmlMDMContractor)
        {
            dbmlMDMContractor objdbmlMDMContractor = objreturndbmlMDMContractor.objdbmlMDMContractor.First();
            if (!MDMContractor.Update(objdbmlMDMContractor))
            {
                return new returndbmlMDMContractor { objdbmlStatus = Fail("The contractor no longer exists.") };
            }
            AddressSave(objreturndbmlMDMContractor.objdbmlAddress, objdbmlMDMContractor.BPId, objdbmlMDMContractor.MDMContractorId);
            return MDMContractorGetByMDMContractorId(objdbmlMDMContractor.MDMContractorId);
        }

        public returndbmlStatus MDMContractorDelete(int mdmContractorId)
        {
            dbmlMDMContractor objdbmlMDMContractor = MDMContractor.Find(mdmContractorId);
            if (objdbmlMDMContractor == null)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The contractor no longer exists.") };
            }
            if (MDMDDOContractorLink.Rows.Any(l => l.MDMContractorId == mdmContractorId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("MDMDDOContractorLink") };
            }
            if (MDMContractorSchoolLink.Rows.Any(l => l.MDMContractorId == mdmContractorId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("MDMContractorSchoolLink") };
            }
            AddressDelete(objdbmlMDMContractor.BPId, mdmContractorId);
            MDMContractor.Delete(mdmContractorId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region MDMSchool

        public returndbmlMDMSchool MDMSchoolGetAll()
        {
            return new returndbmlMDMSchool { objdbmlStatus = Ok(), objdbmlMDMSchool = MDMSchool.All() };
        }

        public returndbmlMDMSchool MDMSchoolGetByDDOId(int ddoId)
        {
            return new returndbmlMDMSchool { objdbmlStatus = Ok(), objdbmlMDMSchool = MDMSchool.Where(s => s.MDMDDOId == ddoId) };
        }

        public returndbmlMDMSchool MDMSchoolGetByMDMSchoolId(int mdmSchoolId)
        {
            dbmlMDMSchool objdbmlMDMSchool = MDMSchool.Find(mdmSchoolId);
            if (objdbmlMDMSchool == null)
            {
                return new returndbmlMDMSchool { objdbmlStatus = Fail("The school no longer exists.") };
            }
            return new returndbmlMDMSchool
            {
                objdbmlStatus = Ok(),
                objdbmlMDMSchool = List(new[] { objdbmlMDMSchool }),
                objdbmlAddress = AddressGetByBPIdDocIdRows(objdbmlMDMSchool.BPId, mdmSchoolId)
            };
        }

        public returndbmlMDMSchool MDMSchoolInsert(returndbmlMDMSchool objreturndbmlMDMSchool)
        {
            dbmlMDMSchool objdbmlMDMSchool = objreturndbmlMDMSchool.objdbmlMDMSchool.First();
            int intId = MDMSchool.Insert(objdbmlMDMSchool);
            AddressSave(objreturndbmlMDMSchool.objdbmlAddress, objdbmlMDMSchool.BPId, intId);
            returndbmlMDMSchool objresult = MDMSchoolGetByMDMSchoolId(intId);
            objresult.objdbmlPKTable = PK(intId);
            return objresult;
        }

        public returndbmlMDMSchool MDMSchoolEdit(returndbmlMDMSchool objreturndbmlMDMSchool)
        {
            dbmlMDMSchool objdbmlMDMSchool = objreturndbmlMDMSchool.objdbmlMDMSchool.First();
            if (!MDMSchool.Update(objdbmlMDMSchool))
            {
                return new returndbmlMDMSchool { objdbmlStatus = Fail("The school no longer exists.") };
            }
            AddressSave(objreturndbmlMDMSchool.objdbmlAddress, objdbmlMDMSchool.BPId, objdbmlMDMSchool.MDMSchoolId);
            return MDMSchoolGetByMDMSchoolId(objdbmlMDMSchool.MDMSchoolId);
        }

        public returndbmlStatus MDMSchoolDelete(int mdmSchoolId)
        {
            dbmlMDMSchool objdbmlMDMSchool = MDMSchool.Find(mdmSchoolId);
            if (objdbmlMDMSchool == null)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The school no longer exists.") };
            }
            if (MDMContractorSchoolLink.Rows.Any(l => l.MDMSchoolId == mdmSchoolId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("MDMContractorSchoolLink") };
            }
            if (MDMContractorSchoolLinkDetailByLink.Rows.Any(d => d.MDMContractorSchoolLinkDetailId == mdmSchoolId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("MDMContractorSchoolLinkDetail") };
            }
            AddressDelete(objdbmlMDMSchool.BPId, mdmSchoolId);
            MDMSchool.Delete(mdmSchoolId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region MDMDDOContractorLink

        /// <summary>The contractors linked to an office, less the links deleted logically.</summary>
        public returndbmlMDMDDO MDMDDOContractorLinkGetByMDMDDOId(int mdmddoId)
        {
            return new returndbmlMDMDDO { objdbmlStatus = Ok(), objdbmlMDMDDOContractorLink = MDMDDOContractorLink.Where(l => l.MDMDDOId == mdmddoId && !l.IsDeleted) };
        }

        public returndbmlMDMDDO MDMDDOContractorLinkInsert(dbmlMDMDDOContractorLink objdbmlMDMDDOContractorLink)
        {
            int intId = MDMDDOContractorLink.Insert(objdbmlMDMDDOContractorLink);
            return new returndbmlMDMDDO { objdbmlStatus = Ok(), objPKTable = PK(intId) };
        }

        public returndbmlMDMSchool MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(int mdmddoContractorLinkId)
        {
            dbmlMDMDDOContractorLink objdbmlMDMDDOContractorLink = MDMDDOContractorLink.Find(mdmddoContractorLinkId);
            if (objdbmlMDMDDOContractorLink == null)
            {
                return new returndbmlMDMSchool { objdbmlStatus = Fail("The contractor link no longer exists.") };
            }
            objdbmlMDMDDOContractorLink.IsDeleted = true;
            return new returndbmlMDMSchool { objdbmlStatus = Ok() };
        }

        #endregion

        #region MDMContractorSchoolLink

        /// <summary>The links of a contractor at an office, less the links deleted logically.</summary>
        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(int mdmddoId, int mdmContractorId)
        {
            return new returndbmlMDMContractorSchoolLink
            {
                objdbmlStatus = Ok(),
                listMDMContractorSchoolLink = MDMContractorSchoolLink.Where(l => l.MDMDDOId == mdmddoId && l.MDMContractorId == mdmContractorId && !l.IsDeleted)
            };
        }

        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkViewGetAll()
        {
            return new returndbmlMDMContractorSchoolLink { objdbmlStatus = Ok(), listMDMContractorSchoolLink = MDMContractorSchoolLink.Where(l => !l.IsDeleted) };
        }

        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId)
        {
            dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink = MDMContractorSchoolLink.Find(mdmContractorSchoolLinkId);
            if (objdbmlMDMContractorSchoolLink == null || objdbmlMDMContractorSchoolLink.IsDeleted)
            {
                return new returndbmlMDMContractorSchoolLink { objdbmlStatus = Fail("The contractor school link no longer exists.") };
            }
            return new returndbmlMDMContractorSchoolLink
            {
                objdbmlStatus = Ok(),
                objdbmlMDMContractorSchoolLink = List(new[] { objdbmlMDMContractorSchoolLink }),
                objdbmlMDMContractorSchoolLinkDetail = MDMContractorSchoolLinkDetailByLink.Where(d => d.MDMContractorSchoolLinkId == mdmContractorSchoolLinkId)
            };
        }

        public returndbmlStatus MDMContractorSchoolLinkInsert(dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink)
        {
            int intId = MDMContractorSchoolLink.Insert(objdbmlMDMContractorSchoolLink);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = PK(intId) };
        }

        /// <summary>Replaces the link and all of its detail rows with the ones sent.</summary>
        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkEdit(returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink)
        {
            dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink = objreturndbmlMDMContractorSchoolLink.objdbmlMDMContractorSchoolLink.First();
            int intId = objdbmlMDMContractorSchoolLink.MDMContractorSchoolLinkId;
            if (!MDMContractorSchoolLink.Update(objdbmlMDMContractorSchoolLink))
            {
                return new returndbmlMDMContractorSchoolLink { objdbmlStatus = Fail("The contractor school link no longer exists.") };
            }
            MDMContractorSchoolLinkDetailByLink.Delete(intId);
            foreach (dbmlMDMContractorSchoolLinkDetail objdbmlDetail in objreturndbmlMDMContractorSchoolLink.objdbmlMDMContractorSchoolLinkDetail ?? Enumerable.Empty<dbmlMDMContractorSchoolLinkDetail>())
            {
                objdbmlDetail.MDMContractorSchoolLinkId = intId;
                MDMContractorSchoolLinkDetailByLink.Seed(objdbmlDetail);
            }
            return MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(intId);
        }

        public returndbmlStatus MDMContractorSchoolLinkDelete(int mdmContractorSchoolLinkId)
        {
            if (!MDMContractorSchoolLink.Delete(mdmContractorSchoolLinkId))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The contractor school link no longer exists.") };
            }
            MDMContractorSchoolLinkDetailByLink.Delete(mdmContractorSchoolLinkId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        /// <summary>Marks the link so that it no longer lists; the row and its details stay.</summary>
        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId)
        {
            dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink = MDMContractorSchoolLink.Find(mdmContractorSchoolLinkId);
            if (objdbmlMDMContractorSchoolLink == null)
            {
                return new returndbmlMDMContractorSchoolLink { objdbmlStatus = Fail("The contractor school link no longer exists.") };
            }
            objdbmlMDMContractorSchoolLink.IsDeleted = true;
            return new returndbmlMDMContractorSchoolLink { objdbmlStatus = Ok() };
        }

        /// <summary>
        /// The offices and contractors under which a school is already linked to the contractor, whether the link
        /// names the school itself or in one of its detail rows.
        /// </summary>
        public returndbmlMDMContractorSchoolLink GetContractorNameViewGetBySchoolIdContractorId(int schoolId, int contractorId)
        {
            var rows = from l in MDMContractorSchoolLink.Rows
                       where !l.IsDeleted && l.MDMContractorId == contractorId
                           && (l.MDMSchoolId == schoolId || MDMContractorSchoolLinkDetailByLink.Rows.Any(d => d.MDMContractorSchoolLinkId == l.MDMContractorSchoolLinkId && d.MDMContractorSchoolLinkDetailId == schoolId))
                       join d in MDMDDO.Rows on l.MDMDDOId equals d.MDMDDOId
                       join c in MDMContractor.Rows on l.MDMContractorId equals c.MDMContractorId
                       select new dbmlGetContractorNameViewView { DDOName = d.DDOName, ContractorName = c.ContractorName };
            return new returndbmlMDMContractorSchoolLink { objdbmlStatus = Ok(), objdbmlGetContractorNameViewView = List(rows) };
        }

        #endregion
    }
}
