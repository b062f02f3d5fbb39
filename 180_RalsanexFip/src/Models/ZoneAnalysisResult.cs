/*
 * Records whether a zone passed and whether its analysis completed, with copy-based cloning and
 * serialization under "Pass" and "Cmpl".
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
	[Serializable]
	public class ZoneAnalysisResult : ISerializableInfo, ICloneable, ISerializable
	{

		private bool _pass;
		public bool Pass
		{
			get { return _pass; }
			set { _pass = value; }
		}

		private bool _analysisCompleted;
		public bool AnalysisCompleted
		{
			get { return _analysisCompleted; }
			set { _analysisCompleted = value; }
		}

		/// <summary>
		/// Both flags start false, so a new result reads as neither passed nor completed.
		/// </summary>
		public ZoneAnalysisResult()
		{}

		protected ZoneAnalysisResult(ZoneAnalysisResult original)
		{
			_pass = original.Pass;
			_analysisCompleted = original.AnalysisCompleted;
		}

		protected ZoneAnalysisResult (ISerializationInfo info, StreamingContext context)
		{
			_pass = info.GetBoolean("Pass");
			_analysisCompleted = info.GetBoolean("Cmpl");
		}

		/// <summary>
		/// Virtual so a subclass can write more values, but Clone is not virtual and always builds
		/// a plain ZoneAnalysisResult.
		/// </summary>
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.AddValue("Pass", _pass);
			info.AddValue("Cmpl", _analysisCompleted);
		}

		public object Clone()
		{
			return new ZoneAnalysisResult(this);
		}


		[System.Diagnostics.DebuggerNonUserCode]
		protected ZoneAnalysisResult(SerializationInfo info, StreamingContext context): 
			this(new SerializationInfoWrapper(info), context)
		{}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
