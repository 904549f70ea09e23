namespace Melvemex.Logger
{
    /// <summary>
    /// Message kinds written by the add-in logger.
    /// </summary>
    public enum LogMessages
    {
        ERROR_FOUND
    }
}
