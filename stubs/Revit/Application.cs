// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application (RevitAPI.dll): the running
// Revit session, which opens documents and keeps the open ones.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        private readonly List<Document> documents = new List<Document>();

        public Application(string versionNumber)
        {
            VersionNumber = versionNumber;
        }

        public string VersionNumber { get; }

        /// <summary>The documents open in this session.</summary>
        public IEnumerable<Document> Documents => documents;

        /// <summary>Creates an empty project document; the template is not read.</summary>
        public Document NewProjectDocument(string templateFileName)
        {
            return Opened(new Document(this, string.Empty, false));
        }

        /// <summary>
        /// Opens a project (.rvt) or family (.rfa) file. A family file of the stand-in is text,
        /// one entry a line: "parameter NAME [GUID]" declares a family parameter, "type NAME" a
        /// family type; other lines are ignored.
        /// </summary>
        public Document OpenDocumentFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The file does not exist.", fileName);
            }
            Document document = new Document(this, fileName, string.Equals(Path.GetExtension(fileName), ".rfa", StringComparison.OrdinalIgnoreCase));
            document.FamilyManager?.Read(File.ReadAllLines(fileName));
            return Opened(document);
        }

        internal void Closed(Document document)
        {
            documents.Remove(document);
        }

        private Document Opened(Document document)
        {
            documents.Add(document);
            return document;
        }
    }
}
