namespace Common
{
    public static class ExceptionHandleClass
    {
        /// <summary>
        /// Shows an exception caught in a view or view model, naming the assembly, class and method it
        /// came from.
        /// </summary>
        public static void MessageBoxExceptionHandle(string strAssemblyName, string strClassName, string strMethodName, string strMessage)
        {
            commonStatic.MessageBoxError("There is some Error in " + strMethodName + " - " + strClassName + " (" + strAssemblyName + ")"
                + " Exception is - " + strMessage);
        }
    }
}
