using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CADDYFRAMELib
{
	[Guid("54D2F439-2BE6-11D4-AC8F-00105A4925FC"), ComImport]
	public interface ICADdyValueEvent
	{
		/// <summary>
		/// Name and Value come back as BStr, so a missing value arrives as null or empty rather
		/// than failing the call.
		/// </summary>
		[DispId(1)]
		string Name{[MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return:  MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get;}
		[DispId(2)]
		string Value{[MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return:  MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get;}
		/// <summary>
		/// HasValue is an int used as a COM boolean; test it against zero instead of comparing it
		/// to one.
		/// </summary>
		[DispId(5)]
		int HasValue{[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]get;}
	}

	/// <summary>
	/// Only the members this add-in calls are declared, and the dispatch ids keep them bound.
	/// </summary>
	[Guid("00AF06F8-C444-11D4-AD49-00105A4925FC"), ComImport]
	public interface ICADdyUndoRedoManager
	{

		/// <summary>
		/// DispIds 1 to 3 are not declared here; Clear must keep id 4 to reach the host's method.
		/// </summary>
		[DispId(4)]
		void Clear();

		/// <summary>
		/// Closes the undo step: what changed since the last switch is undone as one step.
		/// </summary>
		[DispId(5)]
		void SwitchState();

	}

}
