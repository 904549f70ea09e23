namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.DataAccess
{
    /// <summary>
    /// Access to the add-in's data on the web API.
    /// </summary>
    public interface IApplicationDataAccessor
    {
    }
}
