using System;
using ParameterGroup = Melvemex.Revit.Utils.RevitDefinitions.ParameterGroup;

namespace RalroRen.ParameterDefinitions
{
    /// <summary>
    /// One shared parameter definition: a code, a Guid, text values, numeric settings and the
    /// Revit parameter group it belongs to.
    /// </summary>
    public class Parameter
    {
        public Parameter(string code, Guid guid, string name, string dataType, int dataCategory, string unitType, int visible, int userModifiable, ParameterGroup group)
        {
            Code = code;
            Guid = guid;
            Name = name;
            DataType = dataType;
            DataCategory = dataCategory;
            UnitType = unitType;
            Visible = visible;
            UserModifiable = userModifiable;
            Group = group;
        }

        public string Code { get; }

        public Guid Guid { get; }

        public string Name { get; }

        public string DataType { get; }

        public int DataCategory { get; }

        public string UnitType { get; }

        public int Visible { get; }

        public int UserModifiable { get; }

        public ParameterGroup Group { get; }
    }
}
