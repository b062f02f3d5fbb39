/*
 * Contract for trial tracking. Implementations report state by identifier, start a trial for a
 * duration, apply trial data from a licensing document, and are disposable.
 */
using System;

using Ralsanex.Kernos.Licensing.Trial;
using Ralsanex.Kernos.Licensing.Data;

namespace Ralsanex.Kernos.Licensing.Trial
{
	public interface ITrial : IDisposable
	{
		TrialInformation GetTrialInformation(int identifier);
		void StartTrial(int identifier, TimeSpan duration);
		void SetTrial(LicensingDocument licensingDocument);
	}
}
