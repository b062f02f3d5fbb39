using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Kernos.Collections;

namespace Ralsanex.Otdr.SignalProcessing
{
	/// <summary>
	/// Summary description for class AcquisitionSectionCollection.
	/// </summary>
	class AcquisitionSectionCollection:System.Collections.ObjectModel.Collection<AcquisitionSection>
	{
		private double tofF_start;
		public double TofF_start
		{
			get { return tofF_start; }
		}
		private double tofF_stop;
		public double TofF_stop
		{
			get { return tofF_stop; }
		}
		/// <summary>
		/// Holds {stop, start} time pairs for uncovered spans between consecutive sections.
		/// </summary>
		private List<double[]> gaps;
		public List<double[]> Gaps
		{
			get { return gaps; }
		}
		/// <summary>
		/// constructs a set of sequential data sets from whatever acqDatas we are
		/// given.
		/// </summary>
		/// <param name="acqDatas"></param>
		public AcquisitionSectionCollection(AcquisitionDataCollection acqDatas)
		{
			foreach (AcquisitionData data in acqDatas)
			{
				// Assigned inside the loop, so with an empty input gaps stays null and adding a
				// gap later would throw.
				gaps = new List<double[]>();
				AcquisitionSection section = new AcquisitionSection(data);
				this.Add(section);
			}
		}

