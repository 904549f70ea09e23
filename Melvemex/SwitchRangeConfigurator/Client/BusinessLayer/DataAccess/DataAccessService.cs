namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.DataAccess
{
    /// <summary>
    /// A service the web data accessor is given at construction; registered at startup.
    /// </summary>
    public class DataAccessService
    {
    }
}
