using Autodesk.Revit.DB;
using Melvemex.MiriNor.EL.BL.ModelSystem;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.Shared.General.TransferLayer;

namespace CircuitBreakerSystem
{
    /// <summary>
    /// Builds the transfer object of a circuit breaker instance.
    /// </summary>
    public class CircuitBreakerDTOBuilder
    {
        private readonly CircuitNameType circuitNameType;

        public CircuitBreakerDTOBuilder(CircuitNameType circuitNameType)
        {
            this.circuitNameType = circuitNameType;
        }

        public GenericDTO Build(FamilyInstance familyInstance, ELModelPartDataMask dataMask)
        {
            return new GenericDTO { ElementId = familyInstance.Id.IntegerValue, Name = familyInstance.Name };
        }
    }
}
