using System;
using System.Runtime.InteropServices;

namespace CADDYMODELLib
{
	/// <summary>
	/// Mit den Methoden und Eigenschaften der Schnittstelle ICADdyChild, die CADdy intern
	/// bei der Verwaltung der Plugins benutzt, läßt sich die Struktur einer 
	/// "Plugins-Kette" ermitteln.
	/// </summary>
	[Guid("54D2FC62-2BE6-11D4-AC8F-00105A4925FC"), ComImport]
	public interface ICADdyChild
	{

		/// <summary>
		/// Gibt einen Schnittstellenzeiger auf die Schnittstelle ICADdyParent des Vorgängers eines
		/// Plugins (ICADdyChild) in der "Plugins-Kette" zurück.
		/// </summary>
		[DispId(1)]
		ICADdyParent Parent
		{
			// Parent and Next are read-only; walking Next runs along the plugin chain, and null is
			// taken here as its end.
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Gibt einen Schnittstellenzeiger auf die Schnittstelle ICADdyChild des Nachfolgers
		/// eines Plugins (ICADdyChild) in der "Plugins-Kette" zurück.
		/// </summary>
		[DispId(2)]
		ICADdyChild Next
		{
			// Next has the same interface type as the current link, so the chain can be walked in
			// a loop.
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

	}

}
