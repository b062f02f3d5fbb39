/*
 * Formats one statistic from a data history (average, current, minimum or maximum) as text for
 * display. The host supplies a getter callback that returns an IDataHistory. Each GetValue
 * overload calls that getter inside a LockingMechanism scope on this element, then picks and
 * formats one statistic outside the scope. The two overloads differ only in the result enum they
 * take and in scaling: RFC results are multiplied by 1000 before formatting, while utilization
 * results are formatted as stored. Each statistic has its own formatter, which the host can
 * replace through write-only properties.
 */
using System;
using System.Linq;
using System.Text;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation.Ethernet;

//required for the compatibility framework
#pragma warning disable 0436

namespace Ralsanex.Protocol.Design.Presentation
{
    public class DataHistoryModelElement : ModelElement, IDataHistoryModelElement
    {
        #region Private fields

        /// <summary>
        /// Must be assigned before either GetValue overload runs, since both invoke it without a
        /// null check.
        /// </summary>
        GetValueCallback<IDataHistory> m_valueGetter;

        protected DataHistoryMethodCallback m_validationMethod;
        #endregion

        /// <summary>
        /// One formatter per statistic lets precision be set separately for each; all start with
        /// the same constructor arguments.
        /// </summary>
        DoubleFormatter m_averageFormatter = new DoubleFormatter(3, true);
        DoubleFormatter m_currentFormatter = new DoubleFormatter(3, true);
        DoubleFormatter m_minimumFormatter = new DoubleFormatter(3, true);
        DoubleFormatter m_maximumFormatter = new DoubleFormatter(3, true);

        #region Construction (Special)

        public DataHistoryModelElement(SharedAccessKey accessKey)
            : base(true, accessKey)
        {

        }

        public DoubleFormatter AverageFormatter
        {
            set { m_averageFormatter = value; }
        }

        public DoubleFormatter CurrentFormatter
        {
            set { m_currentFormatter = value; }
        }

        public DoubleFormatter MaximumFormatter
        {
            set { m_maximumFormatter = value; }
        }

        public DoubleFormatter MinimumFormatter
        {
            set { m_minimumFormatter = value; }
        }
        #endregion

        #region IDataHistoryModelElement Members

        public DataHistoryMethodCallback DataHistoryValidationMethod
        {
            get { return m_validationMethod; }
            set { m_validationMethod = value; }
        }

        public GetValueCallback<IDataHistory> ValueGetterCallback
        {
            get { return m_valueGetter; }
            set { m_valueGetter = value; }
        }

        #endregion

        #region Private functions
        /// <summary>
        /// Scales the chosen statistic by 1000 before formatting, e.g. an Average of 0.0025 is
        /// formatted from 2.5; a null container throws as soon as its property is read.
        /// </summary>
        string GetValueFromContainer(SuiConversionEthernet.RfcDisplayedResults displayResult, IDataHistory container)
        {
            switch (displayResult)
            {
                case SuiConversionEthernet.RfcDisplayedResults.Average:
                {
                    return m_averageFormatter.GetString(container.Average * 1000.0);
                }
                case SuiConversionEthernet.RfcDisplayedResults.Current:
                {
                    return m_currentFormatter.GetString(container.Current * 1000.0);
                }
                case SuiConversionEthernet.RfcDisplayedResults.Maximum:
                {
                    return m_maximumFormatter.GetString(container.Maximum * 1000.0);
                }
                case SuiConversionEthernet.RfcDisplayedResults.Minimum:
                {
                    return m_minimumFormatter.GetString(container.Minimum * 1000.0);
                }
                default:
                {
                    throw new NotImplementedException("Invalid unit type.");
                }
            }
        }

        /// <summary>
        /// Formats the chosen statistic without scaling, so an Average of 0.0025 is formatted from
        /// 0.0025 itself.
        /// </summary>
        string GetValueFromContainer(SuiConversionEthernet.UtilizationDisplayedResults displayResult, IDataHistory container)
        {
            switch (displayResult)
            {
                case SuiConversionEthernet.UtilizationDisplayedResults.Average:
                {
                    return m_averageFormatter.GetString(container.Average);
                }
                case SuiConversionEthernet.UtilizationDisplayedResults.Current:
                {
                    return m_currentFormatter.GetString(container.Current);
                }
                case SuiConversionEthernet.UtilizationDisplayedResults.Maximum:
                {
                    return m_maximumFormatter.GetString(container.Maximum);
                }
                case SuiConversionEthernet.UtilizationDisplayedResults.Minimum:
                {
                    return m_minimumFormatter.GetString(container.Minimum);
                }
                default:
                {
                    throw new NotImplementedException("Invalid unit type.");
                }
            }
        }
        #endregion

        #region IDataHistoryModelElement Members

        string IDataHistoryModelElement.GetValue(SuiConversionEthernet.RfcDisplayedResults displayResult)
        {
            // The container is read inside the locking scope and formatted after the scope ends,
            // so the formatter never runs while the scope is held.
            IDataHistory container = null;
            using (new LockingMechanism(this))
            {
                container = m_valueGetter();
            }

            return GetValueFromContainer(displayResult, container);
        }

        /// <summary>
        /// Same flow as the RFC overload; the enum type alone selects the unscaled formatting path.
        /// </summary>
        string IDataHistoryModelElement.GetValue(SuiConversionEthernet.UtilizationDisplayedResults displayResult)
        {
            IDataHistory container = null;
            using (new LockingMechanism(this))
            {
                container = m_valueGetter();
            }

            return GetValueFromContainer(displayResult, container);
        }

        #endregion
    }
}
