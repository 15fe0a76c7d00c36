using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CADDYMODELLib
{

	/// <summary>
	/// Die Methode und die Eigenschaften der Schnittstelle ICADdyObject können
	/// zur allgemeinen Verwaltung der von der Schnittstelle abgeleiteten "konkreten" CADdy-Objekte
	/// benutzt werden.
	/// </summary>
	[Guid("54D2FC20-2BE6-11D4-AC8F-00105A4925FC"), ComImport]
	public interface ICADdyObject
	{
		[DispId(1)]
        CADdyClass ClassInfo { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// After Delete the same reference should not be used again.
		/// </summary>
		[DispId(4)]
		void Delete();

		/// <summary>
		/// The indexer shows in COM as Value, and it carries a VARIANT both ways, so the stored
		/// type depends on the property.
		/// </summary>
		[IndexerName("Value")]
		[DispId(6)]
		object this[[In, MarshalAs(UnmanagedType.BStr)] string sPropertyName]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[return:  MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Id is the string key that ICADdyModelManager.GetObject accepts.
		/// </summary>
		[DispId(7)]
		string Id{[DispId(7)]
				 [return:  MarshalAs(UnmanagedType.BStr)]
				 get;}

		/// <summary>
		/// A copy of the object that belongs to no parent yet.
		/// </summary>
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICADdyObject Copy();
	}
}
