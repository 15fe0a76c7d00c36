using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CADDYLib
{
	/// <summary>
	/// Zentraler Zugangspunkt zu CADdy mit den Managern und dem Home-Verzeichnis.
	/// </summary>
	[Guid("D330F3E0-0F91-11D4-AC6E-00105A4925FC")]
	[ComImport]
	public interface ICADdy
	{
		/// <summary>
		/// The managers come back as plain IDispatch objects and must be cast to the matching
		/// manager interface before use.
		/// </summary>
		[DispId(1)]
		object FrameManager{[DispId(1)]
							[return:  MarshalAs(UnmanagedType.IDispatch)]
							get;}

		[DispId(2)]
		object ModelManager{[DispId(2)]
							[return:  MarshalAs(UnmanagedType.IDispatch)]
							get;}

		[DispId(3)]
		object UIManager{[DispId(3)]
						 [return:  MarshalAs(UnmanagedType.IDispatch)]
						 get;}

		/// <summary>
		/// The indexer shows in COM as a property named Manager, so callers from other languages
		/// use that name and not Item.
		/// </summary>
		[IndexerName("Manager")]
		[DispId(4)]
		object this[[In, MarshalAs(UnmanagedType.BStr)] string name]{[DispId(4)]
						 [return:  MarshalAs(UnmanagedType.IDispatch)]
						 get;}

		/// <summary>
		/// HomeDirectory is a BStr; the shown code gives no rule about a trailing separator.
		/// </summary>
		[DispId(6)]
		string HomeDirectory{[DispId(6)]
							 [return:  MarshalAs(UnmanagedType.BStr)]
							 get;}

		[DispId(7)]
		string ExeDirectory{[DispId(7)]
							[return:  MarshalAs(UnmanagedType.BStr)]
							get;}
	}

	/// <summary>
	/// Das CADdy Object Model 2.0/3.0 unterstützt einen AddIn-Mechanismus. Um sicherzustellen, daß der
	/// gesamte Programmcode in einem AddIn nach dem Laden des AddIns durch CADdy ausgeführt
	/// wird, sollten Sie sämtlichen Programmcode in der Methode Init() Ihres AddIns starten.
	/// </summary>
	[Guid("14F65AE1-4671-11D4-8B1A-00105A49278B")]
	[ComImport]
	public interface ICADdyAddIn
	{
		// Methoden und Eigenschaften, die ein CADdy-AddIn-Objekt enthalten muß.
		[DispId(1)]
		void Init([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CoCADdy theCADdy);

		/// <summary>
		/// Exit is the counterpart to Init, where all add-in code has to start.
		/// </summary>
		[DispId(2)]
		void Exit();
		

		/// <summary>
		/// CLSID, ProgId and Description are read by the host, so they should be stable strings for
		/// each add-in class.
		/// </summary>
		[DispId(3)]
		string CLSID{[DispId(3)]
					 [return:  MarshalAs(UnmanagedType.BStr)]
					 get;}

		[DispId(4)]
		string ProgId{[DispId(4)]
					 [return:  MarshalAs(UnmanagedType.BStr)]
					 get;}

		[DispId(5)]
		string Description{[DispId(5)]
						  [return:  MarshalAs(UnmanagedType.BStr)]
						  get;}
 
	}
}
