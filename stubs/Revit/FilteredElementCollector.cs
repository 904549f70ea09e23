// Stand-in for Revit's Autodesk.Revit.DB.FilteredElementCollector (RevitAPI.dll): picks the
// elements of a document by class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        public FilteredElementCollector(Document document)
        {
            elements = document.Elements;
        }

        /// <summary>Keeps the elements of exactly that class.</summary>
        public FilteredElementCollector OfClass(Type type)
        {
            elements = elements.Where(element => element.GetType() == type);
            return this;
        }

        public IList<Element> ToElements()
        {
            return elements.ToList();
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return elements.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
