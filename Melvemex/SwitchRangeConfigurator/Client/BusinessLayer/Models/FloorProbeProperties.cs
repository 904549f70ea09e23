/*
 * Holds a floor probe's base family version and family name, with no checks.
 */
namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models
{
    public class FloorProbeProperties
    {
        public string BaseFamilyVersion { get; set; }

        public string FamilyName { get; set; }
    }
}
