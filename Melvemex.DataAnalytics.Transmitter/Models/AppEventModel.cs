/*
 * An analytics event that records its kind in the Event.Action inherited from EntityModel. The
 * kind is given either as a raw string or derived from an AppEventType, and the event can carry an
 * optional project ID.
 */
using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    [Obfuscation(Exclude = true)]
    public class AppEventModel : EntityModel
    {
        public AppEventModel(string eventType)
        {
            Event.Action = eventType;
        }

        public AppEventModel(AppEventType appEventType)
        {
            appEventType.ValidateEnumValue();
            Event.Action = appEventType.GetEnumMemberAttributeValue();
        }

        /// <summary>
        /// Project ID
        /// </summary>
        public string ProjectId { get; set; }
    }
}
