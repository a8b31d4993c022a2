// Stand-in for DevExpress.Data.Filtering (DevExpress 13.1): a filter criterion kept as the text it was parsed from.
namespace DevExpress.Data.Filtering
{
    public partial class CriteriaOperator
    {
        private readonly string text;

        private CriteriaOperator(string text)
        {
            this.text = text;
        }

        public static CriteriaOperator Parse(string criteria)
        {
            return new CriteriaOperator(criteria);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace DevExpress.Data.Async.Helpers
{
    /// <summary>Wraps a row that an instant-feedback source loaded on another thread.</summary>
    public partial class ReadonlyThreadSafeProxyForObjectFromAnotherThread
    {
        public ReadonlyThreadSafeProxyForObjectFromAnotherThread(object originalRow)
        {
            OriginalRow = originalRow;
        }

        public object OriginalRow { get; private set; }
    }
}
