namespace MasterModule.ChildWindow
{
    /// <summary>
    /// The overlay window in which EquipmentView adds or edits one row of the equipment tree. Its fields bind
    /// to the screen's view model, which shows and hides it.
    /// </summary>
    public partial class EquipmentChild : ChildWindowBase
    {
        public EquipmentChild()
        {
            InitializeComponent();
        }
    }
}
