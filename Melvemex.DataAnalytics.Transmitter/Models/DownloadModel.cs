/*
 * A download record that adds a file name to the EntityModel base.
 */
using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    [Obfuscation(Exclude = true)]
    public class DownloadModel : EntityModel
    {
        public string FileName { get; set; }
    }
}
