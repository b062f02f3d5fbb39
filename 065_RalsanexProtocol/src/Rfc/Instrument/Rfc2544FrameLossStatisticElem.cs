using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    /// <summary>
    ///  Instrument WrapperAssembly for Rfc2544FrameLossStatisticElem.
    /// </summary>
    /// <remarks>
    ///   This class is automatically generated. <br/>
    ///   Do not modify this file. Any changes to this file will be lost on next code generation.
    /// </remarks>
    public class Rfc2544FrameLossStatisticElem : ComRFC2544FrameLossStatisticElem, IRFC2544FrameLossStatisticElem
    {
        /// <summary>
        /// A snapshot: every value is copied once in the constructor, so later reads do not go to
        /// the instrument.
        /// </summary>
        private readonly EObjectState m_state;
        private readonly double m_average;
        private readonly EObjectState m_averageState;
        private readonly double m_current;
        private readonly EObjectState m_currentState;
        private readonly uint m_frameSize;
        private readonly EObjectState m_frameSizeState;
        private readonly double m_maximum;
        private readonly EObjectState m_maximumState;
        private readonly double m_minimum;
        private readonly EObjectState m_minimumState;
        private readonly uint m_stepIndex;
        private readonly double m_stepRate;
        private readonly EObjectState m_stepRateState;
        
        /// <summary>
        /// The argument is unusable after this call, because its COM object is released.
        /// </summary>
        public Rfc2544FrameLossStatisticElem(IRFC2544FrameLossStatisticElem frameLossStatElemToCopy)
        {
            m_state = frameLossStatElemToCopy.State;

            m_average = frameLossStatElemToCopy.Average;
            m_averageState = frameLossStatElemToCopy.AverageState;

            m_current = frameLossStatElemToCopy.Current;
            m_currentState = frameLossStatElemToCopy.CurrentState;

            m_frameSize = frameLossStatElemToCopy.FrameSize;
            m_frameSizeState = frameLossStatElemToCopy.FrameSizeState;

            m_maximum = frameLossStatElemToCopy.Maximum;
            m_maximumState = frameLossStatElemToCopy.MaximumState;

            m_minimum = frameLossStatElemToCopy.Minimum;
            m_minimumState = frameLossStatElemToCopy.MinimumState;

            m_stepIndex = frameLossStatElemToCopy.StepIndex;

            m_stepRate = frameLossStatElemToCopy.StepRate;
            m_stepRateState = frameLossStatElemToCopy.StepRateState;

            // ReleaseComObject lowers the runtime-callable wrapper's reference count by one and
            // returns what is left; looping until zero frees it fully, so the copy never holds the
            // COM object alive.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(frameLossStatElemToCopy) != 0)
            { }           
        }

        public double Average
        {
            get { return m_average; }
        }

        /// <summary>
        ///  Get the property AverageState.
        /// </summary>
        public EObjectState AverageState
        {
            get { return m_averageState; }
        }

        /// <summary>
        ///  Get the property Current.
        /// </summary>
        public double Current
        {
            get { return m_current; }
        }

        /// <summary>
        ///  Get property CurrentState.
        /// </summary>
        public EObjectState CurrentState
        {
            get { return m_currentState; }
        }

        /// <summary>
        ///  Get the property Maximum.
        /// </summary>
        public double Maximum
        {
            get { return m_maximum; }
        }

        /// <summary>
        ///  Get the property MaximumState.
        /// </summary>
        public EObjectState MaximumState
        {
            get { return m_maximumState; }
        }

        /// <summary>
        ///  Get the property Minimum.
        /// </summary>
        public double Minimum
        {
            get { return m_minimum; }
        }

        /// <summary>
        ///  Get the property MinimumState.
        /// </summary>
        public EObjectState MinimumState
        {
            get { return m_minimumState; }
        }

        /// <summary>
        ///  Get the property FrameSize.
        /// </summary>
        public uint FrameSize
        {
            get { return m_frameSize; }
        }

        /// <summary>
        ///  Get the property FrameSizeState.
        /// </summary>
        public EObjectState FrameSizeState
        {
            get { return m_frameSizeState; }
        }

        /// <summary>
        ///  Get the property StepRate.
        /// </summary>
        public double StepRate
        {
            get { return m_stepRate; }
        }

        /// <summary>
        ///  Get the property StepRateState.
        /// </summary>
        public EObjectState StepRateState
        {
            get { return m_stepRateState; }
        }

        /// <summary>
        ///  Get the property State.
        /// </summary>
        public EObjectState State
        {
            get { return m_state; }
        }

        /// <summary>
        ///  Get the property StepIndex.
        /// </summary>
        public uint StepIndex
        {
            get { return m_stepIndex; }
        }
    }
}
