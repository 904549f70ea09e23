namespace Melvemex.SwitchRangeConfigurator.Client.SelvoTec.UL.Infrastructure
{
    using System;
    using System.Reflection;
    using Autodesk.Revit.UI;

    /// <summary>
    /// Startup and shutdown of the add-in's services. Startup registers what CommandBase resolves
    /// beside the app settings, under the same key; shutdown takes those registrations back.
    /// </summary>
    public static class LMBNIDDEKNLNMICCHMLKEDGJAPKCCKLFJOHC
    {
        private static readonly Type[] RegisteredTypes =
        {
            typeof(FOBCPPKDNIIMCMFDBMGLBHENFBDPLHGGJPMJ.AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO),
            typeof(OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH),
            typeof(Melvemex.AutoUpdate.IUpdateChecker)
        };

        /// <summary>
        /// Needs the app settings registered first; the update checker is built from their
        /// AutoUpdateUrl for this assembly, with Revit's main window as its owner.
        /// </summary>
        public static Result GDEOAECAGBKGKCCMJIOGLNMIPDPNLLBFKPOD(UIControlledApplication application)
        {
            string key = GFJCEBPDODOEGMAMADBHFPKAONKAAJDPIIJO.IINOELJGMKNPEJLHLPENHEGKMDOIAODCCMMP.IJNPANGFJAOJIECLPMEAGPENGNDJLOINLIDE(1642);
            var registry = IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.Instance;
            var appSettings = registry.Resolve<BMBLKNFPNJEOFLKBGOCPFNJEOLEBLHAMFMKN.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(key);

            var updateChecker = new Melvemex.AutoUpdate.UpdateChecker(
                new Melvemex.AutoUpdate.HostApplication(application.MainWindowHandle),
                new Melvemex.AutoUpdate.UpdateSource(appSettings.AutoUpdateUrl, Assembly.GetExecutingAssembly(), appSettings.AppGenericName),
                new Melvemex.AutoUpdate.UpdateConfiguration(),
                0);

            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, RegisteredTypes[0], new FOBCPPKDNIIMCMFDBMGLBHENFBDPLHGGJPMJ.AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO());
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, RegisteredTypes[1], new OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH());
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, RegisteredTypes[2], updateChecker);
            return Result.Succeeded;
        }

        public static Result CDKPIJLILELNMMDHFOBDPBCBOMMJLJLLNMEA(UIControlledApplication application)
        {
            string key = GFJCEBPDODOEGMAMADBHFPKAONKAAJDPIIJO.IINOELJGMKNPEJLHLPENHEGKMDOIAODCCMMP.IJNPANGFJAOJIECLPMEAGPENGNDJLOINLIDE(1642);
            foreach (Type serviceType in RegisteredTypes)
            {
                IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.Instance.Unregister(key, serviceType);
            }
            return Result.Succeeded;
        }
    }
}
