using System;
using Autodesk.Revit.DB;

namespace MAJPCNDDPHHJDIFHCHFBGOEJKPEBEMKEDJGL
{
    /// <summary>
    /// Runs an action inside one named transaction on a document: committed when the action
    /// returns, rolled back when it throws.
    /// </summary>
    public static class ENNBBDIFLEPAKMKJOADBEPANGDHJJDEMLEKD
    {
        public static void Wrap(Document document, string name, Action action)
        {
            Wrap(document, name, BBLAPMMMEGPIGKCGIAEJOPKFDNGLDKENDJIE.PCIJJEOKKMLAHLBHFBNNELJPFCLNKBKKNLGC.None, action, null, null);
        }

        /// <summary>
        /// committed runs after the commit. With failed set, an exception of the action is handed
        /// to it after the rollback instead of being thrown on.
        /// </summary>
        public static void Wrap(Document document, string name, BBLAPMMMEGPIGKCGIAEJOPKFDNGLDKENDJIE.PCIJJEOKKMLAHLBHFBNNELJPFCLNKBKKNLGC options, Action action, Action committed, Action<Exception> failed)
        {
            using (Transaction transaction = new Transaction(document, name))
            {
                transaction.Start();
                try
                {
                    action();
                    transaction.Commit();
                }
                catch (Exception exception) when (failed != null)
                {
                    transaction.RollBack();
                    failed(exception);
                    return;
                }
            }
            committed?.Invoke();
        }
    }
}
