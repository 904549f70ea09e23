namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library
{
    /// <summary>
    /// The product library (model) a family creation is given.
    /// </summary>
    public class ProductLibrary
    {
    }
}
