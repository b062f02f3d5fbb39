/*
 * Shared types for signal processing: enums for fiber continuity, field and normalization, and
 * structs for circle, pixel and per-fiber data. It also holds callbacks for registering and
 * merging defects, and image registration offsets.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing
{
	public enum Continuity
	{
		UnknownContinuity = 0,
		ContinuityConfirmed,
		NoContinuity
	};

	public enum Field
	{
		Undefined = -1,
		Left,
		Right,
		Middle
	};

	public enum Normalization
	{
		DoNotNormalize = 0,
		Normalize
	};
	public struct CircleParameters
	{
		public Point center;
		public double diameter;
	}
	/// <summary>
	/// The field order blue, green, red, alpha gives a BGRA byte order.
	/// </summary>
	public struct PixelData
	{
		public byte blue;
		public byte green;
		public byte red;
		public byte alpha;
	};

	/// <summary>
	/// Explicit offsets fix the byte layout: two bytes, two ushorts, padding at 6, and the Field
	/// enum at 8. Two doubles follow at 16 and 24, then Continuity at 32 and an int at 36, ending
	/// at byte 40.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	[Serializable]
	public struct FiberInfo
	{
		[FieldOffset(0)]
		public byte fiberNumber;

		[FieldOffset(1)]
		public byte lineNumber;

		[FieldOffset(2)]
		public ushort X;
		[FieldOffset(4)]
		public ushort Y;
		[FieldOffset(6)]
		public short dummyAlignment;
		[FieldOffset(8)]
		public Field field;
		[FieldOffset(16)]
		public double a;
		[FieldOffset(24)]
		public double b;
		[FieldOffset(32)]
		public Continuity continuity;
		[FieldOffset(36)]
		public int farConnectorFiberNumber;
	}


	public interface IDefectFiller
	{
		void RegisterDefect(Defect defectToRegister);
	}

	public interface IDefectMerger
	{
		void AddNewDefect(Defect defect, int zoneIndex, int criterionIndex, int imperfectionIndex);
	}

	public enum ImageRegistrationError
	{
		NoError = 0,
		UnableToRegister = -1
	};
	public struct ImageRegistrationInfo
	{
		public Int16 leftMiddleDeltaX;
		public Int16 leftMiddleDeltaY;
		public Int16 middleRightDeltaX;
		public Int16 middleRightDeltaY;
	};

	internal enum ReducedSensitivityEnum
	{
		REDUCESENSITIVITY_WHITEDEFECT = 21,
		REDUCESENSITIVITY_DARKDEFECT = 20,

		REDUCESENSITIVITY_WHITESCRATCH = 30,
		REDUCESENSITIVITY_DARKSCRATCH = 31
	};
}
