namespace Melvemex.Revit.Utils
{
    /// <summary>
    /// Options of a wrapped transaction.
    /// </summary>
    public enum TransactionOptions
    {
        None
    }
}
