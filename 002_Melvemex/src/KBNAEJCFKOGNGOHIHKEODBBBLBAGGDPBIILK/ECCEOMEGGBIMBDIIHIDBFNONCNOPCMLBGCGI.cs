using System.Linq;
using Autodesk.Revit.DB;

namespace KBNAEJCFKOGNGOHIHKEODBBBLBAGGDPBIILK
{
    /// <summary>
    /// The materials of a document.
    /// </summary>
    public class ECCEOMEGGBIMBDIIHIDBFNONCNOPCMLBGCGI
    {
        private readonly Document document;

        public ECCEOMEGGBIMBDIIHIDBFNONCNOPCMLBGCGI(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// The material of that name, created when the document has none; creating needs an open
        /// transaction.
        /// </summary>
        public Material GBHOKONJLIFEICGDPEFGLDONACNEECDEOFCO(string name)
        {
            Material material = new FilteredElementCollector(document).OfClass(typeof(Material)).Cast<Material>().FirstOrDefault(element => element.Name == name);
            return material ?? (Material)document.GetElement(Material.Create(document, name));
        }
    }
}
