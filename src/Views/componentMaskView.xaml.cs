/*
 * Uses itself as DataContext, so the XAML bindings resolve against the control's own members.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Editors.Settings;

namespace MasterModule.Views
{
	public partial class componentMaskView : UserControl
	{
		public componentMaskView()
		{
			InitializeComponent();
		    DataContext = this;	
		}
	}
}
