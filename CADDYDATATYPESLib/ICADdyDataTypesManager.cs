/*
 * Declares a COM factory for the library's value objects: angles, relative angles, 2D and 3D
 * transforms, 2D positions, 2D and 3D vectors, colors, file names and empty 2D boxes. Each method
 * passes its arguments to the implementing object and returns an interface reference. The results
 * work with one another, for example a position from Create2DPosition can be passed to Assign on
 * another position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace CADDYDATATYPESLib
{
    [ComImport]
    [Guid("B101102E-2BF2-11D4-AC8F-00105A4925FC")]
    public interface ICADdyDataTypesManager
    {
        /// <summary>
        /// The returned CADdyAngle is the same type that ICADdy2DPosition.Angle yields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdyAngle CreateAngle([In] double dAngle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdyAngleRel CreateAngleRel([In] double dAngleRel);

        /// <summary>
        /// Unlike the position and vector factories, this takes no arguments, so the transform's
        /// starting state is set by the COM side.
        /// </summary>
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
        /// Each component is a 16-bit short rather than a byte, and this declaration puts no limit
        /// on its range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdyColor CreateColor([In] short sRed, [In] short sGreen, [In] short sBlue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy3DTransform Create3DTransform();

        /// <summary>
        /// Takes Z as a third coordinate, and this interface declares no matching 3D position
        /// factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy3DVector Create3DVector([In] double dX, [In] double dY, [In] double dZ);

        /// <summary>
        /// The parts are drive, directory, name and extension; FullName sets all at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdyFileName CreateFileName([In][MarshalAs(UnmanagedType.BStr)] string sDrive, [In][MarshalAs(UnmanagedType.BStr)] string sDirectory,
                                     [In][MarshalAs(UnmanagedType.BStr)] string sName, [In][MarshalAs(UnmanagedType.BStr)] string sExtension);

        /// <summary>
        /// A box that holds nothing yet, to grow with Union.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy2DBox CreateEmpty2DBox();
    }
}
