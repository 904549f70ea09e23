namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services
{
    /// <summary>
    /// The settings handed through the family creation and the symbol configurators.
    /// </summary>
    public class CreationSettings
    {
    }
}
