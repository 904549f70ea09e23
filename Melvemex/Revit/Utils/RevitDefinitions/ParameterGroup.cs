namespace Melvemex.Revit.Utils.RevitDefinitions
{
    /// <summary>
    /// The Revit parameter groups a shared parameter is placed in.
    /// </summary>
    public enum ParameterGroup
    {
        PG_AELECTRICAL,
        PG_IDENTITY_DATA,
        PG_GEOMETRY,
        PG_ELECTRICAL_LOADS,
        PG_LENGTH
    }
}
