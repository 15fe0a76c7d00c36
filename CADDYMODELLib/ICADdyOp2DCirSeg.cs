/*
 * The getter and setter of each property share one DispId, so both reach the same host property.
 */
using System;
using System.Runtime.InteropServices;
using CADDYDATATYPESLib;

namespace CADDYMODELLib
{
	/// <summary>
	/// Kreisbogensegment mit Mittelpunkt, Startwinkel und Radius.
	/// </summary>
	[Guid("54D2FC8E-2BE6-11D4-AC8F-00105A4925FC"), ComImport]
	public interface ICADdyOp2DCirSeg
	{
		[DispId(1)]
		CADdy2DPosition PositionCenter
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(2)]
		CADdyAngle AngleStart
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(2)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Radius travels as a plain double, unlike the centre and the angle, which pass as COM
		/// interface pointers.
		/// </summary>
		[DispId(4)]
		double Radius
		{
			[DispId(4)]
			get;
			[DispId(4)]
			[param: In]
			set;
		}
	}
}
