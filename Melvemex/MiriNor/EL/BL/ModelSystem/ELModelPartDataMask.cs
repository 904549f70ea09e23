using System;

namespace Melvemex.MiriNor.EL.BL.ModelSystem
{
    /// <summary>
    /// The parts of an element's data to convert; all bits set means all parts.
    /// </summary>
    [Flags]
    public enum ELModelPartDataMask
    {
    }
}
