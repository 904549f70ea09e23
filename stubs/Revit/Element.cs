// Stand-in for Revit's element classes in Autodesk.Revit.DB (RevitAPI.dll): ElementId, Element
// with its parameters, ElementType, Family, FamilySymbol, FamilyInstance, Material, Parameter
// and Color.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        internal static readonly ElementId InvalidElementId = new ElementId(-1);

        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }

        public override bool Equals(object obj)
        {
            return obj is ElementId other && other.IntegerValue == IntegerValue;
        }

        public override int GetHashCode()
        {
            return IntegerValue;
        }
    }

    public class Element
    {
        private readonly Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();

        internal Element(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public ElementId Id { get; private set; }

        public Document Document { get; private set; }

        internal IEnumerable<Parameter> Parameters => parameters.Values;

        /// <summary>The parameter of that name, or null.</summary>
        public Parameter LookupParameter(string name)
        {
            return parameters.TryGetValue(name, out Parameter parameter) ? parameter : null;
        }

        internal Parameter AddParameter(string name)
        {
            if (!parameters.TryGetValue(name, out Parameter parameter))
            {
                parameters.Add(name, parameter = new Parameter(this, name));
            }
            return parameter;
        }

        internal void Attach(Document document, ElementId id)
        {
            Document = document;
            Id = id;
        }
    }

    public class ElementType : Element
    {
        internal ElementType(string name) : base(name)
        {
        }

        /// <summary>Copies this type, with its parameter values, under a new name.</summary>
        public virtual ElementType Duplicate(string name)
        {
            Document.CheckModifiable();
            ElementType copy = Document.Add(Copy(name));
            foreach (Parameter parameter in Parameters)
            {
                copy.AddParameter(parameter.Name).Value = parameter.Value;
            }
            return copy;
        }

        internal virtual ElementType Copy(string name)
        {
            return new ElementType(name);
        }
    }

    public class Family : Element
    {
        internal Family(string name) : base(name)
        {
        }

        internal IEnumerable<FamilySymbol> Symbols => Document.Elements.OfType<FamilySymbol>().Where(symbol => symbol.Family == this);

        public ISet<ElementId> GetFamilySymbolIds()
        {
            return new HashSet<ElementId>(Symbols.Select(symbol => symbol.Id));
        }
    }

    public class FamilySymbol : ElementType
    {
        internal FamilySymbol(Family family, string name) : base(name)
        {
            Family = family;
        }

        internal Family Family { get; }

        internal override ElementType Copy(string name)
        {
            return new FamilySymbol(Family, name);
        }
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(FamilySymbol symbol) : base(symbol.Name)
        {
            Symbol = symbol;
        }

        public FamilySymbol Symbol { get; }
    }

    public class Material : Element
    {
        private Material(string name) : base(name)
        {
        }

        public static ElementId Create(Document document, string name)
        {
            document.CheckModifiable();
            return document.Add(new Material(name)).Id;
        }
    }

    /// <summary>A parameter value of an element; setting it needs an open transaction.</summary>
    public class Parameter
    {
        private readonly Element element;

        internal Parameter(Element element, string name)
        {
            this.element = element;
            Name = name;
        }

        internal string Name { get; }

        internal object Value { get; set; }

        public bool Set(string value) => Store(value);

        public bool Set(double value) => Store(value);

        public bool Set(int value) => Store(value);

        public bool Set(ElementId value) => Store(value);

        public string AsString() => Value as string;

        public double AsDouble() => Value is double number ? number : 0.0;

        public int AsInteger() => Value is int number ? number : 0;

        public ElementId AsElementId() => Value as ElementId ?? ElementId.InvalidElementId;

        private bool Store(object value)
        {
            element.Document.CheckModifiable();
            object old = Value;
            element.Document.Changed(() => Value = old);
            Value = value;
            return true;
        }
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; }

        public byte Green { get; }

        public byte Blue { get; }
    }
}
