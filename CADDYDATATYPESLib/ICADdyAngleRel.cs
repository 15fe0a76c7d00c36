/*
 * Declares a COM interface that holds a relative angle as a read-write double exposed through
 * Grad, with both accessors forwarded to the implementing COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace CADDYDATATYPESLib
{
    [ComImport]
    [Guid("B456A35B-93A0-11D4-98AC-00105A4926DF")]
    public interface ICADdyAngleRel
    {
        [DispId(1)]
        double Grad
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
    }
}
