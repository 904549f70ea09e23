// Stand-in for Revit's Autodesk.Revit.DB.Document (RevitAPI.dll): a project or family document
// holding its elements in memory. Changes need an open transaction; a rollback undoes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly Dictionary<int, Element> elements = new Dictionary<int, Element>();
        private int lastId;
        private Stack<Action> undo;

        internal Document(Application application, string pathName, bool isFamilyDocument)
        {
            Application = application;
            if (isFamilyDocument)
            {
                FamilyManager = new FamilyManager(this);
                OwnerFamily = Add(new Family(Path.GetFileNameWithoutExtension(pathName)));
            }
        }

        public Application Application { get; }

        /// <summary>The family parameters and types; null for a project document.</summary>
        public FamilyManager FamilyManager { get; }

        internal Family OwnerFamily { get; }

        internal IEnumerable<Element> Elements => elements.Values;

        public Element GetElement(ElementId id)
        {
            return elements.TryGetValue(id.IntegerValue, out Element element) ? element : null;
        }

        /// <summary>Deletes the elements, and with a family its symbols; returns the deleted ids.</summary>
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            CheckModifiable();
            List<Element> named = elementIds.Select(GetElement).Where(element => element != null).ToList();
            List<Element> deleted = named.Union(Elements.OfType<FamilySymbol>().Where(symbol => named.Contains(symbol.Family))).ToList();
            foreach (Element element in deleted)
            {
                elements.Remove(element.Id.IntegerValue);
                Changed(() => elements.Add(element.Id.IntegerValue, element));
            }
            return deleted.Select(element => element.Id).ToList();
        }

        /// <summary>
        /// Loads this family document into the target: a new family with a symbol per type, each
        /// symbol holding the family parameters. When the target has the family already, the
        /// options decide; if they allow it, missing types and parameters are added.
        /// </summary>
        public Family LoadFamily(Document targetDocument, IFamilyLoadOptions familyLoadOptions)
        {
            if (FamilyManager == null)
            {
                throw new InvalidOperationException("The document is not a family document.");
            }
            Family family = targetDocument.Elements.OfType<Family>().FirstOrDefault(element => element.Name == OwnerFamily.Name);
            if (family == null)
            {
                family = targetDocument.Add(new Family(OwnerFamily.Name));
            }
            else if (!familyLoadOptions.OnFamilyFound(false, out _))
            {
                return family;
            }
            foreach (FamilyType type in FamilyManager.Types)
            {
                FamilySymbol symbol = family.Symbols.FirstOrDefault(element => element.Name == type.Name) ?? targetDocument.Add(new FamilySymbol(family, type.Name));
                foreach (FamilyParameter parameter in FamilyManager.Parameters)
                {
                    symbol.AddParameter(parameter.Name);
                }
            }
            return family;
        }

        public bool Close(bool saveModified)
        {
            if (saveModified)
            {
                throw new NotSupportedException("The stand-in does not save documents.");
            }
            Application.Closed(this);
            return true;
        }

        internal T Add<T>(T element) where T : Element
        {
            ElementId id = new ElementId(++lastId);
            element.Attach(this, id);
            elements.Add(id.IntegerValue, element);
            Changed(() => elements.Remove(id.IntegerValue));
            return element;
        }

        internal void CheckModifiable()
        {
            if (undo == null)
            {
                throw new InvalidOperationException("Attempt to modify the model outside of transaction.");
            }
        }

        /// <summary>Remembers how to undo a change while a transaction is open.</summary>
        internal void Changed(Action undoStep)
        {
            undo?.Push(undoStep);
        }

        internal void StartTransaction()
        {
            if (undo != null)
            {
                throw new InvalidOperationException("A transaction is already open in the document.");
            }
            undo = new Stack<Action>();
        }

        internal void EndTransaction(bool commit)
        {
            Stack<Action> steps = undo;
            undo = null;
            while (!commit && steps.Count > 0)
            {
                steps.Pop()();
            }
        }
    }
}
