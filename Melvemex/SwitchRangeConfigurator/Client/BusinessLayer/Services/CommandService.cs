/*
 * Implements ICommandService, which declares no members, so this class carries no state or
 * behavior.
 */
namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services
{
    public class CommandService : ICommandService
    {
    }
}
