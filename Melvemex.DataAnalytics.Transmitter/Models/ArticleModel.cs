/*
 * A concrete article with only the shared fields, used by ElementModel.
 */
using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    [Obfuscation(Exclude = true)]
    public sealed class ArticleModel : ArticleBaseModel
    {
    }
}
