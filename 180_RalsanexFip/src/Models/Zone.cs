/*
 * Describes one inspection zone: its name, an inner and an outer diameter, a border color,
 * visibility and read-only flags, separate switches for defect and scratch analysis, a criterion
 * list for each, and the last analysis result. Clone makes a deep copy, cloning the result and
 * each criterion. Serialization stores every field under a short key, with the color going through
 * SaveColor and GetColor. As in the other models, the SerializationInfo entry points wrap their
 * argument and forward to the ISerializationInfo members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
	[Serializable]
	public class Zone : ISerializableInfo, ICloneable, ISerializable
	{
		

		private string _name;
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private double _externalDiameter;
		public double ExternalDiameter
		{
			get { return _externalDiameter; }
			set { _externalDiameter = value; }
		}

		private double _internalDiameter;
		public double InternalDiameter
		{
			get { return _internalDiameter; }
			set { _internalDiameter = value; }
		}

		private Color _externalBorderColor;
		public Color ExternalBorderColor
		{
			get { return _externalBorderColor; }
			set { _externalBorderColor = value; }
		}

		private bool _isReadOnly;
		public bool IsReadOnly
		{
			get { return _isReadOnly; }
			set { _isReadOnly = value; }
		}

		private bool _isVisible;
		public bool IsVisible
		{
			get { return _isVisible; }
			set { _isVisible = value; }
		}

		private bool _isDefectsAnalysisActive;
		public bool IsDefectsAnalysisActive
		{
			get { return _isDefectsAnalysisActive; }
			set { _isDefectsAnalysisActive = value; }
		}

		private bool _isScratchesAnalysisActive;
		public bool IsScratchesAnalysisActive
		{
			get { return _isScratchesAnalysisActive; }
			set { _isScratchesAnalysisActive = value; }
		}

		private List<Criterion<Scratch>> _scratchesCriteria;
		public List<Criterion<Scratch>> ScratchesCriteria
		{
			get { return _scratchesCriteria; }
			set { _scratchesCriteria = value; }
		}

		private List<Criterion<Defect>> _defectsCriteria;
		public List<Criterion<Defect>> DefectsCriteria
		{
			get { return _defectsCriteria; }
			set { _defectsCriteria = value; }
		}

		private ZoneAnalysisResult _result;
		public ZoneAnalysisResult Result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Starts both criterion lists empty, so code that adds to them or iterates them never
		/// meets null after this constructor; Result stays null.
		/// </summary>
		public Zone ()
		{
			_scratchesCriteria = new List<Criterion<Scratch>>();
			_defectsCriteria = new List<Criterion<Defect>>();
		}

		/// <summary>
		/// Chaining to this() first is needed because the loops below add into the lists that
		/// constructor creates.
		/// </summary>
		protected Zone(Zone original) : this()
		{
			_name = original.Name;
			_externalBorderColor = original.ExternalBorderColor;
			_externalDiameter = original.ExternalDiameter;
			_internalDiameter = original.InternalDiameter;
			_isReadOnly = original.IsReadOnly;
			_isVisible = original.IsVisible;
			_isDefectsAnalysisActive = original.IsDefectsAnalysisActive;
			_isScratchesAnalysisActive = original.IsScratchesAnalysisActive;
			// When Result is null the copy also has none; otherwise the copy gets its own cloned
			// result.
			if (original.Result != null) _result = (ZoneAnalysisResult)original.Result.Clone();
			// Each criterion is cloned, so editing a criterion in the copy leaves the original
			// zone's criteria unchanged; the original's lists must be non-null to be iterated.
			foreach (var criteriaScratch1 in original.ScratchesCriteria)
				_scratchesCriteria.Add((Criterion<Scratch>)criteriaScratch1.Clone());
			foreach (var criteriaDefect1 in original.DefectsCriteria)
				_defectsCriteria.Add((Criterion<Defect>)criteriaDefect1.Clone());
		}

		/// <summary>
		/// Does not chain to this(), so the criterion lists and Result are taken straight from the
		/// stream rather than created empty.
		/// </summary>
		protected Zone (ISerializationInfo info, StreamingContext context)
		{
			_name = info.GetString("Name");
			_externalBorderColor = info.GetColor("ExtBorCol");
			_externalDiameter = info.GetDouble("ExtDia");
			_internalDiameter = info.GetDouble("IntDia");
			_isReadOnly = info.GetBoolean("RO");
			_isVisible = info.GetBoolean("Vis");
			_isDefectsAnalysisActive = info.GetBoolean("DefAnaOn");
			_isScratchesAnalysisActive = info.GetBoolean("ScrAnaOn");
			_result = (ZoneAnalysisResult) info.Get<ZoneAnalysisResult>("ZonAnaRes");
			_scratchesCriteria = info.Get<List<Criterion<Scratch>>>("ScrCrit");
			_defectsCriteria = info.Get<List<Criterion<Defect>>>("DefCrit");
		}

		/// <summary>
		/// The keys must match those the deserializing constructor reads; for example, the external
		/// diameter goes out and comes back as "ExtDia".
		/// </summary>
		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.AddValue("Name", _name);
			info.SaveColor("ExtBorCol", _externalBorderColor);
			info.AddValue("ExtDia", _externalDiameter);
			info.AddValue("IntDia", _internalDiameter);
			info.AddValue("RO", _isReadOnly);
			info.AddValue("Vis", _isVisible);
			info.AddValue("DefAnaOn", _isDefectsAnalysisActive);
			info.AddValue("ScrAnaOn", _isScratchesAnalysisActive);
			info.AddValue("ZonAnaRes", _result);
			info.AddValue("ScrCrit", _scratchesCriteria);
			info.AddValue("DefCrit", _defectsCriteria);
		}

		public object Clone()
		{
			return new Zone(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected Zone(SerializationInfo info, StreamingContext context): 
			this(new SerializationInfoWrapper(info), context)
		{}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
