namespace HJOIGFKKIEOJBGAJPNEKHOKKAILDFNMCNFGE
{
    /// <summary>
    /// The settings handed through the family creation and the symbol configurators.
    /// </summary>
    public class APLABDKMHFPAAKNMMLPEABKDALOFGNPHENJK
    {
    }
}
