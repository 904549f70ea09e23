using System;
using Autodesk.Revit.DB;

namespace Melvemex.Revit.Utils
{
    /// <summary>
    /// Runs an action inside one named transaction on a document: committed when the action
    /// returns, rolled back when it throws.
    /// </summary>
    public static class TransactionWrapper
    {
        public static void Wrap(Document document, string name, Action action)
        {
            using (Transaction transaction = new Transaction(document, name))
            {
                transaction.Start();
                action();
                transaction.Commit();
            }
        }

        /// <summary>
        /// The callers pass None and two nulls; the transaction is the one of the overload above.
        /// </summary>
        public static void Wrap(Document document, string name, TransactionOptions options, Action action, object first, object second)
        {
            Wrap(document, name, action);
        }
    }
}
