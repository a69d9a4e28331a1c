using System;

using Autodesk.AutoCAD.ApplicationServices;

namespace ODMAManagedArx
{
    static class odmaClient
    {
        #region Internal Functions

        /// <summary>
        /// Closes the open drawing whose UnmanagedObject is iDocumentID without asking to save; an
        /// ID that matches no open drawing closes nothing.
        /// </summary>
        internal static void documentCloseSilent(IntPtr iDocumentID)
        {
            foreach (Document doc in Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager)
            {
                if (doc.UnmanagedObject == iDocumentID)
                {
                    doc.CloseAndDiscard();
                    break;
                }
            }
        }

        #endregion Internal Functions
    }
}
