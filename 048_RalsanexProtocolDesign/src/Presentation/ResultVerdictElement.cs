using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Element verdict, it can be true, false or of the display value <see cref="DisplayState"/>
    /// </summary>
	public class ResultVerdictElement
    {
        /// <summary>
        /// Both values are set only by the constructors and are read-only afterwards.
        /// </summary>
        private bool m_verdict;
        private DisplayState m_verdictDisplayState;

 	     #region Fields
         /// <summary>
         /// ResultVerdictElement constructor.
         /// </summary>
        public ResultVerdictElement()
        {
            m_verdict = false;
            // The default is a false verdict with the unapplicable display state.
            m_verdictDisplayState = DisplayState.Unapplicable;
        }

        /// <summary>
        /// ResultVerdictElement constructor.
        /// </summary>
        /// <param name="verdict">verdict</param>
        /// <param name="verdictDisplayState">verdict display value</param>
        public ResultVerdictElement(bool verdict, DisplayState verdictDisplayState)
        {
            m_verdict = verdict;
            m_verdictDisplayState = verdictDisplayState;
        }
         #endregion

        /// <summary>
        /// Data element verdict.
        /// </summary>
        public bool Verdict
        {
            get { return m_verdict; }
        }

        /// <summary>
        /// Verdict display value.
        /// </summary>
        public DisplayState VerdictDisplayValue
        {
            get { return m_verdictDisplayState; }
        }
	}
}
