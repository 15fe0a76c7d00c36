/*
 * Declares a COM interface for a 2D point whose X and Y can be read and written one at a time or
 * together. The point can also be shifted by a vector, transformed, cloned, measured against
 * another point as a vector, or converted to a vector. Every member is an InternalCall, so the
 * runtime forwards each call to the COM object that implements the interface Guid, matched by slot
 * order and dispatch id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace CADDYDATATYPESLib
{
    [ComImport]
    [Guid("B456A370-93A0-11D4-98AC-00105A4926DF")]
    public interface ICADdy2DPosition
    {
        /// <summary>
        /// Members must keep their order and dispatch ids, because the runtime binds calls by
        /// vtable slot and id rather than by name.
        /// </summary>
        [DispId(1)]
        double X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// Writes both coordinates in one call instead of two separate property sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetCoord([In] double dX, [In] double dY);

        /// <summary>
        /// Takes over the coordinates of the other position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Assign([In][MarshalAs(UnmanagedType.Interface)] CADdy2DPosition pIPosition);

        /// <summary>
        /// Takes a vector rather than a position and returns void, so the result is not handed back
        /// through the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] CADdy2DVector pIVector);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Minus([In][MarshalAs(UnmanagedType.Interface)] CADdy2DVector pIVector);

        /// <summary>
        /// The argument is a position but the return value is a vector, so this pairs with Add and
        /// Minus, which take vectors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy2DVector Difference([In][MarshalAs(UnmanagedType.Interface)] CADdy2DPosition pIPosition);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Transform([In][MarshalAs(UnmanagedType.Interface)] CADdy2DTransform pITransform);

        /// <summary>
        /// Returns a new interface reference, while Add, Minus and Transform return void.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy2DPosition Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CADdy2DVector ConvertTo2DVector();

        /// <summary>
        /// The polar angle of the position, seen from the origin.
        /// </summary>
        [DispId(17)]
        CADdyAngle Angle
        {
            // No setter is declared, so the angle cannot be assigned through this interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
