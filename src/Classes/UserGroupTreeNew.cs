/*
 * Describes one node of a user-group tree: an id, group name, a brush that starts black and an
 * image path, with four child lists of the same node type so a node can hold nested groups in
 * separate branches.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;
namespace MasterModule.Classes
{
    public class UserGroupTreeNew
    {
        public int UserGroupId { get; set; }
        public string GroupName { get; set; }
        private Brush _Brush = Brushes.Black;
        public Brush Brush
        {
            get { return _Brush; }
            set { _Brush = value; }
        }
        public string ImageSource { get; set; }
        /// <summary>
        /// All four lists start null until a caller assigns them.
        /// </summary>
        public ObservableCollection<UserGroupTreeNew> AdministratorTree { get; set; }
        public ObservableCollection<UserGroupTreeNew> AdminTree { get; set; }
        public ObservableCollection<UserGroupTreeNew> CreateTree { get; set; }
        public ObservableCollection<UserGroupTreeNew> ModifyTree { get; set; }
    }
}
