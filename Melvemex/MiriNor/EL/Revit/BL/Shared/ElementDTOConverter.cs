using Autodesk.Revit.DB;
using Melvemex.Shared.General.TransferLayer;

namespace Melvemex.MiriNor.EL.Revit.BL.Shared
{
    /// <summary>
    /// Converts a Revit element to its transfer object, or gives null for an element it does not
    /// convert.
    /// </summary>
    public abstract class ElementDTOConverter
    {
        public abstract GenericDTO GetConvertedDTO(Element element);
    }
}
