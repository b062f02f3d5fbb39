namespace Ralsanex.Protocol.Design.Report
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Design.Presentation;
	using Ralsanex.Protocol.Services.UI.Controls;

	/// <summary>
	/// Allows to write a specific Pass/Fail field in the report table it is added to.
	/// </summary>
	public class ReportTableRowPassFailItem : ReportTableRowItem
	{
		private readonly IGlobalizationServices m_globalizationServices;

		/// <summary>
		/// Initializes a new <see cref="ReportTableRowPassFailItem"/> instance.
		/// </summary>
		/// <param name="result">Displayed pass/fail result.</param>
		/// <param name="globalizationServices"><see cref="IGlobalizationServices"/> to use to retrieve the translator.</param>
		public ReportTableRowPassFailItem(ResultStatus result, IGlobalizationServices globalizationServices)
		{
			// Checked before use because SetResult reads the field while the constructor runs.
			Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");

			m_globalizationServices = globalizationServices;

			this.SetResult(result);
		}

		/// <summary>
		/// Private, so the result is fixed once the item is built.
		/// </summary>
		private void SetResult(ResultStatus result)
		{
			// Any other value hits the default branch and leaves Text at whatever the base class
			// set.
			switch (result)
			{
				case ResultStatus.PASS:
					this.Text = m_globalizationServices.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictPass");
					break;
				case ResultStatus.FAIL:
					this.Text = m_globalizationServices.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictFail");
					break;
				// UNDEFINED borrows the "no crossing indication" text from the ExpertMode crossing
				// keys, as there is no verdict key for it.
				case ResultStatus.NONE:
					this.Text = m_globalizationServices.GetString(LanguageExpertMode.ID, "ExpertMode.CrossingIndication.CrossingIndicationNone");
					break;
				default:
					break;
			}
		}

	}
}
