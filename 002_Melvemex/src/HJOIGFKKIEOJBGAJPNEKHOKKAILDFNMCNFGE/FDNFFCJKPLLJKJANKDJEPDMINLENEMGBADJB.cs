namespace HJOIGFKKIEOJBGAJPNEKHOKKAILDFNMCNFGE
{
    /// <summary>
    /// A service the commands register for themselves (see CommandBase).
    /// </summary>
    public interface FDNFFCJKPLLJKJANKDJEPDMINLENEMGBADJB
    {
    }
}
