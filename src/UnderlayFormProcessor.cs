using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Timers;
using System.Collections.ObjectModel;

using Autodesk.Internal.Windows;


namespace ODMAManagedArx
{
    public class UnderlayFormProcessor
    {
        #region Private Constants

        // Panel Names
        private const string strPanelNameAndBrowse = "panelNameandBrowse";
        private const string strPanelInsertionInfo = "panelInsertionInfo";

        // Controls name
        private const string strGroupBoxPathType = "groupBoxPathType";
        private const string strComboBoxPathType = "comboBoxPathType";
        private const string strButtonBrowse = "buttonBrowse";

        //Dialog Name
        private const string strUnderlayDialogName = "AttachUnderlayDialog";
        private const string settingKey = "AcPublish.SaveSheetList";
        /// <summary>
        /// Stored as the hidden dialog's Result so the save sheet list prompt is answered without
        /// showing it.
        /// </summary>
        private const int publishDoNotSaveResult = 7; //Value obtained from TaskDialog.HideableDialogSettings property

        #endregion Private Constants

        private int publishresult = -1;
        private bool publishDisabled = false;

        public UnderlayFormProcessor()
        {

        }

        #region Public Properties

        private static UnderlayFormProcessor m_Instance;

        /// <summary>
        /// Created lazily on first access with no locking, so it assumes access from a single
        /// thread.
        /// </summary>
        public static UnderlayFormProcessor Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new UnderlayFormProcessor();
                }
                return m_Instance;
            }
        }
        #endregion Public Properties

        #region Public Functions
       
        /// <summary>
        /// Matches the dialog by its control Name; a handle with no managed control behind it is
        /// not recognized.
        /// </summary>
        public bool IsFormRecognized(IntPtr iHWND)
        {
            Control dialogForm = Control.FromHandle(iHWND);

            if (dialogForm == null || strUnderlayDialogName != dialogForm.Name)
                return false;
            else
                return true;

        }

        /// <summary>
        /// Disables only the first matching browse button and path-type combo box found by control
        /// name; if the names, or a managed control behind the handle, are absent nothing changes.
        /// </summary>
        public void ProcessForm(IntPtr iHWND)
        {
            Control dialogForm = Control.FromHandle(iHWND);
            if (dialogForm == null)
                return;
            // To check if DMS's Browse Button exists and if it exists then disable it
            foreach (Control panel in dialogForm.Controls)
            {
                if (strPanelNameAndBrowse == panel.Name)
                {
                    foreach (Control ctrl in panel.Controls)
                    {
                        if (strButtonBrowse == ctrl.Name)
                        {
                            ctrl.Enabled = false;
                            break;
                        }
                    }
                }
                else if (strPanelInsertionInfo == panel.Name)
                {
                    foreach (Control groupBox in panel.Controls)
                    {
                        if (strGroupBoxPathType == groupBox.Name)
                        {
                            foreach (Control ctrl in groupBox.Controls)
                            {
                                if (strComboBoxPathType == ctrl.Name)
                                {
                                    ComboBox coboPathType = (ComboBox)ctrl;

                                    if (coboPathType != null)
                                    {
                                        coboPathType.Enabled = false;
                                        break;
                                    }
                                }
                            }
                            // Only the first group box named groupBoxPathType is searched, whether
                            // or not the combo box was found in it.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the recent documents in collection order and returns the path at the zero-based
        /// iIndex; a negative or out-of-range index yields an empty string.
        /// </summary>
        public string GetRecentDocPath(int iIndex)
        {
            int iCount = 0;

            ReadOnlyCollection<Autodesk.AutoCAD.ApplicationServices.RecentDocument> recDocCollection = Autodesk.AutoCAD.ApplicationServices.Core.Application.RecentDocuments;

            foreach (Autodesk.AutoCAD.ApplicationServices.RecentDocument recDoc in recDocCollection)
            {
                if (iCount == iIndex)
                {
                    return recDoc.Path;
                }
                iCount++;
            }
            return "";
        }

        public string GetSelectedDocPath()
        {
            if (!String.IsNullOrEmpty(MenuCommandHandler.FileToOpen))
            {
                string strFileToOpen = MenuCommandHandler.FileToOpen;
                // The path is cleared once read, so each selection is returned at most once and a
                // second call yields an empty string.
                MenuCommandHandler.FileToOpen = "";
                return strFileToOpen;
            }
            return "";
        }

        public void DisablePublishSaveConfirmation(bool Disable)
        {
            HideableDialogSettingsDictionary hideableDialogSetting = Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary;

            if (Disable)
            {
                if (hideableDialogSetting.ContainsKey(settingKey)) // if already contains, resetting to Not save
                {
                    // The prior Result is saved only when the setting already exists and this class
                    // has not yet disabled it, so the restore path can put the user's own choice
                    // back instead of deleting it, or writing back its own value.
                    if (!publishDisabled)
                        publishresult = hideableDialogSetting[settingKey].Result;
                    hideableDialogSetting[settingKey].Result = publishDoNotSaveResult;
                }
                else
                {
                    // -1 marks that this class created the entry, so enabling the prompt again
                    // removes it rather than writing a value back.
                    publishresult = -1; //since we doesnt had to reset setting and hence remove it
                    HideableDialogSettings SaveSheetList = new HideableDialogSettings();
                    SaveSheetList.Result = publishDoNotSaveResult; //Presave Result
                    SaveSheetList.Id = settingKey; // Key
                    hideableDialogSetting.Add(settingKey, SaveSheetList);
                }
                publishDisabled = true;
            }
            else
            {
                publishDisabled = false;
                // Restoring relies on publishresult from the last disable call; calling this twice
                // with false, or without a prior disable, acts on whatever value that call left.
                if (hideableDialogSetting.ContainsKey(settingKey)) // If present, then check previous flag, if -1, then remove else reset it to old value
                {
                    if (publishresult == -1)
                    {
                        hideableDialogSetting.Remove(settingKey);
                    }
                    else
                    {
                        hideableDialogSetting[settingKey].Result = publishresult;
                    }
                }
            }
        }
        #endregion  Public Functions
    }

    /// <summary>
    /// Tracks one sheet-set database with its reactor cookies and the document IDs opened against
    /// it.
    /// </summary>
    class SheetSetDBDescriptor
    {
        public string ID;
        public int dbCookies;         //cookies for database reactor
        public int sheetCookies;      //cookies for sheetreactor on workspaceareas
        public IntPtr dbDocumentID;         //Document ID that is connected to database
        public Interop.ACSMCOMPONENTS20Lib.AcSmDatabase Database;
        public string PWMoniker;
        public bool ReadOnly;
        public ArrayList usedDocumentIDs;
        public SheetSetDBDescriptor(Interop.ACSMCOMPONENTS20Lib.AcSmDatabase db)
        {
            Database = db;
            // The database object handle serves as the descriptor's ID.
            ID = Database.GetObjectId().GetHandle();
            usedDocumentIDs = new ArrayList();
        }

        //closing all the open documents in this collection, if any of them was storing an IntPtr of the managing datasource
        //(which is removed and then the reference will be invalid) this will cause memory troubles and may even crash the
        //system. To avoid that, the entries are closed silently.
        internal void CloseUsedDocuments()
        {
            // Each tracked document is closed without prompting, then the list is emptied so the
            // same IDs are not closed twice.
            foreach (IntPtr r in usedDocumentIDs)
                odmaClient.documentCloseSilent(r);

            usedDocumentIDs.Clear();
        }
    }
      
    class PropNames
    {
        public const string ODMAID = "ODMAID";
        public const string LastSheetID = "LastSheetID";
        public const string SheetID = "SheetID";
        public const string TemplateODMAID = "TemplateODMAID";
        public const string DMSLocation = "Dms Location";
    }   

}
