/*
 * Holds the monitoring state of one Hrdc: identifiers, a position in metres, several delta
 * readings, an SNR value, a status and two flags. Instances are persisted through
 * ISerializableInfo: GetObjectData writes named values and the protected constructor reads them
 * back under the same keys. Clone makes a memberwise copy and then calls the CloneReferenceMembers
 * hook so that derived classes can deep-copy their own reference fields.
 */
using System;
using Ralsanex.Kernos;
using System.Runtime.InteropServices;

namespace Ralsanex.Olm.SignalProcessing.Monitoring {
	[Serializable]
	public class Hrdc : ICloneable, ISerializableInfo {

		/// <summary>
		/// Both identifier fields start as String.Empty, and their setters store String.Empty in
		/// place of null.
		/// </summary>
		private string			id							= String.Empty;
		private string			correspondingSplitterID		= String.Empty;
		private double			relativeToReferencePosition;
		private double			initialDelta;
		private double			lastCompliantDelta;
		private double			currentDelta;
		/// <summary>
		/// Neither GetObjectData nor the deserialization constructor handles this field, so after a
		/// round trip it holds 0.0.
		/// </summary>
		private double			deltaBeforeConflict;
		private double			currentSnr;
		private HrdcStatus		status;
		private bool			serviceActivated;
		/// <summary>
		/// This flag is not persisted either, so a deserialized instance has it set to false.
		/// </summary>
		private bool			possibleEcho;

		public Hrdc() {
		}

		[CLSCompliant(false)]
		protected Hrdc(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			if( info == null ) throw new ArgumentNullException("info");
			id							= info.GetString("id");
			correspondingSplitterID		= info.GetString("correspondingSplitterID");
			relativeToReferencePosition = info.GetDouble("relativeToReferencePosition");
			initialDelta				= info.GetDouble("initialDelta");
			lastCompliantDelta			= info.GetDouble("lastCompliantDelta");
			currentDelta				= info.GetDouble("currentDelta");
			currentSnr					= info.GetDouble("currentSnr");
			// Status is stored as an int. The cast back has no range check, so an unknown number
			// becomes an unnamed HrdcStatus value.
			status						= (HrdcStatus)
			                              info.GetInt32("status");
			serviceActivated			= info.GetBoolean("serviceActivated");
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			if( info == null ) throw new ArgumentNullException("info");
			info.AddValue("id",								id);
			info.AddValue("correspondingSplitterID",		correspondingSplitterID);
			info.AddValue("relativeToReferencePosition",	relativeToReferencePosition);
			info.AddValue("initialDelta",					initialDelta);
			info.AddValue("lastCompliantDelta",				lastCompliantDelta);
			info.AddValue("currentDelta",					currentDelta);
			info.AddValue("currentSnr",						currentSnr);
			info.AddValue("status",							(int) status);
			info.AddValue("serviceActivated",				serviceActivated);
		}

		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual object Clone() {
			// MemberwiseClone copies every field. Strings are immutable and the other fields are
			// value types, so the clone shares nothing that can change.
			Hrdc clone = (Hrdc) this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Does nothing here. Derived classes override it to replace shared references in the
		/// memberwise copy.
		/// </summary>
		protected virtual void CloneReferenceMembers() {
		}

		public string ID {
			get { return id; }
			set {
				// For example, assigning null or "" both leave id as String.Empty.
				if( String.IsNullOrEmpty(value) ) {
					id = String.Empty;
					return;
				}
				id = value;
			}
		}

		public string CorrespondingSplitterID {
			get { return correspondingSplitterID; }
			set {
				if( String.IsNullOrEmpty(value) ) {
					correspondingSplitterID = String.Empty;
					return;
				}
				correspondingSplitterID = value;
			}
		}

		[Unit(Unit.m)]
		public double RelativeToReferencePosition {
			get { return relativeToReferencePosition; }
			set { relativeToReferencePosition = value; }
		}

		[Unit(Unit.m | Unit.Squared)]
		public double InitialDelta {
			get { return initialDelta; }
			set { initialDelta = value; }
		}

		[Unit(Unit.m | Unit.Squared)]
		public double LastCompliantDelta {
			get { return lastCompliantDelta; }
			set { lastCompliantDelta = value; }
		}

		[Unit(Unit.m | Unit.Squared)]
		public double CurrentDelta {
			get { return currentDelta; }
			set { currentDelta = value; }
		}

		[Unit(Unit.m | Unit.Squared)]
		public double DeltaBeforeConflict {
			get { return deltaBeforeConflict; }
			set { deltaBeforeConflict = value; }
		}

		[Unit(Unit.m | Unit.Squared)]
		public double CurrentSnr {
			get { return currentSnr; }
			set { currentSnr = value; }
		}

		public HrdcStatus Status {
			get { return status; }
			set { status = value; }
		}

		public bool ServiceActivated {
			get { return serviceActivated; }
			set { serviceActivated = value; }
		}

		public bool PossibleEcho {
			get { return possibleEcho; }
			set { possibleEcho = value; }
		}
	}
}
