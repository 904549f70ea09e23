namespace BBLAPMMMEGPIGKCGIAEJOPKFDNGLDKENDJIE
{
    /// <summary>
    /// Options of a wrapped transaction.
    /// </summary>
    public enum PCIJJEOKKMLAHLBHFBNNELJPFCLNKBKKNLGC
    {
        None
    }
}
