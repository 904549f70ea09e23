// Stands in for the obfuscator's entry points under their obfuscated names: the runtime initialiser (PIMIKF...),
// the string store (GFJCEB...) and the language-aware text lookup (HIDBNB...). All hand on to Runtime and StringStore.
using System.Globalization;
using ProtectionRuntime;

namespace PIMIKFBEJHBHCHOJNBEGFFAANKBKAJOFNIHA
{
    public static class CHEEFPNGJOAELDPJAOFCKPKMMOIOCCGIAGJK
    {
        public static void ILIBGCDCJGAFCPFEKJDDEDHCOGGGPMGDKPKC()
        {
            Runtime.Shared.EnsureInitialized();
        }
    }
}

namespace GFJCEBPDODOEGMAMADBHFPKAONKAAJDPIIJO
{
    public static class IINOELJGMKNPEJLHLPENHEGKMDOIAODCCMMP
    {
        public static string IJNPANGFJAOJIECLPMEAGPENGNDJLOINLIDE(int id)
        {
            return StringStore.Shared.Get(id);
        }
    }
}

namespace HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO
{
    public static class ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG
    {
        public static CultureInfo LanguageCurrent
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        public static string FMAENODEEPBCFFEKLFOJIFKCNBKKNLMJMJNK(int id)
        {
            return StringStore.Shared.Get(id);
        }

        // The stand-in holds no texts per language, so the language does not change the result.
        public static string FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(CultureInfo language, int id)
        {
            return StringStore.Shared.Get(id);
        }
    }
}
