namespace JJKPMDAPKNKFHFJFOFBGPOGLPCJHNCDHOBEO
{
    /// <summary>
    /// Access to the add-in's data on the web API.
    /// </summary>
    public interface AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME
    {
    }
}
