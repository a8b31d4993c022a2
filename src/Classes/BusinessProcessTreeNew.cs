/*
 * Describes one node of a business-process tree: an id, display text, view name, a brush that
 * starts black and an image path, plus two child lists of the same node type.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace MasterModule.Classes
{
    public class BusinessProcessTreeNew
    {
        public int BusinessProcessId { get; set; }
        public string BusinessProcess { get; set; }
        public string ViewName { get; set; }
        private Brush _Brush = Brushes.Black;
        public Brush Brush
        {
            get { return _Brush; }
            set { _Brush = value; }
        }
        public string ImageSource { get; set; }
        /// <summary>
        /// Both child lists start null; nothing here creates or fills them.
        /// </summary>
        public ObservableCollection<BusinessProcessTreeNew> masterBusinessProcessTree { get; set; }
        public ObservableCollection<BusinessProcessTreeNew> systemBusinessProcessTree { get; set; }
    }
}