		/// <summary>
		/// examines the sections, copying their time limits into a new section list 
		/// and finding overlaps that violate the section's overlap condition.
		/// </summary>
		public void GetRbsCoverageAndResolution(double minSnr, int minIdxOverlap, double signalStep)
		{
			List<AcquisitionSection> sgmSet = new List<AcquisitionSection>();
			List<AcquisitionSection> sgmStk;
			foreach (AcquisitionSection sgm in this)
			{
				sgm.ComputeRbsValidSection(minSnr);
				sgm.ComputeSectionResolution(signalStep);
			}
			// Valid spans and resolutions must be computed first, because ordering and pruning
			// read them.
			sgmStk = this.OrderBy(o => o.TofF_Start).ToList<AcquisitionSection>();
			// if there exists any case where there is an effectively negative-range section
			// then remove it into oblivion.
			for (int i=0; i < sgmStk.Count; i++)
			{
				AcquisitionSection sgm = sgmStk[i];
				if (sgm.TofF_Stop <= sgm.TofF_Start)
				{
					sgmStk.Remove(sgm);
					// Compensates for the removal so that the element shifted into position i is
					// still checked.
					i--;
				}
			}
			// if there are no sections, then just clear this list and return.
			if (sgmStk.Count < 1)
			{
				this.Clear();
				return;
			}


			// first pass to adjoin the start and stop points discounting overlaps
			bool done = true;
			AcquisitionSection currentSection = sgmStk[0];
			while (done && sgmStk.Count > 1)
			{
				AcquisitionSection nextSection = sgmStk[1];
				// Loops only while the second section starts no later than the first, i.e. shares
				// its start.
				done = nextSection.TofF_Start <= currentSection.TofF_Start;
				// if next section starts at or before the current section's start
				if (done)
				{
					// if the nextsection has a better (lower) resolution
					if (nextSection.Resolution < currentSection.Resolution)
						// swap them for purposes of the adjoinment
					{
						currentSection = sgmStk[1];
						nextSection = sgmStk[0];
					}
					// adjoin the sections
					nextSection.TofF_Start = Math.Min(currentSection.TofF_Stop, nextSection.TofF_Stop);
					// if the adjoinment resulted in a single section, remove the next section
					// from the loop, otherwise order the rest.
					if (nextSection.TofF_Stop <= nextSection.TofF_Start)
						sgmStk.Remove(nextSection);
					// Re-sorting is needed because the trimmed start may now order after the other
					// sections.
					sgmStk = sgmStk.OrderBy(o => o.TofF_Start).ToList<AcquisitionSection>();
				}
			}
			// remove the current section from the set.

			sgmStk.Remove(currentSection);

			// now test for adjoinments of the sections according to the valid overlap.
			double maxTofF_Stop = 0.0;
			// Ends once the accepted sections reach the latest stop of every section in the
			// collection.
			while (maxTofF_Stop != this.Max(t=>t.TofF_Stop))
			{
				// take out all old sections that are overlapped in time
				sgmStk.RemoveAll(t => t.TofF_Stop < maxTofF_Stop);
				// clean out zero-point sections
				sgmStk.RemoveAll(t => t.TofF_Stop <= t.TofF_Start);
				// run the forward loop.
				AcquisitionSection ovr;
				// Overlap is counted in samples of the coarser sampling interval of the two
				// sections.
				List<AcquisitionSection> ovrStk = sgmStk.FindAll(
					t => (currentSection.TofF_Stop - t.TofF_Start) / 
						Math.Max(currentSection.AcqData.DeltaT, t.AcqData.DeltaT) > minIdxOverlap);
				if (ovrStk.Count > 0)
				{
					// order the sections overlapping by their resolution
					ovrStk = ovrStk.OrderBy(t => t.Resolution).ToList<AcquisitionSection>();
					ovr = ovrStk[0];
					// adjust the overlapping sections according to resolution
					if (currentSection.Resolution <= ovr.Resolution)
					{
						// The finer current section keeps its range, and the candidate is pushed
						// to start minIdxOverlap samples before the current stop.
						ovr.TofF_Start = Math.Min(
							currentSection.TofF_Stop 
							- currentSection.AcqData.DeltaT * minIdxOverlap, ovr.TofF_Stop);
						if (ovr.TofF_Stop == ovr.TofF_Start)
						{
							sgmStk.Remove(ovr);
							continue;
						}
					}
					else
					{
						// The finer candidate wins, so the current section is cut back to end
						// minIdxOverlap samples before the candidate starts.
						currentSection.TofF_Stop 
							= ovr.TofF_Start - currentSection.AcqData.DeltaT * minIdxOverlap;
					}
					sgmSet.Add(currentSection);
					// move on to the next section
					currentSection = ovr;
					sgmStk.Remove(currentSection);
					// for next pass, start on section at the maximum TofF_stop of sections in our new set
					maxTofF_Stop = sgmSet.Max(t => t.TofF_Stop);
				}
				else
				{
					if (sgmStk.Count < 1)
						break;
					ovr = sgmStk[0];
					// No candidate overlaps enough, so the span between the current stop and the
					// next start is recorded as a gap.
					double[] gap = new double[] { currentSection.TofF_Stop, ovr.TofF_Start };
					gaps.Add(gap);
					sgmSet.Add(currentSection);
					// move on to the next section
					currentSection = ovr;
					sgmStk.Remove(currentSection);
					// for next pass, start on section at the maximum TofF_stop of sections in our new set
					maxTofF_Stop = sgmSet.Max(t => t.TofF_Stop);
				}
				sgmStk = sgmStk.OrderBy(o => o.TofF_Start).ToList<AcquisitionSection>();
			}
			sgmSet.Add(currentSection);
			// The collection is replaced by the chained sections in coverage order.
			this.Clear();
			foreach(AcquisitionSection sgm in sgmSet)
				Add(sgm);
		}
		/// <summary>
		/// computes the specific ranges of the data within which the section resolution will
		/// be less than or equal to a global maximum.
		/// </summary>
		/// <param name="minSnr"></param>
		/// <param name="minIdxOverlap"></param>
		public void ComputeValidRbsSpanTofF(double minSnr, int minIdxOverlap)
		{
			foreach (AcquisitionSection section in this)
			{
				section.ComputeRbsValidSection(minSnr);
			}
			List<AcquisitionSection> stk = this.OrderBy(o => o.TofF_Start).ToList<AcquisitionSection>();
			// if there exists any case where there is an effectively negative-range section
			// then remove it into oblivion.
			for (int i=0; i < stk.Count; i++)
			{
				AcquisitionSection sec = stk[i];
				if (sec.TofF_Stop <= sec.TofF_Start)
				{
					stk.Remove(sec);
					i--;
				}
			}
			// if there are no sections, then just clear this list and return.
			if (stk.Count < 1)
			{
				// With no usable sections the covered span is reported as zero to zero.
				tofF_start = 0.0;
				tofF_stop = 0.0;
				return;
			}
			tofF_start = stk[0].TofF_Start;
			tofF_stop = stk[0].TofF_Stop;
			AcquisitionSection current = stk[0];
			stk.RemoveAt(0);
			while (stk.Count > 0)
			{
				AcquisitionSection section = stk[0];
				stk.RemoveAt(0);
				double test = (current.TofF_Stop - section.TofF_Start);
				// The overlap test floors the sample count here, unlike in
				// GetRbsCoverageAndResolution.
				bool overlap = Math.Floor(test / Math.Max(current.AcqData.DeltaT, section.AcqData.DeltaT)) > minIdxOverlap;
				if (overlap)
				{
					// A contained section does not extend coverage and leaves current unchanged.
					if (current.TofF_Stop < section.TofF_Stop)
					{
						current = section;
						tofF_stop = section.TofF_Stop;
					}
				}
				else
				{
					double[] gap = new double[] { current.TofF_Stop, section.TofF_Start };
					gaps.Add(gap);
					current = section;
					tofF_stop = section.TofF_Stop;
				}
			}
		}
	}
}
