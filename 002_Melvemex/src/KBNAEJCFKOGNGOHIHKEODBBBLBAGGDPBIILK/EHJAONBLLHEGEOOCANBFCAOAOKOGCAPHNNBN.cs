namespace KBNAEJCFKOGNGOHIHKEODBBBLBAGGDPBIILK
{
    /// <summary>
    /// The product library (model) a family creation is given.
    /// </summary>
    public class EHJAONBLLHEGEOOCANBFCAOAOKOGCAPHNNBN
    {
    }
}
