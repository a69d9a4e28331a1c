// Stand-in for the AutoCAD host: its remembered answers to prompts that can be hidden.
using System.Collections.Generic;

namespace Autodesk.Internal.Windows
{
    public class HideableDialogSettings
    {
        public string Id { get; set; }
        public int Result { get; set; }
    }

    public class HideableDialogSettingsDictionary : Dictionary<string, HideableDialogSettings>
    {
    }
}

namespace Autodesk.Windows
{
    public static class TaskDialog
    {
        /// <summary>
        /// One for the whole session.
        /// </summary>
        public static Autodesk.Internal.Windows.HideableDialogSettingsDictionary HideableDialogSettingsDictionary { get; } = new Autodesk.Internal.Windows.HideableDialogSettingsDictionary();
    }
}
