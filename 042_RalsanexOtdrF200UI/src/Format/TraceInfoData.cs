/*
 * Holds one CellData for each trace-info field: losses, dates and times, pulse, span values,
 * acquisition settings and detection thresholds. Any of these cells may be null. BuildTraceInfo
 * fills the cells. Serialization writes each cell under its own key, and Clone makes a deep copy
 * by cloning each non-null cell.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;


namespace Ralsanex.Otdr.F200.UI.Format
{
	/// <summary>
	/// Each field is a plain CellData property. Adding a field means updating the deserializing
	/// constructor, GetObjectData and CloneReferenceMembers together.
	/// </summary>
	public class TraceInfoData : ISerializableInfo, ICloneable
	{
		
		public TraceInfoData(){}

		[CLSCompliant(false)]
		protected TraceInfoData(ISerializationInfo info, StreamingContext context)
		{
			// A null info is rejected before any read.
			if ( info == null)
				throw new ArgumentNullException("info");

			// Cells are read one after another. If a read throws SerializationException, that cell
			// and every cell read after it stay null, while those read before it keep their
			// values.
			try
			{
				this.averageLoss = (CellData) info.GetValue("averageLoss",typeof(CellData));
				this.averageSpliceLoss = (CellData) info.GetValue("averageSpliceLoss",typeof(CellData));
				this.dateTime = (CellData) info.GetValue("dateTime",typeof(CellData));
				this.date = (CellData) info.GetValue("date",typeof(CellData));
				this.maxSpliceLoss = (CellData) info.GetValue("maxSpliceLoss",typeof(CellData));
				this.pulse = (CellData) info.GetValue("pulse",typeof(CellData));
				this.spanLength = (CellData) info.GetValue("spanLength",typeof(CellData));
				this.spanLoss =  (CellData) info.GetValue("spanLoss",typeof(CellData));
				this.time = (CellData) info.GetValue("time",typeof(CellData));
				this.range = (CellData) info.GetValue("range",typeof(CellData));
				this.duration = (CellData) info.GetValue("duration",typeof(CellData));
				this.spanOrl =  (CellData) info.GetValue("spanOrl",typeof(CellData));
				this.highResolution = (CellData) info.GetValue("highResolution",typeof(CellData));
				this.ior = (CellData) info.GetValue("ior",typeof(CellData));
				this.rbs = (CellData) info.GetValue("rbs",typeof(CellData));
				this.helixFactor = (CellData) info.GetValue("helixFactor",typeof(CellData));
				this.spliceLossThreshold = (CellData) info.GetValue("spliceLossThreshold",typeof(CellData));
				this.reflectanceThreshold = (CellData) info.GetValue("reflectanceThreshold",typeof(CellData));
				this.endOfFiberThreshold = (CellData) info.GetValue("endOfFiberThreshold",typeof(CellData));
				this.gmtTime = (CellData) info.GetValue("gmtTime",typeof(CellData));
			}
			catch (SerializationException) { }
		}

		[CLSCompliant(false)]
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Null cells are written too, under their keys.
			info.AddValue("averageLoss",this.averageLoss);
			info.AddValue("averageSpliceLoss",this.averageSpliceLoss);
			info.AddValue("date",this.date);
			info.AddValue("dateTime",this.dateTime);
			info.AddValue("maxSpliceLoss",this.maxSpliceLoss);
			info.AddValue("pulse",this.pulse);
			info.AddValue("spanLength",this.spanLength);
			info.AddValue("spanLoss",this.spanLoss);
			info.AddValue("time",this.time);
			info.AddValue("range",this.range);
			info.AddValue("duration",this.duration);
			info.AddValue("spanOrl",this.spanOrl);
			info.AddValue("highResolution",this.highResolution);
			info.AddValue("ior",this.ior);
			info.AddValue("rbs",this.rbs);
			info.AddValue("helixFactor",this.helixFactor);
			info.AddValue("spliceLossThreshold",this.spliceLossThreshold);
			info.AddValue("reflectanceThreshold",this.reflectanceThreshold);
			info.AddValue("endOfFiberThreshold",this.endOfFiberThreshold);
			info.AddValue("gmtTime",this.gmtTime);
		}

		public virtual object Clone()
		{
			// MemberwiseClone leaves the clone sharing every CellData with the source.
			// CloneReferenceMembers then gives the clone its own cells, so changing a clone's cell
			// does not change the source.
			TraceInfoData clone = (TraceInfoData)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Overridable method to handle members of reference type in Clone.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// One ICloneable variable is reused for each field. Each non-null cell is replaced by
			// its own Clone, and a null cell stays null.
			ICloneable item;  
			item = this.averageLoss;
			if ( item != null)
				this.averageLoss = (CellData)item.Clone();
			item = this.averageSpliceLoss;
			if ( item != null)
				this.averageSpliceLoss = (CellData)item.Clone();
			item = this.date;
			if ( item != null)
				this.date = (CellData)item.Clone();
			item = this.dateTime;
			if ( item != null)
				this.dateTime = (CellData)item.Clone();
			item = this.maxSpliceLoss;
			if ( item != null)
				this.maxSpliceLoss = (CellData)item.Clone();
			item = this.pulse;
			if ( item != null)
				this.pulse = (CellData)item.Clone();
			item = this.spanLength;
			if ( item != null)
				this.spanLength = (CellData)item.Clone();
			item = this.spanLoss;
			if ( item != null)
				this.spanLoss = (CellData)item.Clone();
			item = this.time;
			if ( item != null)
				this.time = (CellData)item.Clone();
			item = this.range;
			if ( item != null)
				this.range = (CellData)item.Clone();
			item = this.duration;
			if ( item != null)
				this.duration = (CellData)item.Clone();
			item = this.spanOrl;
			if ( item != null)
				this.spanOrl = (CellData)item.Clone();
			item = this.highResolution;
			if ( item != null)
				this.highResolution = (CellData)item.Clone();
			item = this.ior;
			if ( item != null)
				this.ior = (CellData)item.Clone();
			item = this.rbs;
			if ( item != null)
				this.rbs = (CellData)item.Clone();
			item = this.helixFactor;
			if ( item != null)
				this.helixFactor = (CellData)item.Clone();
			item = this.spliceLossThreshold;
			if ( item != null)
				this.spliceLossThreshold = (CellData)item.Clone();
			item = this.reflectanceThreshold;
			if ( item != null)
				this.reflectanceThreshold = (CellData)item.Clone();
			item = this.endOfFiberThreshold;
			if ( item != null)
				this.endOfFiberThreshold = (CellData)item.Clone();
			// gmtTime is handled last here, matching its place in the serialization lists.
			item = this.gmtTime;
			if ( item != null)
				this.gmtTime = (CellData)item.Clone();
		}
		

		//averageLoss
		private CellData averageLoss;
		/// <summary>
		/// For a measure, holds the span's total loss divided by the span length, as computed in
		/// BuildTraceInfo.
		/// </summary>
		public CellData AverageLoss
		{
			get{return averageLoss;}
			set{averageLoss = value;}
		}
		//averageSpliceLoss
		private CellData averageSpliceLoss;
		/// <summary>
		/// Holds the mean loss of the splice events counted in BuildTraceInfo, or 0 when none are
		/// counted.
		/// </summary>
		public CellData AverageSpliceLoss
		{
			get{return averageSpliceLoss;}
			set{averageSpliceLoss = value;}
		}
		//date
		private CellData date;
		public CellData Date
		{
			get{return date;}
			set{date = value;}
		}
		//dateTime
		private CellData dateTime;
		public CellData DateTime
		{
			get{return dateTime;}
			set{dateTime = value;}
		}
		//maxSpliceLoss
		private CellData maxSpliceLoss;
		/// <summary>
		/// Holds the largest splice loss counted, starting from 0.
		/// </summary>
		public CellData MaxSpliceLoss
		{
			get{return maxSpliceLoss;}
			set{maxSpliceLoss = value;}
		}
		//pulse
		private CellData pulse;
		public CellData Pulse
		{
			get{return pulse;}
			set{pulse = value;}
		}
		//spanLength
		private CellData spanLength;
		/// <summary>
		/// Text comes from the span end position, and Status comes from the basic threshold check.
		/// </summary>
		public CellData SpanLength
		{
			get{return spanLength;}
			set{spanLength = value;}
		}
		//spanLoss
		private CellData spanLoss;
		public CellData SpanLoss
		{
			get{return spanLoss;}
			set{spanLoss = value;}
		}
		//time
		private CellData time;
		public CellData Time
		{
			get{return time;}
			set{time = value;}
		}

        //gmtTime
        private CellData gmtTime;
        /// <summary>
        /// Filled from the same measure DateTime as Date and Time, through the GMT formatter.
        /// </summary>
        public CellData GmtTime
        {
            get { return gmtTime; }
            set { gmtTime = value; }
        }

        //range
        private CellData range;
		/// <summary>
		/// Range, Duration, SpanOrl, HighResolution, Ior, Rbs, HelixFactor and the three threshold
		/// cells are filled only for single-pulse measures, so they stay null for a bidirectional
		/// measure.
		/// </summary>
		public CellData Range
		{
			get{return range;}
			set{range = value;}
		}
		//duration
		private CellData duration;
		public CellData Duration
		{
			get{return duration;}
			set{duration = value;}
		}
		//spanOrl
		private CellData spanOrl;
		/// <summary>
		/// For a single-pulse measure, this is the only ORL cell that carries a threshold Status in
		/// addition to Text.
		/// </summary>
		public CellData SpanOrl
		{
			get{return spanOrl;}
			set{spanOrl = value;}
		}
		//highResolution
		private CellData highResolution;
		public CellData HighResolution
		{
			get{return highResolution;}
			set{highResolution = value;}
		}
		//ior
		private CellData ior;
		public CellData Ior
		{
			get{return ior;}
			set{ior = value;}
		}
		//rbs
		private CellData rbs;
		public CellData Rbs
		{
			get{return rbs;}
			set{rbs = value;}
		}
		//helixFactor
		private CellData helixFactor;
		public CellData HelixFactor
		{
			get{return helixFactor;}
			set{helixFactor = value;}
		}
		//spliceLossThreshold
		private CellData spliceLossThreshold;
		public CellData SpliceLossThreshold
		{
			get{return spliceLossThreshold;}
			set{spliceLossThreshold = value;}
		}
		//reflectanceThreshold
		private CellData reflectanceThreshold;
		public CellData ReflectanceThreshold
		{
			get{return reflectanceThreshold;}
			set{reflectanceThreshold = value;}
		}
		//endOfFiberThreshold
		private CellData endOfFiberThreshold;
		public CellData EndOfFiberThreshold
		{
			get{return endOfFiberThreshold;}
			set{endOfFiberThreshold = value;}
		}
	}
}
