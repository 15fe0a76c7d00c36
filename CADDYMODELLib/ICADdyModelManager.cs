using System;
using System.Runtime.InteropServices;

namespace CADDYMODELLib
{
	
	/// <summary>
	/// Mit den Methoden der Schnittstelle ICADdyModelManager werden die Systemkomponenten von CADdy bereitgestellt.
	/// </summary>
	[Guid("D330F3DC-0F91-11D4-AC6E-00105A4925FC"), ComImport]
	public interface ICADdyModelManager
	{
		/// <summary>
		/// The members are not numbered one after another, because DispIds 2, 5, 13, 15, 17 and 19
		/// are not declared; each id must stay as the host defines it.
		/// </summary>
		[DispId(1)]
        CADdyOpModel Model { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(3)]
        CADdy2DFactory Factory2D { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(4)]
        CADdy3DFactory Factory3D { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// CreateOpObjectList returns a CADdyOpObjectList, the kind InitDynamicMode takes, while
		/// CreateObjectList returns a CADdyObjectList; the two are separate types.
		/// </summary>
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
        CADdyOpObjectList CreateOpObjectList();

		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
        CADdyClass FindClassByName([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string sName);

		[DispId(8)]
        CADdyOpLayerManager OpLayerManager { [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }


		[DispId(9)]
        CADdyOpFontManager OpFontManager { [DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }


		[DispId(10)]
        CADdyOpSymbolManager OpSymbolManager { [DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }


		[DispId(11)]
        CADdyUserAttTypeManager UserAttTypeManager { [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }


		[DispId(12)]
        CADDYDATATYPESLib.CADdyResolution GlobalResolution { [DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		

		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
        CADdyObjectList CreateObjectList();

		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
        CADdyClassList CreateClassList();


		/// <summary>
		/// InitDynamicMode takes an operator list and returns the dependency set made for it.
		/// </summary>
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
        CADdyDependencySet InitDynamicMode([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADdyOpObjectList pICADdyOpObjectList);

		/// <summary>
		/// GetObject looks an object up by the string from ICADdyObject.Id.
		/// </summary>
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
        ICADdyObject GetObject([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string sId);


	}

}
