// Stand-in for the AutoCAD host: its open drawings and recent documents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class RecentDocument
    {
        public string Path { get; set; }
    }

    public class Document
    {
        private static int m_LastObject;

        public IntPtr UnmanagedObject { get; } = new IntPtr(++m_LastObject);

        /// <summary>
        /// Closes the drawing without saving it.
        /// </summary>
        public void CloseAndDiscard()
        {
            Core.Application.DocumentManager.Documents.Remove(this);
        }
    }

    public class DocumentCollection : IEnumerable
    {
        internal List<Document> Documents = new List<Document>();

        /// <summary>
        /// Opens the drawing and puts its path first among the recent documents.
        /// </summary>
        public Document Open(string fileName)
        {
            Document doc = new Document();
            Documents.Add(doc);
            Core.Application.RecentDocumentList.Insert(0, new RecentDocument { Path = fileName });
            return doc;
        }

        public IEnumerator GetEnumerator()
        {
            return Documents.GetEnumerator();
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        internal static List<RecentDocument> RecentDocumentList = new List<RecentDocument>();

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>
        /// Most recent first.
        /// </summary>
        public static ReadOnlyCollection<RecentDocument> RecentDocuments
        {
            get { return RecentDocumentList.AsReadOnly(); }
        }
    }
}
