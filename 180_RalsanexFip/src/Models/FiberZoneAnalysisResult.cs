/*
 * Extends a zone analysis result with a fiber zone's scratch and defect criteria lists, its name,
 * its diameters, its visibility and two analysis switches. The copy constructor backs Clone and
 * gives the copy its own cloned criteria. GetObjectData writes the base data first and then these
 * fields under short keys, which the deserialization constructor reads back. IsDefectPass and
 * IsScratchPass reduce each list to one pass flag taken from the criteria results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Fip.Serialization;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    public class FiberZoneAnalysisResult : ZoneAnalysisResult, ISerializableInfo, ICloneable
    {
        #region Constants

        private const string ScratchesField = "scratch";
        private const string DefectsField = "defect";
        private const string ResultField = "result";
        private const string NameField = "Name";
        private const string ExternalDiameterField = "ExtDia";
        private const string InternalDiameterField = "IntDia";
        private const string IsVisibleField = "Vis";
        private const string IsDefectsAnalysisActiveField = "DefAnaOn";
        private const string IsScratchesAnalysisActiveField = "ScrAnaOn";

        #endregion

        #region Fields

        /// <summary>
        /// Neither list is null after any constructor here, though the list setters accept null.
        /// </summary>
        private List<Criterion<Scratch>> _scratches;
        private List<Criterion<Defect>> _defects;

        private string _name;
        private double _externalDiameter;
        private double _internalDiameter;
        private bool _isVisible;
        private bool _isDefectsAnalysisActive;
        private bool _isScratchesAnalysisActive;

        #endregion

        #region Constructors

        public FiberZoneAnalysisResult()
            : base()
        {
            _scratches = new List<Criterion<Scratch>>();
            _defects = new List<Criterion<Defect>>();
        }

        /// <summary>
        /// Deep copy in which each criterion is cloned, so editing criteria in the copy leaves the
        /// original untouched.
        /// </summary>
        protected FiberZoneAnalysisResult(FiberZoneAnalysisResult original)
            : this()
        {
            // Both loops rely on this() having created the empty lists first.
            foreach (var s in original.Scratches)
                _scratches.Add((Criterion<Scratch>)s.Clone());

            foreach (var d in original._defects)
                _defects.Add((Criterion<Defect>)d.Clone());

            _name = original._name;
            _externalDiameter = original._externalDiameter;
            _internalDiameter = original._internalDiameter;
            _isDefectsAnalysisActive = original._isDefectsAnalysisActive;
            _isScratchesAnalysisActive = original.IsScratchesAnalysisActive;
            _isVisible = original._isVisible;
            // These two inherited values are copied explicitly because the chained parameterless
            // constructor starts them fresh.
            this.Pass = original.Pass;
            this.AnalysisCompleted = original.AnalysisCompleted;
        }

        protected FiberZoneAnalysisResult(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // A SerializationException stops reading and keeps whatever was read; a list that
            // cannot be read stays empty and the remaining entries are still read.
            _scratches = new List<Criterion<Scratch>>();
            _defects = new List<Criterion<Defect>>();
            try
            {
                // The null-coalescing keeps the empty list when GetList returns null.
                _scratches = info.GetList<Criterion<Scratch>>(ScratchesField) ?? _scratches;
            }
            catch (SerializationException)
            {

            }
            try
            {
                _defects = info.GetList<Criterion<Defect>>(DefectsField) ?? _defects;
            }
            catch (SerializationException)
            {

            }
            // Because these reads share one try block, a missing ExternalDiameterField keeps the
            // name but leaves both diameters at zero and all three flags false.
            try
            {
                _name = info.GetString(NameField);
                _externalDiameter = info.GetDouble(ExternalDiameterField);
                _internalDiameter = info.GetDouble(InternalDiameterField);
                _isVisible = info.GetBoolean(IsVisibleField);
                _isDefectsAnalysisActive = info.GetBoolean(IsDefectsAnalysisActiveField);
                _isScratchesAnalysisActive = info.GetBoolean(IsScratchesAnalysisActiveField);
            }
            catch (SerializationException)
            {

            }
        }

        #endregion

        #region Methods

        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The base data goes first, and the keys below are added to the same info.
            base.GetObjectData(info, context);

            info.AddValue(ScratchesField, _scratches);
            info.AddValue(DefectsField, _defects);
            info.AddValue(NameField, _name);
            info.AddValue(ExternalDiameterField, _externalDiameter);
            info.AddValue(InternalDiameterField, _internalDiameter);
            info.AddValue(IsVisibleField, _isVisible);
            info.AddValue(IsDefectsAnalysisActiveField, _isDefectsAnalysisActive);
            info.AddValue(IsScratchesAnalysisActiveField, _isScratchesAnalysisActive);
        }

        #endregion

        #region Properties

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public double ExternalDiameter
        {
            get { return _externalDiameter; }
            set { _externalDiameter = value; }
        }

        public double InternalDiameter
        {
            get { return _internalDiameter; }
            set { _internalDiameter = value; }
        }

        public bool IsDefectsAnalysisActive
        {
            get { return _isDefectsAnalysisActive; }
            set { _isDefectsAnalysisActive = value; }
        }

        public bool IsScratchesAnalysisActive
        {
            get { return _isScratchesAnalysisActive; }
            set { _isScratchesAnalysisActive = value; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        /// <summary>
        /// All on an empty list returns true, so a zone with no defect criteria passes, while a
        /// single failing criterion makes the result false.
        /// </summary>
        public bool IsDefectPass()
        {
            return _defects.All(d => d.Results.Pass);
        }

        /// <summary>
        /// The same rule applies to scratches, so an empty list passes.
        /// </summary>
        public bool IsScratchPass()
        {
            return _scratches.All(s => s.Results.Pass);
        }

        /// <summary>
        /// Exposes the live list, not a copy, so changes made through it affect this object and
        /// what it later serializes.
        /// </summary>
        public List<Criterion<Scratch>> Scratches
        {
            get
            {
                return _scratches;
            }
            set
            {
                _scratches = value;
            }
        }

        public List<Criterion<Defect>> Defects
        {
            get
            {
                return _defects;
            }
            set
            {
                _defects = value;
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns a deep copy through the protected copy constructor.
        /// </summary>
        public object Clone()
        {
            return new FiberZoneAnalysisResult(this);
        }

        #endregion
    }
}
