// Replacement for the back-end WCF service: the business process, element, property, security parameter and
// work flow screens.
using System.Linq;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        #region BusinessProcess

        public returndbmlBusinessProcess BusinessProcessGetAllForLookUp()
        {
            return new returndbmlBusinessProcess { objdbmlStatus = Ok(), objdbmlBusinessProcess = List(BusinessProcess.Rows.OrderBy(b => b.BusinessProcessName)) };
        }

        public returndbmlBusinessProcess BusinessProcessInsert(dbmlBusinessProcess objdbmlBusinessProcess)
        {
            BusinessProcess.Insert(objdbmlBusinessProcess);
            return BusinessProcessGetAll();
        }

        public returndbmlBusinessProcess BusinessProcessEdit(dbmlBusinessProcess objdbmlBusinessProcess)
        {
            if (!BusinessProcess.Update(objdbmlBusinessProcess))
            {
                return new returndbmlBusinessProcess { objdbmlStatus = Fail("The business process no longer exists.") };
            }
            return BusinessProcessGetAll();
        }

        /// <summary>Refused while child processes, work flows or elements still name the process.</summary>
        public returndbmlBusinessProcess BusinessProcessDelete(int businessProcessId)
        {
            if (BusinessProcess.Rows.Any(b => b.ParentBusinessProcessId == businessProcessId))
            {
                return new returndbmlBusinessProcess { objdbmlStatus = Referenced("BusinessProcess") };
            }
            if (WorkFlow.Rows.Any(w => w.BPId == businessProcessId))
            {
                return new returndbmlBusinessProcess { objdbmlStatus = Referenced("WorkFlow") };
            }
            if (BPElement.Rows.Any(e => e.BusinessProcessId == businessProcessId))
            {
                return new returndbmlBusinessProcess { objdbmlStatus = Referenced("BPElement") };
            }
            if (!BusinessProcess.Delete(businessProcessId))
            {
                return new returndbmlBusinessProcess { objdbmlStatus = Fail("The business process no longer exists.") };
            }
            return BusinessProcessGetAll();
        }

        #endregion

        #region BPElement

        /// <summary>Answers the new element's id in objPKTable.</summary>
        public returndbmlStatus BPElementInsert(dbmlBPElement objdbmlBPElement)
        {
            int intBPElementId = BPElement.Insert(objdbmlBPElement);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intBPElementId } };
        }

        public returndbmlStatus BPElementEdit(dbmlBPElement objdbmlBPElement)
        {
            if (!BPElement.Update(objdbmlBPElement))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The element no longer exists.") };
            }
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        public returndbmlStatus BPElementDelete(int bpElementId)
        {
            if (BPElement.Rows.Any(e => e.ParentBPElementId == bpElementId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("BPElement") };
            }
            if (BPWFElementLink.Rows.Any(l => l.ElementId == bpElementId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("BPWFElementLink") };
            }
            if (!BPElement.Delete(bpElementId))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The element no longer exists.") };
            }
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region Properties

        public returndbmlProperties PropertiesGetAll()
        {
            return new returndbmlProperties { objdbmlStatus = Ok(), objdbmlProperties = List(Properties.Rows.OrderBy(p => p.PropertyTypeId).ThenBy(p => p.PropertyId)) };
        }

        public returndbmlProperties PropertiesInsert(dbmlProperties objdbmlProperties)
        {
            Properties.Insert(objdbmlProperties);
            return PropertiesGetAll();
        }

        public returndbmlProperties PropertiesEdit(dbmlProperties objdbmlProperties)
        {
            if (!Properties.Update(objdbmlProperties))
            {
                return new returndbmlProperties { objdbmlStatus = Fail("The property no longer exists.") };
            }
            return PropertiesGetAll();
        }

        /// <summary>Refused while a granted right or a business process's menu type names the property.</summary>
        public returndbmlProperties PropertiesDelete(int propertyId)
        {
            if (RightsProperties.Rows.Any(r => r.PropertyId == propertyId))
            {
                return new returndbmlProperties { objdbmlStatus = Referenced("RightsProperties") };
            }
            if (BusinessProcess.Rows.Any(b => b.MenuTypeId == propertyId))
            {
                return new returndbmlProperties { objdbmlStatus = Referenced("BusinessProcess") };
            }
            if (!Properties.Delete(propertyId))
            {
                return new returndbmlProperties { objdbmlStatus = Fail("The property no longer exists.") };
            }
            return PropertiesGetAll();
        }

        #endregion

        #region RightsProperties

        /// <summary>Grants the property once; the answer lists what the step grants and the process's work flows.</summary>
        public returndbmlProperties RightsPropertiesInsert(int rightsPropertiesId, int businessProcessId, int workFlowId, int propertyId)
        {
            if (!RightsProperties.Rows.Any(r => r.BusinessProcessId == businessProcessId && r.WorkFlowId == workFlowId && r.PropertyId == propertyId))
            {
                RightsProperties.Insert(new RightsProperty { BusinessProcessId = businessProcessId, WorkFlowId = workFlowId, PropertyId = propertyId });
            }
            return RightsPropertiesAnswer(businessProcessId, workFlowId);
        }

        public returndbmlProperties RightsPropertiesDelete(int businessProcessId, int workFlowId, int propertyId)
        {
            foreach (RightsProperty objRightsProperty in RightsProperties.Rows.Where(r => r.BusinessProcessId == businessProcessId && r.WorkFlowId == workFlowId && r.PropertyId == propertyId).ToList())
            {
                RightsProperties.Delete(objRightsProperty.RightsPropertiesId);
            }
            return RightsPropertiesAnswer(businessProcessId, workFlowId);
        }

        private returndbmlProperties RightsPropertiesAnswer(int businessProcessId, int workFlowId)
        {
            returndbmlProperties objreturndbmlProperties = RightsPropertiesGetByBusinessProcessIdWorkFlowId(businessProcessId, workFlowId);
            objreturndbmlProperties.objreturndbmlWorkFlow = WorkFlowGetByBPId(businessProcessId);
            return objreturndbmlProperties;
        }

        #endregion

        #region WorkFlow

        public returndbmlWorkFlow WorkFlowGetAll()
        {
            return new returndbmlWorkFlow { objdbmlStatus = Ok(), objdbmlWorkFlow = List(WorkFlow.Rows.OrderBy(w => w.BPId).ThenBy(w => w.Sequence)) };
        }

        public returndbmlWorkFlow WorkFlowInsert(dbmlWorkFlow objdbmlWorkFlow)
        {
            WorkFlow.Insert(objdbmlWorkFlow);
            return WorkFlowGetByBPId(objdbmlWorkFlow.BPId);
        }

        public returndbmlWorkFlow WorkFlowEdit(dbmlWorkFlow objdbmlWorkFlow)
        {
            if (!WorkFlow.Update(objdbmlWorkFlow))
            {
                return new returndbmlWorkFlow { objdbmlStatus = Fail("The work flow no longer exists.") };
            }
            return WorkFlowGetByBPId(objdbmlWorkFlow.BPId);
        }

        /// <summary>Refused while rights, user rights, element links or escalations name the step.</summary>
        public returndbmlWorkFlow WorkFlowDelete(int workFlowId)
        {
            dbmlWorkFlow objdbmlWorkFlow = WorkFlow.Find(workFlowId);
            if (objdbmlWorkFlow == null)
            {
                return new returndbmlWorkFlow { objdbmlStatus = Fail("The work flow no longer exists.") };
            }
            if (RightsProperties.Rows.Any(r => r.WorkFlowId == workFlowId))
            {
                return new returndbmlWorkFlow { objdbmlStatus = Referenced("RightsProperties") };
            }
            if (UserRights.Rows.Any(r => r.WorkFlowId == workFlowId))
            {
                return new returndbmlWorkFlow { objdbmlStatus = Referenced("UserRights") };
            }
            if (BPWFElementLink.Rows.Any(l => l.WorkflowId == workFlowId))
            {
                return new returndbmlWorkFlow { objdbmlStatus = Referenced("BPWFElementLink") };
            }
            if (EscalationMatrix.Rows.Any(m => m.WorkflowId == workFlowId))
            {
                return new returndbmlWorkFlow { objdbmlStatus = Referenced("EscalationMatrix") };
            }
            WorkFlow.Delete(workFlowId);
            return WorkFlowGetByBPId(objdbmlWorkFlow.BPId);
        }

        #endregion
    }
}
