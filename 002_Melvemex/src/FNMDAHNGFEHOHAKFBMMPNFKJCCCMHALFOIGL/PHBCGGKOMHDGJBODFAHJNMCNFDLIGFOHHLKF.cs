using System;

namespace FNMDAHNGFEHOHAKFBMMPNFKJCCCMHALFOIGL
{
    /// <summary>
    /// A shared parameter definition of the cover families.
    /// </summary>
    public class PHBCGGKOMHDGJBODFAHJNMCNFDLIGFOHHLKF
    {
        /// <summary>
        /// The parameter that takes the category formula. Its Guid is not in the code, so it is
        /// left blank: no family parameter has it.
        /// </summary>
        public static readonly PHBCGGKOMHDGJBODFAHJNMCNFDLIGFOHHLKF JFIHKOIBBDFJEGBAIFOHJHPPGHLIPNCDLALL = new PHBCGGKOMHDGJBODFAHJNMCNFDLIGFOHHLKF();

        public Guid Guid { get; }
    }
}
