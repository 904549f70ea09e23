/*
 * Builds a circuit breaker transfer object from a Revit element when it is a family instance whose
 * symbol's app id matches a string from the table, and returns null for anything else.
 */
using Autodesk.Revit.DB;
using Melvemex.Shared.General.TransferLayer;
using Melvemex.MiriNor.EL.BL.ModelSystem;
using Melvemex.MiriNor.EL.Revit.BL.Shared;
using Melvemex.MiriNor.Shared.Revit.BL.FamilySystem;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using System;

namespace CircuitBreakerSystem
{
    public class CircuitBreakerDTOConverter : ElementDTOConverter
    {
        public CircuitBreakerDTOConverter()
        {
            // Runs on construction, so initialization has happened before this instance converts
            // anything.
            Melvemex.RuntimeInitializer.EnsureInitialized();
        }

        public override GenericDTO GetConvertedDTO(Element element)
        {
            var familyInstance = element as FamilyInstance;
            // The comparison is ordinal, so the match is exact and case-sensitive.
            if (familyInstance != null
                && string.Equals(familyInstance.Symbol.GetAppId(), Melvemex.StringTable.Get(204150), StringComparison.Ordinal))
            {
                // Casting -1 sets every bit of the mask, so all part-data flags are requested.
                return new CircuitBreakerDTOBuilder(CircuitNameType.CircuitNameAndNumber).Build(familyInstance, unchecked((ELModelPartDataMask)(-1)));
            }
            else
            {
                // Null means this converter does not handle the element.
                return null;
            }
        }
    }
}
