using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace CADDYDATATYPESLib
{
    /// <summary>
    /// Factory for the CAD data types; dispatch ids skip 6 to 13, so calls bind by id, not by
    /// order.
    /// </summary>
    [ComImport]
    [Guid("B101102E-2BF2-11D4-AC8F-00105A4925FC")]
    public interface ICADdyDataTypesManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdyAngle CreateAngle([In] double dAngle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdyAngleRel CreateAngleRel([In] double dAngleRel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy2DTransform Create2DTransform();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy2DPosition Create2DPosition([In] double dX, [In] double dY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy2DVector Create2DVector([In] double dX, [In] double dY);

        /// <summary>
        /// Colour parts are passed as COM short values, one per channel, in red, green, blue order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdyColor CreateColor([In] short sRed, [In] short sGreen, [In] short sBlue);
    }
}
