/*
 * Reports a fixed connector set for the 81x880 with no state and no option checks. SFP, SFP+, BNC,
 * Bantam, RJ48C and the serial interface report true. Every other connector and the parallel
 * interface report false.
 */
using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Product81x880.Instrument.ProductManager
{
    public class ConnectorCapabilities81x880 : Capabilities, IConnectorCapabilities
    {
        #region IConnectorCapabilities Members

        /// <summary>
        /// Each property below is a constant, so it never depends on the model or on installed
        /// options. This differs from the rate flags in InterfaceCapabilities81x880.
        /// </summary>
        public bool TrnConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool XfpConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool SfpConnectorEnabled
        {
            get
            {
                return true;
            }
        }

        public bool SfpPlusConnectorEnabled
        {
            get
            {
                return true;
            }
        }

        public bool BncConnectorEnabled
        {
            get
            {
                return true;
            }
        }

        public bool BantamConnectorEnabled
        {
            get
            {
                return true;
            }
        }

        public bool Rj48cConnectorEnabled
        {
            get
            {
                return true;
            }
        }

        public bool Rj45ConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool CfpConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool CfpElectricalLoopbackConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool CxpConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool InternalLoopbackConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool ProprietaryCxpConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        public bool QsfpConnectorEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Serial is true while parallel, just below, is false. Adding a parallel-capable variant
        /// means changing that constant, because no option is read here.
        /// </summary>
        public bool SerialInterfaceEnabled
        {
            get
            {
                return true;
            }
        }

        public bool ParallelInterfaceEnabled
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
