/*
 * Exposes the text of a COM error through a read-only Description property; the runtime forwards
 * the getter to the COM object behind the reference.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ADODB
{
    [ComImport]
    [Guid("00000500-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("Description")]
    [TypeIdentifier]
    public interface Error
    {
        /// <summary>
        /// Dispatch id 0 together with DefaultMember makes Description the value late-bound callers
        /// get from the error object itself.
        /// </summary>
        [DispId(0)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
