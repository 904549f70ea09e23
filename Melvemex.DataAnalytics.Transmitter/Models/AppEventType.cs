using System.Reflection;
using System.Runtime.Serialization;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// The numbers are explicit, from 0 to 12, so the next member should take 13. The string form
    /// comes from the EnumMember text, not the member name: Start is "AppStart", BimMe is "BIMme"
    /// and MepContentBrowser is "MEPcontentBrowser". Changing a Value changes that text, while
    /// renaming a member does not. Installer, Placer and Nodesolver are the types passed by
    /// AppInstallerEventModel, AppEventPlacerModel and AppEventNodesolverModel.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum AppEventType
    {
        /// <summary>
        /// Integration app was started.
        /// </summary>
        /// <requirement>8214</requirement>
        [EnumMember(Value = "AppStart")]
        Start = 0,

        /// <summary>
        /// About button was clicked by user.
        /// </summary>
        [EnumMember(Value = "About")]
        About = 1,

        /// <summary>
        /// Help button was clicked by user.
        /// </summary>
        [EnumMember(Value = "Help")]
        Help = 2,

        /// <summary>
        /// Settings button was clicked by user.
        /// </summary>
        [EnumMember(Value = "Settings")]
        Settings = 3,

        /// <summary>
        /// User was logged in.
        /// </summary>
        [EnumMember(Value = "Login")]
        Login = 4,

        /// <summary>
        /// User was logged out.
        /// </summary>
        [EnumMember(Value = "Logout")]
        Logout = 5,

        /// <summary>
        /// Nodesolver solution was created.
        /// </summary>
        /// <requirement>8230</requirement>
        [EnumMember(Value = "Nodesolver")]
        Nodesolver = 6,

        /// <summary>
        /// Placer element was created.
        /// </summary>
        /// <requirement>8229</requirement>
        [EnumMember(Value = "Placer")]
        Placer = 7,

        /// <summary>
        /// BIMme button was clicked.
        /// </summary>
        /// <requirement>8233</requirement>
        [EnumMember(Value = "BIMme")]
        BimMe = 8,

        /// <summary>
        /// Communication channel button was clicked.
        /// </summary>
        /// <requirement>8233</requirement>
        [EnumMember(Value = "CommunicationChannel")]
        CommunicationChannel = 9,

        /// <summary>
        /// Contactus button was clicked.
        /// </summary>
        /// <requirement>8233</requirement>
        [EnumMember(Value = "ContactUs")]
        ContactUs = 10,

        /// <summary>
        /// Installation event occurs.
        /// </summary>
        /// <requirement>7880</requirement>
        [EnumMember(Value = "Installer")]
        Installer = 11,

        /// <summary>
        /// Mep content browser button has been clicked.
        /// </summary>
        [EnumMember(Value = "MEPcontentBrowser")]
        MepContentBrowser = 12
    }
}
