using System;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// A CD measure averaged over a time at each acquired wavelength; the reporting program's CD plug-in
	/// reads it beside ICDStep.
	/// </summary>
	public interface ICDAveragingTime
	{
		TimeSpan AveragingTime { get; }
	}
}
