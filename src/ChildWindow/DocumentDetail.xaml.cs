using System;
using System.Reflection;
using Common;
using DevExpress.Xpf.Mvvm;

namespace MasterModule.ChildWindow
{
    /// <summary>
    /// The document being added or edited, laid over the screen that declares it. Its editors and buttons bind to
    /// the screen's view model, which shows and hides it.
    /// </summary>
    public partial class DocumentDetail : ChildWindowBase
    {
        public DocumentDetail()
        {
            try
            {
                InitializeComponent();

                // The view model names a missing document name under the editor names of the document type
                // window and the same token.
                Messenger.Default.Register<string>(this, "DocumentTypeViewModel", doFocus);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public void doFocus(string msg)
        {
            try
            {
                switch (msg)
                {
                    case "memoEditDocumentTypeEng":
                        memoEditDocumentName.Focus();
                        break;
                    case "memoEditDocumentTypeHindi":
                        memoEditDocumentNameLL.Focus();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
    }
}
