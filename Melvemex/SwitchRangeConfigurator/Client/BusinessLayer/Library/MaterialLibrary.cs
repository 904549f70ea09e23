using System.Linq;
using Autodesk.Revit.DB;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library
{
    /// <summary>
    /// The materials of a document.
    /// </summary>
    public class MaterialLibrary
    {
        private readonly Document document;

        public MaterialLibrary(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// The material of that name, created when the document has none; creating needs an open
        /// transaction.
        /// </summary>
        public Material GetOrCreate(string name)
        {
            Material material = new FilteredElementCollector(document).OfClass(typeof(Material)).Cast<Material>().FirstOrDefault(element => element.Name == name);
            return material ?? (Material)document.GetElement(Material.Create(document, name));
        }
    }
}
