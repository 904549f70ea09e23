/*
 * Holds a spout's base family version, family name and integer Id. The Id is zero unless set.
 */
namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models
{
    public class SpoutProperties
    {
        public string BaseFamilyVersion { get; set; }

        public string FamilyName { get; set; }

        public int Id { get; set; }
    }
}
