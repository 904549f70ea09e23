namespace FOBCPPKDNIIMCMFDBMGLBHENFBDPLHGGJPMJ
{
    /// <summary>
    /// Revit model information on top of the web data accessor, for one add-in and Revit version.
    /// </summary>
    public class EANICOJAIEGLKLPJHLGGNBCEEKPPDEEIPJOA : EFIIODLPNKMIPEHDOLHBINFPAOHOMAMFLDKL
    {
        private readonly JJKPMDAPKNKFHFJFOFBGPOGLPCJHNCDHOBEO.AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME dataAccessor;
        private readonly string appGenericName;
        private readonly string revitVersion;

        public EANICOJAIEGLKLPJHLGGNBCEEKPPDEEIPJOA(JJKPMDAPKNKFHFJFOFBGPOGLPCJHNCDHOBEO.AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME dataAccessor, string appGenericName, string revitVersion)
        {
            this.dataAccessor = dataAccessor;
            this.appGenericName = appGenericName;
            this.revitVersion = revitVersion;
        }
    }
}
