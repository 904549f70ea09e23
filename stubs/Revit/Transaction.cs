// Stand-in for Revit's Autodesk.Revit.DB.Transaction (RevitAPI.dll): one open transaction per
// document; Commit keeps the changes, Dispose while started undoes them.
using System;

namespace Autodesk.Revit.DB
{
    public class Transaction : IDisposable
    {
        private readonly Document document;
        private bool started;

        public Transaction(Document document, string name)
        {
            this.document = document;
        }

        public void Start()
        {
            document.StartTransaction();
            started = true;
        }

        public void Commit()
        {
            End(true);
        }

        public void Dispose()
        {
            if (started)
            {
                End(false);
            }
        }

        private void End(bool commit)
        {
            if (!started)
            {
                throw new InvalidOperationException("The transaction has not been started.");
            }
            document.EndTransaction(commit);
            started = false;
        }
    }
}
