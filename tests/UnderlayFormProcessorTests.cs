/*
 * Exercises UnderlayFormProcessor and SheetSetDBDescriptor against the host's static documents,
 * recent-document list and dialog settings, all reached through one shared processor singleton.
 * That state outlives each test, so the checks avoid depending on earlier runs. They read only the
 * front and the end of the recent list, remove the settings key before use, and intersect open
 * documents with the ones the test made. The dialog test also feeds the processor a differently
 * named form and a native window with no managed control, and expects both to be rejected.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.Internal.Windows;
using Interop.ACSMCOMPONENTS20Lib;
using Xunit;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace ODMAManagedArx.Tests
{
    /// <summary>
    /// One class, since the singleton and the host's lists are shared.
    /// </summary>
    public class UnderlayFormProcessorTests
    {
        private const string settingKey = "AcPublish.SaveSheetList";

        private readonly UnderlayFormProcessor processor = UnderlayFormProcessor.Instance;

        // The X display's root window: a native window with no managed control behind it.
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr displayName);

        /// <summary>
        /// Both imports bind to libX11, so running the dialog test needs an X display; where the
        /// library is missing the first call throws DllNotFoundException.
        /// </summary>
        [DllImport("libX11")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [Fact]
        public void AttachUnderlayDialog_IsRecognizedAndItsBrowseControlsDisabled()
        {
            using (AttachUnderlayDialog dialog = new AttachUnderlayDialog())
            using (Form other = new Form { Name = "OtherDialog" })
            {
                // Passing IntPtr.Zero to XOpenDisplay opens the display named by the DISPLAY
                // environment variable.
                IntPtr desktop = XDefaultRootWindow(XOpenDisplay(IntPtr.Zero));
                Assert.False(processor.IsFormRecognized(desktop));
                // This line passes only if processing an unrecognized handle throws nothing.
                processor.ProcessForm(desktop);

                Assert.False(processor.IsFormRecognized(other.Handle));
                Assert.True(processor.IsFormRecognized(dialog.Handle));

                processor.ProcessForm(dialog.Handle);

                // The search is recursive because the button sits inside a panel and the combo box
                // two levels down; Single also fails if either name occurs more than once.
                Assert.False(dialog.Controls.Find("buttonBrowse", true).Single().Enabled);
                Assert.False(dialog.Controls.Find("comboBoxPathType", true).Single().Enabled);
            }
        }

        [Fact]
        public void GetRecentDocPath_GivesMostRecentFirstAndEmptyOutOfRange()
        {
            // Each Open puts its path at the front of the recent list, so the later B.dwg is index
            // 0 whatever other tests left behind it.
            Application.DocumentManager.Open("A.dwg");
            Application.DocumentManager.Open("B.dwg");

            Assert.Equal("B.dwg", processor.GetRecentDocPath(0));
            Assert.Equal("A.dwg", processor.GetRecentDocPath(1));
            Assert.Equal("", processor.GetRecentDocPath(-1));
            // Count is one past the last valid index.
            Assert.Equal("", processor.GetRecentDocPath(Application.RecentDocuments.Count));
        }

        [Fact]
        public void GetSelectedDocPath_HandsOverTheMenuChoiceOnce()
        {
            MenuCommandHandler.FileToOpen = "C.dwg";

            Assert.Equal("C.dwg", processor.GetSelectedDocPath());
            Assert.Equal("", processor.GetSelectedDocPath());
        }

        [Fact]
        public void DisablePublishSaveConfirmation_HidesThePromptThenPutsBackWhatWasThere()
        {
            HideableDialogSettingsDictionary settings = Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary;
            // Removing the key first lets this half start with no entry, whatever earlier tests
            // stored.
            settings.Remove(settingKey);

            processor.DisablePublishSaveConfirmation(true);
            Assert.Equal(7, settings[settingKey].Result);
            processor.DisablePublishSaveConfirmation(false);
            // Turning the prompt back on removes an entry that was not there before hiding it.
            Assert.False(settings.ContainsKey(settingKey));

            settings.Add(settingKey, new HideableDialogSettings { Id = settingKey, Result = 6 });
            processor.DisablePublishSaveConfirmation(true);
            Assert.Equal(7, settings[settingKey].Result);
            processor.DisablePublishSaveConfirmation(false);
            // An existing answer is overwritten while hidden and then restored.
            Assert.Equal(6, settings[settingKey].Result);
        }

        [Fact]
        public void SheetSetDBDescriptor_ClosesTheDrawingsOpenedAgainstIt()
        {
            Document first = Application.DocumentManager.Open("D.dwg");
            Document second = Application.DocumentManager.Open("E.dwg");
            Document third = Application.DocumentManager.Open("F.dwg");
            AcSmDatabase database = new AcSmDatabase();

            SheetSetDBDescriptor descriptor = new SheetSetDBDescriptor(database);
            descriptor.usedDocumentIDs.Add(first.UnmanagedObject);
            descriptor.usedDocumentIDs.Add(second.UnmanagedObject);
            descriptor.CloseUsedDocuments();

            Assert.Equal(database.GetObjectId().GetHandle(), descriptor.ID);
            // Other tests leave their drawings open, so only these three are compared: the two
            // recorded IDs are closed and the third is still open.
            Assert.Equal(new[] { third }, Application.DocumentManager.Cast<Document>().Intersect(new[] { first, second, third }));
            // Closing also empties the list of recorded IDs.
            Assert.Empty(descriptor.usedDocumentIDs);
        }
    }
}
