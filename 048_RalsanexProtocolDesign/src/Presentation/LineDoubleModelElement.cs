/*
 * Supplies a line of DoubleDataPoint values to ILineDoubleModelElement readers by invoking the
 * delegate stored in LineCallback, with a LockingMechanism on this element held while the delegate
 * runs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class LineDoubleModelElement: ModelElement , ILineDoubleModelElement
    {
        private GetDoubleLineCallback m_lineCallback;
        private List<DoubleDataPoint> m_line= new List<DoubleDataPoint>();

        public LineDoubleModelElement(SharedAccessKey accessKey)
            : base(true, accessKey)
        { 
        }

        public GetDoubleLineCallback LineCallback
        {
            get
            {
                return m_lineCallback;
            }
            set
            {
                m_lineCallback = value;
            }
        }

        /// <summary>
        /// LineCallback must be set first, because invoking a null delegate throws
        /// NullReferenceException. The lock is released when the using block exits, after the
        /// callback has returned its collection.
        /// </summary>
        public ReadOnlyCollection<DoubleDataPoint> GetLine()
        {
            using (new LockingMechanism(this))
            {
                return m_lineCallback();
            }
        }
        #region ILineDoubleModelElement Members
        ReadOnlyCollection<DoubleDataPoint> ILineDoubleModelElement.Line
        {
            get { return GetLine(); }
        }

        #endregion
    }
}
