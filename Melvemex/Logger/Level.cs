namespace Melvemex.Logger
{
    /// <summary>
    /// Log level.
    /// </summary>
    public enum Level
    {
        Error,
        Info
    }
}
