using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Seda
{
	/// <summary>
	/// Defines the serializable object that contains state data from OTDR applications.
	/// </summary>
	[Serializable]
	[DataContract(Name="OtdrSoftwareContext")]
	public class SoftwareContext : ICloneable
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SoftwareContext()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the version of the analysis software.
		/// </summary>
		[DataMember(IsRequired=false)]
		public string AnalysisVersion
		{
			// DataContract deserialization skips constructors and field initializers, so the field
			// can still be null when a saved context lacks this member. The getter maps null to an
			// empty string.
			get { return (analysisVersion == null) ? String.Empty : analysisVersion; }
			// Null is stored as an empty string, so AnalysisVersion never returns null.
			set { analysisVersion = (value == null) ? String.Empty : value; }
		}
		private string analysisVersion = String.Empty;

		/// <summary>
		/// Gets or sets the version of the instrument firmware.
		/// </summary>
		[DataMember(IsRequired=false)]
		public string InstrumentVersion
		{
			// The field can be null after DataContract deserialization when the member is absent,
			// so null reads back as an empty string.
			get { return (instrumentVersion == null) ? String.Empty : instrumentVersion; }
			// Null is normalized to an empty string, so this property never returns null.
			set { instrumentVersion = (value == null) ? String.Empty : value; }
		}
		private string instrumentVersion = String.Empty;

		/// <summary>
		/// Gets or sets the version of the acquisition firmware.
		/// </summary>
		[DataMember(IsRequired=false)]
		public string AcquisitionVersion
		{
			// The field can be null after DataContract deserialization when the member is absent,
			// so null reads back as an empty string.
			get { return (acquisitionVersion == null) ? String.Empty : acquisitionVersion; }
			// Null is normalized to an empty string, so this property never returns null.
			set { acquisitionVersion = (value == null) ? String.Empty : value; }
		}
		private string acquisitionVersion = String.Empty;

		/// <summary>
		/// Gets or sets the version of the acquisition software.
		/// </summary>
		[DataMember(IsRequired=false)]
		public string AcquisitionSoftwareVersion
		{
			// The field can be null after DataContract deserialization when the member is absent,
			// so null reads back as an empty string.
			get { return (acquisitionSoftwareVersion == null) ? String.Empty : acquisitionSoftwareVersion; }
			// Null is normalized to an empty string, so this property never returns null.
			set { acquisitionSoftwareVersion = (value == null) ? String.Empty : value; }
		}
		private string acquisitionSoftwareVersion = String.Empty;

		/// <summary>
		/// Gets or sets the position of sub-cursor A.
		/// </summary>
		[Unit(Unit.m)]
		[DataMember(IsRequired=false)]
		public double SubCursorA
		{
			get { return subCursorA; }
			set { subCursorA = value; }
		}
		private double subCursorA;

		/// <summary>
		/// Gets or sets the position of cursor A.
		/// </summary>
        [Unit(Unit.m)]
		[DataMember(IsRequired=false)]
		public double CursorA
		{
			get { return cursorA; }
			set { cursorA = value; }
		}
		private double cursorA;

		/// <summary>
		/// Gets or sets the position of cursor B.
		/// </summary>
        [Unit(Unit.m)]
		[DataMember(IsRequired=false)]
		public double CursorB
		{
			get { return cursorB; }
			set { cursorB = value; }
		}
		private double cursorB;

		/// <summary>
		/// Gets or sets the position of sub-cursor B.
		/// </summary>
        [Unit(Unit.m)]
		[DataMember(IsRequired=false)]
		public double SubCursorB
		{
			get { return subCursorB; }
			set { subCursorB = value; }
		}
		private double subCursorB;

		/// <summary>
		/// Gets or sets the horizontal zoom factor.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double HorizontalZoomFactor
		{
			get { return horizontalZoomFactor; }
			set { horizontalZoomFactor = value; }
		}
		private double horizontalZoomFactor;

		/// <summary>
		/// Gets or sets the vertical zoom factor.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double VerticalZoomFactor
		{
			get { return verticalZoomFactor; }
			set { verticalZoomFactor = value; }
		}
		private double verticalZoomFactor;

		/// <summary>
		/// Gets or sets the horizontal zoom offset.
		/// </summary>
        [Unit(Unit.m)]
		[DataMember(IsRequired=false)]
		public double HorizontalOffset
		{
			get { return horizontalOffset; }
			set { horizontalOffset = value; }
		}
		private double horizontalOffset;

		/// <summary>
		/// Gets or sets the vertical zoom offset.
		/// </summary>
        [Unit(Unit.m)]
		[DataMember(IsRequired=false)]
		public double VerticalOffset
		{
			get { return verticalOffset; }
			set { verticalOffset = value; }
		}
		private double verticalOffset;

		/// <summary>
		/// Gets or sets the zoom on event index.
		/// </summary>
		[DataMember(IsRequired=false)]
		public int ZoomOnEvent
		{
			get { return zoomOnEvent; }
			set { zoomOnEvent = value; }
		}
		private int zoomOnEvent;

		/// <summary>
		/// Gets or sets the event table selected item index.
		/// </summary>
		[DataMember(IsRequired=false)]
		public int EventTableSelectedItemIndex
		{
			get { return eventTableSelectedItemIndex; }
			// Negative indices are clamped to 0, so -1 selects the first row rather than no row.
			set { eventTableSelectedItemIndex = value < 0 ? 0 : value; }
		}
		private int eventTableSelectedItemIndex;

		/// <summary>
		/// Gets or sets the manual zoom Xmin.
		/// </summary>
		[Unit(Unit.ms)]
		[DataMember(IsRequired=false)]
		public double ManualZoomXMin
		{
			get { return manualZoomXMin; }
			set { manualZoomXMin = value; }
		}
		/// <summary>
		/// NaN marks a manual zoom bound that has not been set. Field initializers do not run under
		/// DataContract deserialization, so a bound missing from saved data reads back as 0, not
		/// NaN.
		/// </summary>
		private double manualZoomXMin = double.NaN;

		/// <summary>
		/// Gets or sets the manual zoom Xmax.
		/// </summary>
		[Unit(Unit.ms)]
		[DataMember(IsRequired=false)]
		public double ManualZoomXMax
		{
			get { return manualZoomXMax; }
			set { manualZoomXMax = value; }
		}
		private double manualZoomXMax = double.NaN;

		/// <summary>
		/// Gets or sets the manual zoom Ymin.
		/// </summary>
		[Unit(Unit.dBm)]
		[DataMember(IsRequired=false)]
		public double ManualZoomYMin
		{
			get { return manualZoomYMin; }
			set { manualZoomYMin = value; }
		}
		private double manualZoomYMin = double.NaN;

		/// <summary>
		/// Gets or sets the manual zoom Ymax.
		/// </summary>
		[Unit(Unit.dBm)]
		[DataMember(IsRequired=false)]
		public double ManualZoomYMax
		{
			get { return manualZoomYMax; }
			set { manualZoomYMax = value; }
		}
		private double manualZoomYMax = double.NaN;

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// All members here are strings or value types, so the memberwise copy is already
			// complete. The hook lets subclasses deep-copy any reference members they add.
			SoftwareContext copy = (SoftwareContext) MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		/// <summary>
		/// Method provided to subclasses for deep copying of reference members. The MemberwiseClone
		/// method is called prior to this call so that value members are already copied. This
		/// method provides a generic implementation to achieve deep-copying of reference members;
		/// however, subclasses may wish to provide their own implementation to cut down on
		/// copying overhead by limiting referenced objects that are deep-copied to those that are
		/// mutable and specifically required to be copied.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion
	}
}
