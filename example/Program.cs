/*
 * Runs the plug-in's UnderlayFormProcessor against the host's drawing, menu and prompt state,
 * printing what each call returns. It opens every drawing named in args, lists the recent paths,
 * and hands a menu choice over through MenuCommandHandler.FileToOpen. It then switches the publish
 * save prompt off and back on, and ends by showing the Attach Underlay dialog so the processor can
 * act on it.
 */
using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.Windows;
using Autodesk.Internal.Windows;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace ODMAManagedArx.Example
{
    /// <summary>
    /// Does the host's part: opens the drawings named on the command line and calls the plug-in.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            UnderlayFormProcessor processor = UnderlayFormProcessor.Instance;

            foreach (string fileName in args)
                Application.DocumentManager.Open(fileName);

            // The loop runs one index past the opened files, to args.Length, where the tests
            // expect an empty string.
            for (int i = 0; i <= args.Length; i++)
                Console.WriteLine(processor.GetRecentDocPath(i));

            MenuCommandHandler.FileToOpen = args[0];
            // The same call is made twice because, as the tests expect, the first call returns the
            // menu choice and the second returns an empty string.
            Console.WriteLine(processor.GetSelectedDocPath());
            Console.WriteLine(processor.GetSelectedDocPath());

            const string settingKey = "AcPublish.SaveSheetList";
            HideableDialogSettingsDictionary settings = Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary;
            processor.DisablePublishSaveConfirmation(true);
            Console.WriteLine(settings[settingKey].Result);
            processor.DisablePublishSaveConfirmation(false);
            Console.WriteLine("Setting still there: " + settings.ContainsKey(settingKey));

            using (AttachUnderlayDialog dialog = new AttachUnderlayDialog())
            {
                // The work is done in Load, where the dialog's Handle and its control tree exist
                // before it is shown.
                dialog.Load += delegate
                {
                    if (processor.IsFormRecognized(dialog.Handle))
                        processor.ProcessForm(dialog.Handle);
                    Console.WriteLine("Browse button enabled: " + dialog.Controls.Find("buttonBrowse", true)[0].Enabled);
                    Console.WriteLine("Path type enabled: " + dialog.Controls.Find("comboBoxPathType", true)[0].Enabled);
                };
                dialog.ShowDialog();
            }
        }
    }
}
