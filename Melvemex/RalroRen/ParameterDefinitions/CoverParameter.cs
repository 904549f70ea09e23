using System;

namespace RalroRen.ParameterDefinitions
{
    /// <summary>
    /// A shared parameter definition of the cover families.
    /// </summary>
    public class CoverParameter
    {
        /// <summary>
        /// The parameter that takes the category formula. Its Guid is not in the code, so it is
        /// left blank: no family parameter has it.
        /// </summary>
        public static readonly CoverParameter CategoryFormula = new CoverParameter();

        public Guid Guid { get; }
    }
}
