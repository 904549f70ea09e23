namespace Melvemex.Shared.General.TransferLayer
{
    /// <summary>
    /// The transfer object of one model element.
    /// </summary>
    public class GenericDTO
    {
        public int ElementId { get; set; }

        public string Name { get; set; }
    }
}
