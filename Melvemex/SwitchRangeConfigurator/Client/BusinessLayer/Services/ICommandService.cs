namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services
{
    /// <summary>
    /// A service the commands register for themselves (see CommandBase).
    /// </summary>
    public interface ICommandService
    {
    }
}
