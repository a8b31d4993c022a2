/*
 * Code-behind that sets DocumentTypeLinkViewModel as DataContext and passes MainGrid to SetParent
 * on DocumentTypeDetail and DocumentDetail.
 */
using Microsoft.Practices.Prism.Commands;
using MasterModule.ViewModels;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for DocumentTypeLinkView.xaml
    /// </summary>
    public partial class DocumentTypeLinkView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objViewModel">Bind View Model</param>
        public DocumentTypeLinkView(DocumentTypeLinkViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
            // This must follow InitializeComponent, because these named elements only exist after
            // it runs.
            DocumentTypeDetail.SetParent(this.MainGrid);
            DocumentDetail.SetParent(this.MainGrid);
        }
    }
}
