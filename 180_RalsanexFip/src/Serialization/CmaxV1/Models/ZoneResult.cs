/*
 * Holds one zone's outcome read from CmaxV1 data and writes it onto the matching zone of an
 * already converted Fip AnalysisSetup. AssociateResult finds the zone by name and sets its Result.
 * It then matches each stored criterion result to a criterion of that zone and copies over the
 * verdict and imperfections. Writing back throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
	[Serializable]
	internal class ZoneResult : ISerializableInfo, ISerializable
	{
		public bool Pass { get; set; }
		public bool AnalysisCompleted {get;set;}
		public Zone Zone { get; set; }

		public IEnumerable<CriterionResult<Defect>> DefectsResults { get; set; }

		public IEnumerable<CriterionResult<Scratch>> ScratchesResults { get; set; }

		protected ZoneResult(ISerializationInfo info, StreamingContext context)
		{
			this.Zone = info.TryGet<Zone>("zone");
			this.DefectsResults = info.GetList<CriterionResult<Defect>>("defectsResults");
			this.ScratchesResults = info.GetList<CriterionResult<Scratch>>("scratchesResults");
			this.Pass = info.TryGet<bool>("pass");
			this.AnalysisCompleted = info.TryGet<bool>("analysisCompleted");
		}

		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			throw new NotSupportedException();
		}

		public void AssociateResult(Ralsanex.Fip.Models.AnalysisSetup setup)
		{
			// Zones are matched by Name only. First throws InvalidOperationException when no zone
			// has that name, and with duplicate names the first wins. The setup must therefore
			// already hold its converted zones.
			Ralsanex.Fip.Models.Zone zone = setup.Zones.First(x => x.Name == this.Zone.Name);
			zone.Result = new ZoneAnalysisResult
			              {
			              	Pass = this.Pass,
			              	AnalysisCompleted = this.AnalysisCompleted,
			              };
			foreach (CriterionResult<Scratch> scratchResult in this.ScratchesResults)
			{
				// Criterion.AreSame picks the zone's first matching scratch criterion, and First
				// throws if none matches. That criterion's existing Results object is written to,
				// not replaced, so it must not be null.
				var criterion = zone.ScratchesCriteria.First(x => Criterion.AreSame(scratchResult.Criterion, x));
				criterion.Results.Pass = scratchResult.Pass;
				foreach (Scratch scratch in scratchResult.Items)
				{
					// Imperfections are appended. Calling AssociateResult twice on the same setup
					// therefore adds each scratch twice.
					criterion.Results.Imperfections.Add(scratch.Convert());
				}
			}
			// Defect results go through the same steps against DefectsCriteria, after all scratch
			// results are done.
			foreach (CriterionResult<Defect> defectResult in this.DefectsResults)
			{
				var criterion = zone.DefectsCriteria.First(x => Criterion.AreSame(defectResult.Criterion, x));
				criterion.Results.Pass = defectResult.Pass;
				foreach (Defect defect in defectResult.Items)
				{
					criterion.Results.Imperfections.Add(defect.Convert());
				}
			}
		}

		protected ZoneResult(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) { }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
