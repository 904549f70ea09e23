/*
 * Holds an insert's base family version and family name, with no checks.
 */
namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models
{
    public class InsertProperties
    {
        public string BaseFamilyVersion { get; set; }

        public string FamilyName { get; set; }
    }
}
