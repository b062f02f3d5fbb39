/*
 * Reads a zone definition from CmaxV1 serialized data and builds the matching Fip model Zone. The
 * definition holds diameters, a border color, flags and two lists of criteria. Deserialization
 * enters through the SerializationInfo constructor, which wraps the info and delegates to the
 * ISerializationInfo one. Serializing back throws NotSupportedException. Convert copies the scalar
 * properties and converts each criterion into the model's criterion type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
	[Serializable]
	internal class Zone : ISerializableInfo, ISerializable
	{
		public string Name { get; set; }
		public double ExternalDiameter { get; set; }
		public double InternalDiameter { get; set; }
		public System.Drawing.Color ExternalBorderColor { get; set; }
		public bool IsReadOnly { get; set; }
		public bool IsVisible { get; set; }
		public bool IsDefectsAnalysisActive { get; set; }
		public bool IsScratchesAnalysisActive { get; set; }
		public IEnumerable<Criterion> DefectsCriteria { get; private set; }
		public IEnumerable<Criterion> ScratchesCriteria { get; private set; }

		protected Zone(ISerializationInfo info, StreamingContext context)
		{
			this.Name = info.TryGet<string>("name");
			this.ExternalDiameter = info.TryGet<double>("externalDiameter");
			this.InternalDiameter = info.TryGet<double>("internalDiameter");
			// An explicit fallback is passed here (Color.Empty) and for zoneVisible (true). The
			// other keys are read with TryGet and no fallback argument.
			this.ExternalBorderColor = info.TryGet<System.Drawing.Color>("externalBorderColor", System.Drawing.Color.Empty);
			// Serialized keys differ from the property names: zoneReadonly feeds IsReadOnly and
			// zoneVisible feeds IsVisible.
			this.IsReadOnly = info.TryGet<bool>("zoneReadonly");
			this.IsVisible = info.TryGet<bool>("zoneVisible", true);
			this.IsDefectsAnalysisActive = info.TryGet<bool>("defectsAnalysisActive");
			this.IsScratchesAnalysisActive = info.TryGet<bool>("scratchesAnalysisActive");

			// The criterion lists are stored as read. Convert enumerates both, so they must be
			// non-null by the time it runs.
			this.DefectsCriteria = info.GetList<Criterion>("defectsCriteria");
			this.ScratchesCriteria = info.GetList<Criterion>("scratchesCriteria");
		}

		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Scalars are copied in the initializer. Criteria are then added one by one to the
		/// result's own ScratchesCriteria and DefectsCriteria collections.
		/// </summary>
		public Ralsanex.Fip.Models.Zone Convert()
		{
			var result = new Fip.Models.Zone()
			                     {
			                     	Name = this.Name,
			                     	ExternalDiameter = this.ExternalDiameter,
			                     	InternalDiameter = this.InternalDiameter,
			                     	ExternalBorderColor = this.ExternalBorderColor,
			                     	IsReadOnly = this.IsReadOnly,
			                     	IsVisible = this.IsVisible,
			                     	IsDefectsAnalysisActive = this.IsDefectsAnalysisActive,
			                     	IsScratchesAnalysisActive = this.IsScratchesAnalysisActive,
			                     };
			// One Criterion class serves both lists, and the type argument picks the target:
			// Scratch for scratch criteria, Defect for defect criteria.
			foreach (var criterion in this.ScratchesCriteria)
			{
				result.ScratchesCriteria.Add(criterion.Convert<Fip.Models.Scratch>());
			}
			foreach (var criterion in this.DefectsCriteria)
			{
				result.DefectsCriteria.Add(criterion.Convert<Fip.Models.Defect>());
			}
			return result;
		}

		protected Zone(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) { }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
