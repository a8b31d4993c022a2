using System;
using System.Reflection;
using Common;
using DevExpress.Xpf.Mvvm;

namespace MasterModule.ChildWindow
{
    /// <summary>
    /// The document type being added or edited, laid over the screen that declares it. Its editors and buttons
    /// bind to the screen's view model, which shows and hides it.
    /// </summary>
    public partial class DocumentTypeDetail : ChildWindowBase
    {
        public DocumentTypeDetail()
        {
            try
            {
                InitializeComponent();

                // The view model names the editor of a missing value under this token.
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
                        memoEditDocumentTypeEng.Focus();
                        break;
                    case "memoEditDocumentTypeHindi":
                        memoEditDocumentTypeHindi.Focus();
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
