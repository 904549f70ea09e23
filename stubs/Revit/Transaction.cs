// Stand-in for Revit's Autodesk.Revit.DB.Transaction (RevitAPI.dll): one open transaction per
// document; Commit keeps the changes, RollBack (or Dispose while started) undoes them.
using System;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed
    }

    public class Transaction : IDisposable
    {
        private readonly Document document;
        private readonly string name;
        private TransactionStatus status;

        public Transaction(Document document, string name)
        {
            this.document = document;
            this.name = name;
        }

        public string GetName() => name;

        public TransactionStatus GetStatus() => status;

        public TransactionStatus Start()
        {
            document.StartTransaction();
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            return End(true, TransactionStatus.Committed);
        }

        public TransactionStatus RollBack()
        {
            return End(false, TransactionStatus.RolledBack);
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started)
            {
                RollBack();
            }
        }

        private TransactionStatus End(bool commit, TransactionStatus result)
        {
            if (status != TransactionStatus.Started)
            {
                throw new InvalidOperationException("The transaction has not been started.");
            }
            document.EndTransaction(commit);
            return status = result;
        }
    }
}
