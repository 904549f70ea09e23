namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services
{
    /// <summary>
    /// Information on the Revit model for the running add-in, as the family creation receives it.
    /// </summary>
    public interface IRevitModelInformation
    {
    }
}
