using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Melvemex.Tests.Revit
{
    /// <summary>Family files and documents on the Revit stand-in.</summary>
    internal static class RevitModel
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "revit-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void WriteFamily(string path, params string[] lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }

        /// <summary>Loads a family with one type and the given parameters into a new project.</summary>
        public static Family LoadFamily(string typeName, params string[] parameterNames)
        {
            string path = Path.Combine(NewFolder(), "Family.rfa");
            WriteFamily(path, parameterNames.Select(name => "parameter " + name).Concat(new[] { "type " + typeName }).ToArray());
            Application application = new Application("2020");
            return application.OpenDocumentFile(path).LoadFamily(application.NewProjectDocument(string.Empty), FamilyLoading.LoadOptionsFactory.Create());
        }

        /// <summary>The names of the parameters the proxy's setters write: each setter's name without its "Set".</summary>
        public static string[] ParameterNames(Type proxyType)
        {
            return proxyType.GetMethods().Where(method => method.DeclaringType != typeof(object)).Select(method => method.Name.Substring("Set".Length)).ToArray();
        }

        public static FamilySymbol Symbol(Family family, string name)
        {
            return family.GetFamilySymbolIds().Select(family.Document.GetElement).Cast<FamilySymbol>().Single(symbol => symbol.Name == name);
        }

        /// <summary>The parameter's value read as the type of the expected value.</summary>
        public static object Value(Element element, string parameterName, object expected)
        {
            Parameter parameter = element.LookupParameter(parameterName);
            switch (expected)
            {
                case double _: return parameter.AsDouble();
                case int _: return parameter.AsInteger();
                default: return parameter.AsString();
            }
        }
    }
}
