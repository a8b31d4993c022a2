/*
 * Two blocking lookups that return the category lists directly from ServiceCall.Sync, so the
 * caller waits for the reply and gets no callback.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.CommodityWCFAgent
{
    public partial class CommodityWCFAgent
    {
        public returndbmlCommodityCategory CommodityCategoryGetAll()
        {
            return ServiceCall.Sync(service => service.CommodityCategoryGetAll());
        }

        public returndbmlSchemeCategory SchemeCategoryViewGetAll()
        {
            return ServiceCall.Sync(service => service.SchemeCategoryViewGetAll());
        }
    }
}
