namespace ODMAManagedArx
{
    public class MenuCommandHandler
    {
        #region Public Properties

        /// <summary>
        /// Path of the document chosen through the plug-in's menu, held until the host asks for it
        /// through UnderlayFormProcessor.GetSelectedDocPath.
        /// </summary>
        public static string FileToOpen { get; set; } = "";

        #endregion Public Properties
    }
}
