using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
	/// <summary>
	/// The prescan SOP acquisitions repeated to check the polarization time variation
	/// (SingleEndedPmd.PrescanAcquisitionsPolarizationTimeVariation), one collection per repeat.
	/// </summary>
	[Serializable]
	public class PrescanAcquisitionsCollection : Collection<SopAcquisitionCollection>, ICloneable
	{
		public object Clone()
		{
			PrescanAcquisitionsCollection clone = new PrescanAcquisitionsCollection();
			foreach (SopAcquisitionCollection acquisitions in this.Items)
			{
				clone.Add((SopAcquisitionCollection)acquisitions?.Clone());
			}
			return clone;
		}
	}
}
