/*
 * Two orientations. Horizontal is the zero value, so an unset field of this type reads Horizontal.
 */
namespace Melvemex.SwitchRangeConfigurator.Shared.Enums
{
    public enum ElementOrientations
    {
        Horizontal,
        Vertical
    }
}
