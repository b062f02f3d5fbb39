namespace Ralsanex.FastReporter.OtdrOlm
{
	using Ralsanex.FastReporter.Common.Properties;
	using Ralsanex.FastReporter.ContractLayer.Enums;
	using Ralsanex.FastReporter.LinkViewData;
	using Ralsanex.Kernos;
	using Ralsanex.Olm;

	/// <summary>
	/// Maps measurement states, acquisition results and link statuses to verdicts and localized
	/// display text.
	/// </summary>
	public static class OtdrOlmStatusCalculation
	{
		/// <summary>
		/// The get status string.
		/// </summary>
		/// <param name="status">
		/// The status.
		/// </param>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		public static string GetStatus(Verdict status)
		{
			// Any verdict other than pass, fail or unknown, such as Manual, is shown as unknown.
			return status switch
			{
				Verdict.Pass => Ralsanex.FastReporter.Common.Properties.Resources.StatusPass,
				Verdict.Fail => Ralsanex.FastReporter.Common.Properties.Resources.StatusFail,
				Verdict.Unknown => Ralsanex.FastReporter.Common.Properties.Resources.Unknown,
				_ => Ralsanex.FastReporter.Common.Properties.Resources.Unknown
			};
		}

		/// <summary>
		/// The get verdict from measure state.
		/// </summary>
		/// <param name="measureState">
		/// The measure state.
		/// </param>
		/// <returns>
		/// The <see cref="Verdict"/>.
		/// </returns>
		public static Verdict GetVerdictFromMeasureState(MeasureState measureState)
		{
			// A pass with a lost light port or without linearity still counts as a failure; a run
			// that finished with no data counts as unknown. A value within its limits (207's
			// ExceedThresholdWarning, a link length) counts as a pass.
			return measureState switch
			{
				MeasureState.Fail => Verdict.Fail,
				MeasureState.ExceedThresholdFail => Verdict.Fail,
				MeasureState.FailExceedsTransmitterSaturation => Verdict.Fail,
				MeasureState.FinishedNoData => Verdict.Unknown,
				MeasureState.Pass => Verdict.Pass,
				MeasureState.ExceedThresholdWarning => Verdict.Pass,
				MeasureState.PassWithLostLightPort => Verdict.Fail,
				MeasureState.PassWithNoLinearity => Verdict.Fail,
				_ => Verdict.Unknown
			};
		}

		public static string GetAcquisitionStatus(CompletionStatus completionStatus)
		{
			string acquisitionStatus = string.Empty;
			// Any completion status not listed here gives an empty string, not an unknown text.
			switch (completionStatus)
			{
				case CompletionStatus.Aborted:
					acquisitionStatus = Ralsanex.FastReporter.Common.Properties.Resources.StoppedByUser;
					break;
				case CompletionStatus.Completed:
					acquisitionStatus = Ralsanex.FastReporter.Common.Properties.Resources.Completed;
					break;
				case CompletionStatus.HardwareError:
					acquisitionStatus = Ralsanex.FastReporter.Common.Properties.Resources.HardwareError;
					break;
				case CompletionStatus.LiveFiber:
					acquisitionStatus = Ralsanex.FastReporter.Common.Properties.Resources.LiveFiberNotDetected;
					break;
				case CompletionStatus.NotDone:
					acquisitionStatus = Ralsanex.FastReporter.Common.Properties.Resources.NotCompleted;
					break;
			}
			return acquisitionStatus;
		}

		/// <summary>
		/// The get verdict from status.
		/// </summary>
		/// <param name="status">
		/// The status.
		/// </param>
		/// <returns>
		/// The <see cref="Verdict"/>.
		/// </returns>
		public static Verdict GetVerdictFromStatus(LinkViewData.LinkViewData.Status status)
		{
			var verdict = Verdict.Unknown;

			switch (status)
			{
				case LinkViewData.LinkViewData.Status.Pass:
					verdict = Verdict.Pass;
					break;
				case LinkViewData.LinkViewData.Status.Fail:
					verdict = Verdict.Fail;
					break;
				case LinkViewData.LinkViewData.Status.Unknown:
					verdict = Verdict.Unknown;
					break;
				// A status manually set to pass becomes Manual, not Pass. Any status not listed
				// here keeps the Unknown default.
				case LinkViewData.LinkViewData.Status.SetToPass:
					verdict = Verdict.Manual;
					break;
			}
			return verdict;
		}
	}
}
