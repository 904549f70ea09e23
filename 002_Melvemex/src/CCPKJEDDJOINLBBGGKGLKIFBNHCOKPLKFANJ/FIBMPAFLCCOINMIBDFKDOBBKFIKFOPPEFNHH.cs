using Autodesk.Revit.DB;

namespace CCPKJEDDJOINLBBGGKGLKIFBNHCOKPLKFANJ
{
    /// <summary>
    /// Base of the family creation classes: the family loader role of FamilyLoading.FamilyLoaderBase,
    /// with the family loaded by MIDMBO....
    /// </summary>
    public abstract class FIBMPAFLCCOINMIBDFKDOBBKFIKFOPPEFNHH : FamilyLoading.FamilyLoaderBase
    {
        protected FIBMPAFLCCOINMIBDFKDOBBKFIKFOPPEFNHH(Document document, KBNAEJCFKOGNGOHIHKEODBBBLBAGGDPBIILK.EHJAONBLLHEGEOOCANBFCAOAOKOGCAPHNNBN library, FOBCPPKDNIIMCMFDBMGLBHENFBDPLHGGJPMJ.EFIIODLPNKMIPEHDOLHBINFPAOHOMAMFLDKL options, bool hosted, HJOIGFKKIEOJBGAJPNEKHOKKAILDFNMCNFGE.APLABDKMHFPAAKNMMLPEABKDALOFGNPHENJK settings)
            : base(document, hosted)
        {
        }

        protected abstract Family MIDMBOFBGGGKBJHFMHPKGAHLPGPDHLBAJFME();

        protected sealed override Family LoadFamily()
        {
            return MIDMBOFBGGGKBJHFMHPKGAHLPGPDHLBAJFME();
        }
    }
}
