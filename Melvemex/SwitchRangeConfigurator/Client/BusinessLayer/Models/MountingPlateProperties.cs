/*
 * Holds a mounting plate's base family version, family name and integer MountingPlateId, which is
 * zero unless set.
 */
namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models
{
    public class MountingPlateProperties
    {
        public string BaseFamilyVersion { get; set; }

        public string FamilyName { get; set; }

        public int MountingPlateId { get; set; }
    }
}
