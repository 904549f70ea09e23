namespace FOBCPPKDNIIMCMFDBMGLBHENFBDPLHGGJPMJ
{
    /// <summary>
    /// Information on the Revit model for the running add-in, as the family creation receives it.
    /// </summary>
    public interface EFIIODLPNKMIPEHDOLHBINFPAOHOMAMFLDKL
    {
    }
}
