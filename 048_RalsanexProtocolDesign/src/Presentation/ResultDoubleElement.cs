using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A measured value with its display state, and its verdict <see cref="ResultVerdictElement"/>.
    /// </summary>
    public class ResultDoubleElement : ResultVerdictElement
    {
        private readonly double m_value;
        private readonly DisplayState m_valueDisplayState;

        /// <summary>
        /// An empty result: 0, false verdict, both unapplicable.
        /// </summary>
        public ResultDoubleElement()
        {
            m_valueDisplayState = DisplayState.Unapplicable;
        }

        public ResultDoubleElement(double value, DisplayState valueDisplayState, bool verdict, DisplayState verdictDisplayState)
            : base(verdict, verdictDisplayState)
        {
            m_value = value;
            m_valueDisplayState = valueDisplayState;
        }

        public double Value
        {
            get { return m_value; }
        }

        public DisplayState ValueDisplayValue
        {
            get { return m_valueDisplayState; }
        }
    }
}
