/*
 * Holds an Int32 model element tagged with one RFC 2544 flow direction and one user frame size.
 * Both are fixed at construction and exposed read-only, so callers can tell which flow and
 * frame-size cell a value belongs to.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation.Ethernet;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class RFC2544Int32ModelElement : Int32ModelElement
    {
        /// <summary>
        /// Callback shape that takes a flow direction plus setter arguments and yields an Int32.
        /// </summary>
        public delegate Int32 GetValueCallback(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, ISetterArgs setterArgs);

        private SuiConversionEthernet.Rfc2544FlowDirection m_flowDirection;
        private SuiConversionEthernet.Rfc2544UserFrameSize m_frameSize;

        public RFC2544Int32ModelElement(bool externalGetManagment, SharedAccessKey accessKey, SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
            : base(externalGetManagment, accessKey)
        {
            m_flowDirection = flowDirection;
            m_frameSize = frameSize;
        }

        /// <summary>
        /// Uses the base class's parameterless constructor, so no access key or external-get flag
        /// is passed on.
        /// </summary>
        public RFC2544Int32ModelElement(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
        {
            m_flowDirection = flowDirection;
            m_frameSize = frameSize;
        }

        public SuiConversionEthernet.Rfc2544FlowDirection FlowDirection
        {
            get
            {
                return m_flowDirection;
            }
        }

        public SuiConversionEthernet.Rfc2544UserFrameSize FrameSize
        {
            get
            {
                return m_frameSize;
            }
        }
    }
}
