namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>
    /// How a converted circuit is named.
    /// </summary>
    public enum CircuitNameType
    {
        CircuitNameAndNumber
    }
}
