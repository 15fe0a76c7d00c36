/*
 * Keeps process-wide static references to the CADdy host's managers and factories, filled by
 * InitGlobals and cleared by DisposeGlobals, plus helpers built on them. InitGlobals must run
 * before anything else here: CADdyMainWindow reads UIManager, UtilsAcis uses AcisManager and
 * AcisHelper, and UtilsAttributes reaches the model's user attribute types through ModelManager.
 * IdGenerator hands out increasing ids, UtilsAcis turns a 2D face into a swept solid, and
 * UtilsAttributes reads, writes and removes named string attributes on model objects.
 */
using CADDYACISLib;
using CADDYDATATYPESLib;
using CADDYDIMENSIONLib;
using CADDYFRAMELib;
using CADDYLib;
using CADDYMODELLib;
using CADDYPARTSLib;
using CADDYUILib;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace CADdyAddIn
{
	internal class CADdy
	{
		internal static CultureInfo CultureInfoENUS
		{
			get
			{
				return CADdy._theCultureInfoENUS;
			}
		}

		internal static double MinDist
		{
			get
			{
				return CADdy._theMinDist;
			}
		}

		internal static double MinAngle
		{
			get
			{
				return CADdy._theMinAngle;
			}
		}

		/// <summary>
		/// Order matters: ModelManager must be set before the factories and resolution values are
		/// read from it, and FrameManager before the target, undo/redo and refresh managers. The
		/// data types, part, dimension and ACIS managers are fetched by string key through the
		/// host's indexer.
		/// </summary>
		internal static void InitGlobals(ICADdy theCADdy)
		{
			CADdy.TheCADdy = theCADdy;
			CADdy.DataTypesManager = (ICADdyDataTypesManager)CADdy.TheCADdy["CADdyDataTypes.CADdyDataTypesManager"];
			CADdy.ModelManager = (ICADdyModelManager)CADdy.TheCADdy.ModelManager;
			CADdy.Factory2D = CADdy.ModelManager.Factory2D;
			CADdy.Factory3D = CADdy.ModelManager.Factory3D;
			CADdy.FrameManager = (ICADdyFrameManager)CADdy.TheCADdy.FrameManager;
			CADdy.TargetManager = CADdy.FrameManager.TargetManager;
			CADdy.UndoRedoManager = CADdy.FrameManager.UndoRedoManager;
			CADdy.GraficRefreshManager = CADdy.FrameManager.GraficRefreshManager;
			CADdy.PartsManager = (ICADdyPartManager)CADdy.TheCADdy["CADdy.CADdyPartManager"];
			CADdy.DimensionManager = (ICADdyDimensionManager)CADdy.TheCADdy["CADdy.CADdyDimensionManager"];
			CADdy.UIManager = (ICADdyUIManager)CADdy.TheCADdy.UIManager;
			CADdy.AcisManager = (ICADdyAcisManager)CADdy.TheCADdy["CADdy.CADdyAcisManager"];
			CADdy.AcisHelper = (ICADdyAcisHelper)CADdy.TheCADdy["CADdy.CADdyAcisHelper"];
			// Read once here; DisposeGlobals does not reset MinDist and MinAngle, so they keep
			// their last values after shutdown.
			CADdy._theMinDist = ((ICADdyResolution)CADdy.ModelManager.GlobalResolution).ResolutionDistance;
			CADdy._theMinAngle = ((ICADdyResolution)CADdy.ModelManager.GlobalResolution).ResolutionAngle;
		}

		/// <summary>
		/// Only the manager references are cleared; after this, any member that dereferences one of
		/// them throws NullReferenceException until InitGlobals runs again.
		/// </summary>
		internal static void DisposeGlobals()
		{
			CADdy.TheCADdy = null;
			CADdy.DataTypesManager = null;
			CADdy.ModelManager = null;
			CADdy.Factory2D = null;
			CADdy.Factory3D = null;
			CADdy.FrameManager = null;
			CADdy.TargetManager = null;
			CADdy.UndoRedoManager = null;
			CADdy.GraficRefreshManager = null;
			CADdy.PartsManager = null;
			CADdy.DimensionManager = null;
			CADdy.UIManager = null;
			CADdy.AcisManager = null;
			CADdy.AcisHelper = null;
		}

		internal static ICADdy TheCADdy = null;

		internal static ICADdyDataTypesManager DataTypesManager = null;

		internal static ICADdyModelManager ModelManager = null;

		internal static ICADdy2DFactory Factory2D = null;

		internal static ICADdy3DFactory Factory3D = null;

		internal static ICADdyFrameManager FrameManager = null;

		internal static ICADdyTargetManager TargetManager = null;

		internal static ICADdyUndoRedoManager UndoRedoManager = null;

		internal static ICADdyPartManager PartsManager = null;

		internal static ICADdyDimensionManager DimensionManager = null;

		internal static ICADdyUIManager UIManager = null;

		internal static ICADdyGraficRefreshManager GraficRefreshManager = null;

		internal static ICADdyAcisManager AcisManager = null;

		internal static ICADdyAcisHelper AcisHelper = null;

		/// <summary>
		/// Debug switch of the add-ins: when set, an add-in shows a console for its output.
		/// </summary>
		internal static bool _eDebug = false;

		/// <summary>
		/// Created once when the type is first used and shared by every caller of CultureInfoENUS.
		/// </summary>
		private static CultureInfo _theCultureInfoENUS = CultureInfo.CreateSpecificCulture("en-US");

		private static double _theMinDist;

		private static double _theMinAngle;
	}

	/// <summary>
	/// Exposes the host's main window handle as an IWin32Window, so it can be passed where WinForms
	/// expects an owner window.
	/// </summary>
	internal class CADdyMainWindow : IWin32Window
	{
		public CADdyMainWindow()
		{
			// The handle is captured at construction, so InitGlobals must already have run.
			long handle = CADdy.UIManager.MainWindowHandle;
			this.pHWndMain = (IntPtr)handle;
		}

		public IntPtr Handle
		{
			get
			{
				return this.pHWndMain;
			}
		}

		private IntPtr pHWndMain;
	}

	internal class IdGenerator
	{
		/// <summary>
		/// Increments the last id, then raises it to the current Stopwatch timestamp if that is
		/// larger, so ids strictly increase within the process. Example: last id 100 and timestamp
		/// 5000 give 5000; an immediate second call with the timestamp still 5000 gives 5001.
		/// </summary>
		internal static long Next
		{
			get
			{
				IdGenerator._lastId += 1L;
				IdGenerator._lastId = Math.Max(IdGenerator._lastId, Stopwatch.GetTimestamp());
				return IdGenerator._lastId;
			}
		}

		private static long _lastId;
	}

	internal class UtilsAcis
	{
		/// <summary>
		/// Converts the 2D face to an ACIS face and sweeps it by height. Returns null if the
		/// conversion gives null or if any step throws; in the latter case the exception message is
		/// shown first.
		/// </summary>
		internal static ICADdyAcisEntity CreateSweepBody(CADdyOp2DFace opface, double height)
		{
			ICADdyAcisEntity result = null;
			try
			{
				CADdyAcisSweepOptions sweepOptions = CADdy.AcisManager.CreateSweepOptions();
				((ICADdyAcisSweepOptions)sweepOptions).DraftHole = (tagACISSWEEPDRAFTHOLE)1;
				CADdyAcisEntity faceEntity = (CADdyAcisEntity)CADdy.AcisHelper.Op2DFaceToFace(opface);
				if (faceEntity != null)
				{
					result = CADdy.AcisManager.CreateSweepDistance(faceEntity, height, sweepOptions);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return result;
		}
	}

	internal class UtilsAttributes
	{
		/// <summary>
		/// Returns the existing string attribute type with this name, creating it only when none
		/// exists, so repeated calls do not create duplicate types.
		/// </summary>
		internal static CADdyUserAttTypeString CreateOrFindAttTypeString(string name)
		{
			CADdyUserAttTypeString attType = ((ICADdyUserAttTypeManager)CADdy.ModelManager.UserAttTypeManager).FindUserAttTypeString(name);
			if (attType == null)
			{
				attType = ((ICADdyUserAttTypeManager)CADdy.ModelManager.UserAttTypeManager).CreateUserAttTypeString(name, 1, 0, 0, 0, 0, 0, (tagATTSTRGTYPE)0, 1);
			}
			return attType;
		}

		/// <summary>
		/// Always adds a new instance without checking for an existing one; SetAttribute checks
		/// first.
		/// </summary>
		private static void CreateAttribute(ICADdyOpObject opObj, string name, string value)
		{
			ICADdyUserAttributes userAttributes = (ICADdyUserAttributes)opObj;
			CADdyOpUserAttInstString attInst;
			CADdyUserAttTypeString attType = UtilsAttributes.CreateOrFindAttTypeString(name);
			userAttributes.AddUserAttString(attType, value, out attInst);
		}

		/// <summary>
		/// Updates the first instance whose type name matches, otherwise adds a new one.
		/// </summary>
		internal static void SetAttribute(ICADdyOpObject opObj, string name, string value)
		{
			ICADdyOpUserAttInst attInst = UtilsAttributes.FindAttribute(opObj, name);
			if (attInst != null)
			{
				attInst.ValueAsString = value;
			}
			else
			{
				UtilsAttributes.CreateAttribute(opObj, name, value);
			}
		}

		/// <summary>
		/// Scans the instances from index 1 and stops at the first null entry, returning the value
		/// of the first match. Names are compared with string.Equals, which is ordinal and
		/// case-sensitive.
		/// </summary>
		internal static string GetAttribute(ICADdyOpObject opObj, string name, string defaultValue)
		{
			int index = 1;
			ICADdyOpUserAttInstances opUserAttInstances = ((ICADdyUserAttributes)opObj).OpUserAttInstances;
			ICADdyOpUserAttInst attInst = opUserAttInstances[index];
			while (attInst != null)
			{
				if (attInst.UserAttType.Name.Equals(name))
				{
					return attInst.ValueAsString;
				}
				index++;
				attInst = opUserAttInstances[index];
			}
			return defaultValue;
		}

		/// <summary>
		/// Removes only the first matching instance; does nothing when the name is absent.
		/// </summary>
		internal static void RemoveAttribute(ICADdyOpObject opObj, string name)
		{
			ICADdyUserAttributes userAttributes = (ICADdyUserAttributes)opObj;
			ICADdyOpUserAttInst attInst = UtilsAttributes.FindAttribute(opObj, name);
			if (attInst != null)
			{
				userAttributes.RemoveUserAttribute(attInst);
			}
		}

		/// <summary>
		/// Uses the same 1-based scan as GetAttribute, but returns the instance itself, or null
		/// when no name matches.
		/// </summary>
		private static ICADdyOpUserAttInst FindAttribute(ICADdyOpObject opObj, string name)
		{
			int index = 1;
			ICADdyOpUserAttInstances opUserAttInstances = ((ICADdyUserAttributes)opObj).OpUserAttInstances;
			ICADdyOpUserAttInst attInst = opUserAttInstances[index];
			while (attInst != null)
			{
				if (attInst.UserAttType.Name.Equals(name))
				{
					return attInst;
				}
				index++;
				attInst = opUserAttInstances[index];
			}
			return null;
		}
	}
}
