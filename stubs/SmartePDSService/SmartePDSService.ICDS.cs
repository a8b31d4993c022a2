// Replacement for the back-end WCF service: the ICDS office, ICDS contractor, office-contractor link, grievance
// type and FAQ screens.
using System.Collections.ObjectModel;
using System.Linq;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        #region ICDS Office

        public returndbmlICDSOffice ICDSOfficeGetAll()
        {
            return new returndbmlICDSOffice { objdbmlStatus = Ok(), objdbmlICDSOffice = ICDSOffice.All() };
        }

        /// <summary>The office with its address rows, found by the office's business process and key.</summary>
        public returndbmlICDSOffice ICDSOfficeGetByICDSOfficeId(int icdsOfficeId)
        {
            dbmlICDSOffice objdbmlICDSOfficeRow = ICDSOffice.Find(icdsOfficeId);
            if (objdbmlICDSOfficeRow == null)
            {
                return new returndbmlICDSOffice { objdbmlStatus = Fail("The ICDS office no longer exists.") };
            }
            return new returndbmlICDSOffice
            {
                objdbmlStatus = Ok(),
                objdbmlICDSOffice = List(new[] { objdbmlICDSOfficeRow }),
                objdbmlAddress = OfficeAddresses(objdbmlICDSOfficeRow)
            };
        }

        /// <summary>Stores the office and its addresses under the new office key, which PKTableId answers.</summary>
        public returndbmlICDSOffice ICDSOfficeInsert(returndbmlICDSOffice objreturndbmlICDSOffice)
        {
            dbmlICDSOffice objdbmlICDSOfficeRow = objreturndbmlICDSOffice.objdbmlICDSOffice.First();
            int intICDSOfficeId = ICDSOffice.Insert(objdbmlICDSOfficeRow);
            foreach (dbmlAddress objdbmlAddressRow in objreturndbmlICDSOffice.objdbmlAddress ?? new ObservableCollection<dbmlAddress>())
            {
                objdbmlAddressRow.BPId = objdbmlICDSOfficeRow.BPId;
                objdbmlAddressRow.DocId = intICDSOfficeId;
                Address.Insert(objdbmlAddressRow);
            }
            return new returndbmlICDSOffice { objdbmlStatus = Ok(), objdbmlPKTable = new dbmlPKTable { PKTableId = intICDSOfficeId } };
        }

        /// <summary>Replaces the office; an address that has a key replaces its row, one without is added.</summary>
        public returndbmlICDSOffice ICDSOfficeEdit(returndbmlICDSOffice objreturndbmlICDSOffice)
        {
            dbmlICDSOffice objdbmlICDSOfficeRow = objreturndbmlICDSOffice.objdbmlICDSOffice.First();
            if (!ICDSOffice.Update(objdbmlICDSOfficeRow))
            {
                return new returndbmlICDSOffice { objdbmlStatus = Fail("The ICDS office no longer exists.") };
            }
            foreach (dbmlAddress objdbmlAddressRow in objreturndbmlICDSOffice.objdbmlAddress ?? new ObservableCollection<dbmlAddress>())
            {
                objdbmlAddressRow.BPId = objdbmlICDSOfficeRow.BPId;
                objdbmlAddressRow.DocId = objdbmlICDSOfficeRow.ICDSOfficeId;
                if (objdbmlAddressRow.AddressId == 0 || !Address.Update(objdbmlAddressRow))
                {
                    Address.Insert(objdbmlAddressRow);
                }
            }
            return ICDSOfficeGetByICDSOfficeId(objdbmlICDSOfficeRow.ICDSOfficeId);
        }

        /// <summary>Refused while a contractor link still lists the office; the office's addresses go with it.</summary>
        public returndbmlStatus ICDSOfficeDelete(int icdsOfficeId)
        {
            dbmlICDSOffice objdbmlICDSOfficeRow = ICDSOffice.Find(icdsOfficeId);
            if (objdbmlICDSOfficeRow == null)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The ICDS office no longer exists.") };
            }
            if (ICDSOfficeContractorLink.Rows.Any(l => l.ICDSOfficeId == icdsOfficeId && !l.IsDeleted))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("ICDSOfficeContractorLink") };
            }
            foreach (dbmlAddress objdbmlAddressRow in OfficeAddresses(objdbmlICDSOfficeRow))
            {
                Address.Delete(objdbmlAddressRow.AddressId);
            }
            ICDSOffice.Delete(icdsOfficeId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        private ObservableCollection<dbmlAddress> OfficeAddresses(dbmlICDSOffice objdbmlICDSOfficeRow)
        {
            return Address.Where(a => a.BPId == objdbmlICDSOfficeRow.BPId && a.DocId == objdbmlICDSOfficeRow.ICDSOfficeId);
        }

        #endregion

        #region ICDS Contractor

        public returndbmlICDSContractor ICDSContractorGetAll()
        {
            return new returndbmlICDSContractor { objdbmlStatus = Ok(), objdbmlICDSContractor = ICDSContractor.Where(c => !c.IsDeleted) };
        }

        public returndbmlStatus ICDSContractorInsert(dbmlICDSContractor objdbmlICDSContractor)
        {
            int intICDSContractorId = ICDSContractor.Insert(objdbmlICDSContractor);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intICDSContractorId } };
        }

        public returndbmlStatus ICDSContractorEdit(dbmlICDSContractor objdbmlICDSContractor)
        {
            dbmlICDSContractor objStored = ICDSContractor.Find(objdbmlICDSContractor.ICDSContractorId);
            if (objStored == null || objStored.IsDeleted)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The ICDS contractor no longer exists.") };
            }
            ICDSContractor.Update(objdbmlICDSContractor);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = objdbmlICDSContractor.ICDSContractorId } };
        }

        /// <summary>Marks the contractor deleted; the row stays, so the links that name it keep their key.</summary>
        public returndbmlStatus ICDSContractorLogicalDeleteByICDSContractorId(int icdsContractorId)
        {
            dbmlICDSContractor objStored = ICDSContractor.Find(icdsContractorId);
            if (objStored == null || objStored.IsDeleted)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The ICDS contractor no longer exists.") };
            }
            objStored.IsDeleted = true;
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region ICDS Office Contractor Link

        public returndbmlICDSOffice ICDSOfficeContractorLinkGetByICDSOfficeId(int icdsOfficeId)
        {
            return new returndbmlICDSOffice
            {
                objdbmlStatus = Ok(),
                objdbmlICDSOfficeContractorLink = ICDSOfficeContractorLink.Where(l => l.ICDSOfficeId == icdsOfficeId && !l.IsDeleted)
            };
        }

        public returndbmlStatus ICDSOfficeContractorLinkInsert(dbmlICDSOfficeContractorLink objdbmlICDSOfficeContractorLink)
        {
            if (ICDSOffice.Find(objdbmlICDSOfficeContractorLink.ICDSOfficeId) == null)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The ICDS office no longer exists.") };
            }
            int intLinkId = ICDSOfficeContractorLink.Insert(objdbmlICDSOfficeContractorLink);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intLinkId } };
        }

        public returndbmlStatus ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(int icdsOfficeContractorLinkId)
        {
            dbmlICDSOfficeContractorLink objStored = ICDSOfficeContractorLink.Find(icdsOfficeContractorLinkId);
            if (objStored == null || objStored.IsDeleted)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The contractor link no longer exists.") };
            }
            objStored.IsDeleted = true;
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region Grievance

        public returndbmlGrievance GrievanceGetByRaisedId(int raisedId)
        {
            return new returndbmlGrievance { objdbmlStatus = Ok(), objdbmlGrievance = Grievance.Where(g => g.RaisedByPropertyId == raisedId) };
        }

        /// <summary>Answers the stored row alone: the screen adds it to its cache.</summary>
        public returndbmlGrievance GrievanceInsert(dbmlGrievance objdbmlGrievance)
        {
            Grievance.Insert(objdbmlGrievance);
            return new returndbmlGrievance { objdbmlStatus = Ok(), objdbmlGrievance = List(new[] { objdbmlGrievance }) };
        }

        /// <summary>Answers the stored row alone: the screen replaces its cached copy with it.</summary>
        public returndbmlGrievance GrievanceEdit(dbmlGrievance objdbmlGrievance)
        {
            if (!Grievance.Update(objdbmlGrievance))
            {
                return new returndbmlGrievance { objdbmlStatus = Fail("The grievance no longer exists.") };
            }
            return new returndbmlGrievance { objdbmlStatus = Ok(), objdbmlGrievance = List(new[] { objdbmlGrievance }) };
        }

        /// <summary>Deletes the grievance of that raiser, and answers the raiser's grievances left.</summary>
        public returndbmlGrievance GrievanceDelete(int grievanceId, int propertyId)
        {
            dbmlGrievance objStored = Grievance.Find(grievanceId);
            if (objStored == null || objStored.RaisedByPropertyId != propertyId)
            {
                return new returndbmlGrievance { objdbmlStatus = Fail("The grievance no longer exists.") };
            }
            Grievance.Delete(grievanceId);
            return GrievanceGetByRaisedId(propertyId);
        }

        #endregion

        #region FAQ

        public returndbmlFAQ FAQGetByGrivancePropId(int grivancePropId)
        {
            return new returndbmlFAQ { objdbmlStatus = Ok(), objdbmlFAQ = FAQ.Where(f => f.FAQPropertyId == grivancePropId) };
        }

        /// <summary>Answers the stored row alone: the screen adds it to its cache.</summary>
        public returndbmlFAQ FAQInsert(dbmlFAQ objdbmlFAQ)
        {
            FAQ.Insert(objdbmlFAQ);
            return new returndbmlFAQ { objdbmlStatus = Ok(), objdbmlFAQ = List(new[] { objdbmlFAQ }) };
        }

        /// <summary>Answers the stored row alone: the screen replaces its cached copy with it.</summary>
        public returndbmlFAQ FAQEdit(dbmlFAQ objdbmlFAQ)
        {
            if (!FAQ.Update(objdbmlFAQ))
            {
                return new returndbmlFAQ { objdbmlStatus = Fail("The FAQ no longer exists.") };
            }
            return new returndbmlFAQ { objdbmlStatus = Ok(), objdbmlFAQ = List(new[] { objdbmlFAQ }) };
        }

        /// <summary>Deletes the FAQ of that grievance property, and answers the property's FAQs left.</summary>
        public returndbmlFAQ FAQDelete(int faqId, int propertyId)
        {
            dbmlFAQ objStored = FAQ.Find(faqId);
            if (objStored == null || objStored.FAQPropertyId != propertyId)
            {
                return new returndbmlFAQ { objdbmlStatus = Fail("The FAQ no longer exists.") };
            }
            FAQ.Delete(faqId);
            return FAQGetByGrivancePropId(propertyId);
        }

        #endregion
    }
}
