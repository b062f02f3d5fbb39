/*
 * Holds the stored calibration for one detector channel: its detector type, electrical and optical
 * calibration objects, physical index, displayable power range and three lists of limits and
 * resolutions. The ISerializationInfo constructor and GetObjectData read and write the same nine
 * named entries in the same order. The SerializationInfo overloads only wrap the info and forward
 * to them. Clone copies the object and then replaces the two calibration objects with their own
 * clones.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	[Serializable()]
	public class Channel: ICloneable, ISerializableInfo, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class Channel.
		/// </summary>
		public Channel()
		{
			// The public constructor starts the lists empty, and the setters below keep them
			// non-null afterwards.
			dbmLimitList = new double[0];
			dbmResolutionList = new double[0];
			powerResolutionList = new double[0];
		}

		/// <summary>
		/// Constructor for the class Channel which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected Channel(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// Reading stops at the first missing entry, and later fields keep their initial
			// values. The display limits then stay NaN, and any unread list stays null because
			// this constructor does not create the empty arrays.
			try
			{
				// The detector type is stored as its integer value, so renumbering the enum
				// changes how saved data is read back.
				detectorType = (DetectorType)info.GetInt32("detectorType");
				electricalCalibration = (ElectricalCalibration)info.GetValue("electricalCalibration", typeof(ElectricalCalibration));
				opticalCalibration = (OpticalCalibration)info.GetValue("opticalCalibration", typeof(OpticalCalibration));
				physicalIndex = info.GetInt32("physicalIndex");
				minimumPowerDisplay = info.GetDouble("minimumPowerDisplay");
				maximumPowerDisplay = info.GetDouble("maximumPowerDisplay");
				dbmLimitList = (double[])info.GetValue("dbmLimitList", typeof(double[]));
				dbmResolutionList = (double[])info.GetValue("dbmResolutionList", typeof(double[]));
				powerResolutionList = (double[])info.GetValue("powerResolutionList", typeof(double[]));
			}
			catch(System.Runtime.Serialization.SerializationException)
			{}
		}

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// Written as int to match the GetInt32 read in the serialization constructor.
			info.AddValue("detectorType", (int)detectorType);
			info.AddValue("electricalCalibration", electricalCalibration);
			info.AddValue("opticalCalibration", opticalCalibration);
			info.AddValue("physicalIndex", physicalIndex);
			info.AddValue("minimumPowerDisplay", minimumPowerDisplay);
			info.AddValue("maximumPowerDisplay", maximumPowerDisplay);
			info.AddValue("dbmLimitList", dbmLimitList);
			info.AddValue("dbmResolutionList", dbmResolutionList);
			info.AddValue("powerResolutionList", powerResolutionList);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone shares every reference, so the calibration objects are replaced
			// next. The three arrays are not replaced and stay shared between the original and the
			// clone.
			Channel clone = (Channel)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Clones all reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Each calibration object is cloned only when it is set, so a null stays null in the
			// clone.
			ICloneable member = electricalCalibration;
			if(member != null) electricalCalibration = (ElectricalCalibration)member.Clone();
			member = opticalCalibration;
			if(member != null) opticalCalibration = (OpticalCalibration)member.Clone();
		}
		#endregion

		#region Properties
		#region DetectorType
		private DetectorType detectorType;

		public DetectorType DetectorType
		{
			get
			{
				return detectorType;
			}
			set
			{
				detectorType = value;
			}
		}
		#endregion

		#region ElectricalCalibration
		private ElectricalCalibration electricalCalibration;

		public ElectricalCalibration ElectricalCalibration
		{
			get
			{
				return electricalCalibration;
			}
			set
			{
				electricalCalibration = value;
			}
		}
		#endregion

		#region OpticalCalibration
		private OpticalCalibration opticalCalibration;

		public OpticalCalibration OpticalCalibration
		{
			get
			{
				return opticalCalibration;
			}
			set
			{
				opticalCalibration = value;
			}
		}
		#endregion

		#region PhysicalIndex
		private int physicalIndex;

		public int PhysicalIndex
		{
			get
			{
				return physicalIndex;
			}
			set
			{
				physicalIndex = value;
			}
		}
		#endregion

		#region MinimumPowerDisplay
		/// <summary>
		/// NaN marks a limit that was never set; this initializer also applies on deserialization
		/// when the entry is absent.
		/// </summary>
		private double minimumPowerDisplay = double.NaN;

		[Unit(Unit.A)]
		public double MinimumPowerDisplay
		{
			get
			{
				return minimumPowerDisplay;
			}
			set
			{
				minimumPowerDisplay = value;
			}
		}
		#endregion

		#region MaximumPowerDisplay
		private double maximumPowerDisplay = double.NaN;

		[Unit(Unit.A)]
		public double MaximumPowerDisplay
		{
			get
			{
				return maximumPowerDisplay;
			}
			set
			{
				maximumPowerDisplay = value;
			}
		}
		#endregion

		#region DbmLimitList
		private double[] dbmLimitList;

		/// <summary>
		/// Tagged as a ratio, unlike the power lists, which are tagged as current.
		/// </summary>
		[Unit(Unit.Ratio)]
		public double[] DbmLimitList
		{
			get
			{
				return dbmLimitList;
			}
			set
			{
				// A null list is rejected with NullReferenceException. The getter hands out the
				// array itself, so any change to its elements is seen by every holder.
				if(value == null) throw new NullReferenceException();
				dbmLimitList = value;
			}
		}
		#endregion

		#region DbmResolutionList
		private double[] dbmResolutionList;

		public double[] DbmResolutionList
		{
			get
			{
				return dbmResolutionList;
			}
			set
			{
				if(value == null) throw new NullReferenceException();
				dbmResolutionList = value;
			}
		}
		#endregion

		#region PowerResolutionList
		private double[] powerResolutionList;

		[Unit(Unit.A)]
		public double[] PowerResolutionList
		{
			get
			{
				return powerResolutionList;
			}
			set
			{
				if(value == null) throw new NullReferenceException();
				powerResolutionList = value;
			}
		}
		#endregion
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class Channel which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected Channel(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Entry point for the runtime formatter; every entry comes from the ISerializationInfo
			// overload through the wrapper.
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
