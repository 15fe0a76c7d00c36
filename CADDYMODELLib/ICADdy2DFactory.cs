/*
 * Each method is called on the host through its DispId and returns a new 2D element as a COM
 * interface pointer; strings go across as BSTR, and positions and angles go across as interface
 * objects. The elements build on one another. CreateOp2DHatch needs a face such as CreateOp2DFace
 * returns, and CreateOp2DText needs a text style such as CreateOpTextStyleFromTextOptions returns,
 * so those calls come first. CreateOp2DFace takes bManifold as a plain int rather than a
 * marshalled bool.
 */
using System;
using System.Runtime.InteropServices;
using CADDYDATATYPESLib;

namespace CADDYMODELLib
{

	/// <summary>
	/// Mit den Methoden der Schnittstelle ICADdy2DFactory lassen sich zweidimensionale Elemente erzeugen.
	/// Die zurückgegebenen Schnittstellenzeiger und Elemente befinden sich nicht im CADdy-Systemspeicher.
	/// </summary>
	[Guid("54D2FBE9-2BE6-11D4-AC8F-00105A4925FC"), ComImport]
	public interface ICADdy2DFactory
	{

		/// <summary>
		/// Erzeugt den Operator für eine Operatorgruppe.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOp2DGroup CreateOp2DGroup([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string sName);

		/// <summary>
		/// Erzeugt ein Geradensegment.
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOp2DStraSeg CreateOp2DStraSeg([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdy2DPosition pI2DPositionStart, [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdy2DPosition pI2DPositionEnd);


		/// <summary>
		/// Erzeugt einen Punkt.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOp2DPoint CreateOp2DPoint([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdy2DPosition pI2DPosition);

		/// <summary>
		/// Erzeugt eine ebene Fläche.
		/// </summary>
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOp2DFace CreateOp2DFace(int bManifold);

		/// <summary>
		/// Takes a CADdyOp2DFace such as CreateOp2DFace returns, plus a reference position, a
		/// double scale and an angle object, each marked In so it is passed only toward the host.
		/// </summary>
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOp2DHatch CreateOp2DHatch([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdyOp2DFace pICADdyOp2DFace, [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdy2DPosition pI2DPosition, [In] double dScale, [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdyAngle pAngle);

// Create elements
		#region create elements
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOp2DText CreateOp2DText([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdy2DPosition pI2DPosition, [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdyAngle pIAngle, 
									 [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string sTextString, [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdyOpTextStyle pIOpTextStyle);

		#endregion

// TextStyle/displaymode
		#region TextStyle/displaymode
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOpDisplayMode CreateOpDisplayMode();

		/// <summary>
		/// Returns the CADdyOpTextStyle that CreateOp2DText expects as its last argument; the only
		/// input is a name, sent as a BSTR.
		/// </summary>
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CADdyOpTextStyle CreateOpTextStyleFromTextOptions(
			[In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string sName);
		#endregion
	}

}
