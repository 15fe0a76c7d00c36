using System;
using System.Runtime.InteropServices;


namespace CADDYFRAMELib
{
	/// <summary>
	/// Enthält Konstanten für Flags von Pointdefinitions.
	/// </summary>
	public enum tagFLTPOINTDEFFLAG
	{
		/// <summary>
		/// Values are single bits so flags can be combined with bitwise or; zero means no option.
		/// </summary>
		POINTDEF_NONE                 = 0x0000,
		POINTDEF_TANG_STRAIGHT        = 0x0001,
		POINTDEF_NO_ORIGIN_MARK       = 0x0002,
		POINTDEF_PLANE_CONTEXT        = 0x0004,
		POINTDEF_NO_3D2D_PRJ          = 0x0008,
		POINTDEF_NO_TANG_PERP         = 0x0010,
		/// <summary>
		/// FLTPDF_NONE takes points as the host defines them, without options.
		/// </summary>
		FLTPDF_NONE                   = POINTDEF_NONE,
		FLT_POINT_NONE                = POINTDEF_NONE,
		FLT_PDF_DEFAULT               = POINTDEF_NONE
	}

	/// <summary>
	/// Enthält Konstanten für Flags von Selections.
	/// </summary>
	public enum tagFLTSELECTIONFLAG
	{
		/// <summary>
		/// Each selection flag is its own bit and the combined values below are built from these.
		/// </summary>
		FLTSELECTION_IGNORE_GSL          = 0x0001,
		FLTSELECTION_IGNORE_USER_TYPES   = 0x0002,
		FLTSELECTION_NO_HIGHLIGHT        = 0x0004,
		FLTSELECTION_NO_DRAG             = 0x0008,
		FLTSELECTION_NO_COLLECT          = 0x0010,
		FLTSELECTION_NO_GROUPS           = 0x0020,
		FLTSELECTION_ALL_IN_BOX          = 0x0040,
		FLTSELECTION_APPLY_CONSTR_DIM    = 0x0080,			// Apply Flag for CreateOp3DryLine
		FLTSELECTION_ALLOW_SKB_SELECT	 = 0x0100,
		FLTSELECTION_ONLY_GROUPS		 = 0x0200,
		/// <summary>
		/// ONE_PICK sets IGNORE_GSL, NO_DRAG and NO_COLLECT, so 0x0001 | 0x0008 | 0x0010 = 0x0019.
		/// </summary>
		FLTSELECTION_ONE_PICK			 = FLTSELECTION_IGNORE_GSL | FLTSELECTION_NO_DRAG | FLTSELECTION_NO_COLLECT,
		/// <summary>
		/// Adding NO_GROUPS gives 0x0019 | 0x0020 = 0x0039.
		/// </summary>
		FLTSELECTION_ONE_PICK_NG		 = FLTSELECTION_ONE_PICK | FLTSELECTION_NO_GROUPS,
		/// <summary>
		/// No special selection: symbols are picked as a whole.
		/// </summary>
		FLTSELECTIONFLAG_SYMBOL          = 0x0000,
		/// <summary>
		/// The selection is asked of the user.
		/// </summary>
		FLTSF_REQUEST                    = 0x0000,
		/// <summary>
		/// The global selection is kept and handed on; basic selection, and a point pick that
		/// leaves out lines.
		/// </summary>
		FLT_KEEP_GLOBAL                  = 0x0000,
		FLT_KEEP_BASIC                   = 0x0000,
		FLT_SF_POINT_SELECTION_EXCLUDES_LINES = 0x0000,
	}

	/// <summary>
	/// Enthält Konstanten für Flags von Selections.
	/// </summary>
	public enum tagFLTSELECTIONFLAG2
	{
		/// <summary>
		/// These bits form a second flag word and must not be mixed with tagFLTSELECTIONFLAG
		/// values, since both reuse the same bits.
		/// </summary>
		FLTSELECTION2_OPEN_DLG          = 0x0001,
		FLTSELECTION2_ALLOW_CLIP        = 0x0002,
		FLTSELECTION2_FORCE_CLIP        = 0x0004,
		FLTSELECTION2_ALLOW_NORECT		= 0x0008,   // ignore rectangle selection on user types without BB
		FLTSELECTION2_EVAL_CLIP			= 0x0010,	// Use with ALLOW_NORECT to enable clip selection if the typical NoCrossClipFlag is not set
		FLTSELECTION2_NO_FLTPOINT		= 0x0020,
		FLTSELECTIONFLAG2_NORMAL        = 0x0000,
		/// <summary>
		/// The selection stops at the children of the sketchboard: whole symbols are picked.
		/// </summary>
		FLTSF_CHILDSTOP                 = 0x0000,
		FLT_KEEP_NONE                   = 0x0000,
		FLT_SF2_DEFAULT                 = 0x0000
	}

	/// <summary>
	/// Enthält Konstanten für Flags von CreateOp2DFormulaInt.
	/// </summary>
	public enum tagFORMULAERROR
	{
		/// <summary>
		/// Zero means success, so a result is best checked against FORMULA_OK.
		/// </summary>
		FORMULA_OK	        	  = 0x0000,
		FORMULA_SYNTAX_ERROR      = 0x0001,
		FORMULA_MISSING_VALUE     = 0x0002
	}

	/// <summary>
	/// Enthält Konstanten für CASE_FLAGS
	/// </summary>
	public enum tagCMDFLAG
	{
		/// <summary>
		/// CMD_NOBREAK is zero, so it is the default when no break bit is set.
		/// </summary>
		CMD_NOBREAK		= 0x0000,
		CMD_BREAK		= 0x0001,
		CMD_PUSH     	= 0x0002,
		CMD_INACTIVE    = 0x0004,
		CMD_INVISIBLE   = 0x0008,
		/// <summary>
		/// ONLY_2D and ONLY_3D are separate bits and both can be set together.
		/// </summary>
		CMD_ONLY_2D     = 0x0010,
		CMD_ONLY_3D     = 0x0020,
		CMD_MENUE       = 0x0040
	}





//-------------------------------------------------------------------------------
// DISPATCH (In Delegates) EVENTS

		#region _ICADdyCommandEvents_ExecuteEventHandler
	public delegate int _ICADdyCommandEvents_ExecuteEventHandler(
		[In] int pCmd,
		[In] int pData,
		[In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrCommand);
		#endregion

		#region _ICADdyTargetEvents_TargetOpModelChangedEventHandler
	/// <summary>
	/// Called with the new model when the target model changes; opModel is a COM interface.
	/// </summary>
	public delegate void _ICADdyTargetEvents_TargetOpModelChangedEventHandler(
		[In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] CADDYMODELLib.CADdyOpModel opModel);
		#endregion
} // CADDYFRAMELib
