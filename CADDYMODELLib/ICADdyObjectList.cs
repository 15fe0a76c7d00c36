/*
 * COM list of ICADdyObject entries, read through the indexer and Count, grown with Add, and
 * enumerable through foreach.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace CADDYMODELLib
{
	[Guid("54D2FC4D-2BE6-11D4-AC8F-00105A4925FC"), ComImport]
	public interface ICADdyObjectList : System.Collections.IEnumerable
	{

		/// <summary>
		/// DispId 0 makes this indexer the COM default member.
		/// </summary>
		[DispId(0)]
        ICADdyObject this[[In] int lIndex] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1)]

		int Count{[DispId(1)]get;}

		[DispId(2)]
        void Add([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICADdyObject pIObject);

	}
}
