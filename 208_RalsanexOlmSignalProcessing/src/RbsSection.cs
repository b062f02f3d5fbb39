/*
 * Wraps an OlmPhysicalEvent.RbsSection built from a start position, an end position and a trace,
 * and exposes those three values as properties that read and write straight through to it. Clone
 * copies the wrapper and then gives the copy its own clone of the wrapped section.
 */
using System;
using Ralsanex.Otdr;
using static Ralsanex.Otdr.SignalProcessing.DspTools;
using Ralsanex.Otdr.Simulation;


namespace Ralsanex.Olm.SignalProcessing
{
    class RbsSection:ICloneable
    {

        /// <summary>
        /// The wrapped section; the wrapper keeps no position or trace of its own.
        /// </summary>
        OlmPhysicalEvent.RbsSection rbsSection;

        public RbsSection(double startPosition, double endPosition, SinglePulseTrace singlePulseTrace)
        {
            rbsSection = new OlmPhysicalEvent.RbsSection();
            rbsSection.StartPosition = startPosition;
            rbsSection.EndPosition = endPosition;
            rbsSection.Trace = singlePulseTrace;
        }

        public OlmPhysicalEvent.RbsSection OlmRbsSection
        {
            get
            {
                return rbsSection;
            }
        }
        public double StartPosition
        {
            get
            {
                return rbsSection.StartPosition;
            }
            set
            {
                rbsSection.StartPosition = value;
            }
        }

        public double EndPosition
        {
            get
            {
                return rbsSection.EndPosition;
            }
            set
            {
                rbsSection.EndPosition = value;
            }
        }

        public SinglePulseTrace SinglePulseTrace
        {
            get
            {
                return rbsSection.Trace;
            }
            set
            {
                rbsSection.Trace = value;
            }
        }

        #region Extra boiler plate


        public virtual object Clone()
        {
            RbsSection lsa = (RbsSection)this.MemberwiseClone();
            // MemberwiseClone copies only the reference to rbsSection, so without this call a
            // change to StartPosition on the copy would also move the original.
            lsa.CloneReferenceMembers();

            return lsa;
        }

        protected virtual void CloneReferenceMembers()
        {
            if (rbsSection != null)
            {
                // Runs on the copy, replacing the shared reference with the wrapped section's own
                // Clone result.
                rbsSection = (OlmPhysicalEvent.RbsSection)rbsSection.Clone();
            }
        }


        #endregion
    }
}
