namespace Ralsanex.Seda.SignalProcessing
{
    using System;
    using System.Runtime.Serialization;
    using Ralsanex.Kernos;

    /// <summary>
    /// Event for pmd analysis progress gives statistics on analysis progress
    /// </summary>
    [Serializable]
    public class PmdAnalysisProgressUpdatedEventArgs : EventArgs, ISerializable
    {
        /// <summary>
        /// Cancel flag
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Percent completed
        /// </summary>
        private double percentCompleted;

        /// <summary>
        /// Initialises a new instance of the PmdAnalysisProgressUpdatedEventArgs class
        /// </summary>
        public PmdAnalysisProgressUpdatedEventArgs()
            : base()
        {
        }

        /// <summary>
        /// Initialises a new instance of the PmdAnalysisProgressUpdatedEventArgs class
        /// </summary>
        /// <param name="percentCompleted">Percent completed</param>
        public PmdAnalysisProgressUpdatedEventArgs(double percentCompleted)
            : base()
        {
            this.percentCompleted = percentCompleted;
        }

        /// <summary>
        /// Initialises a new instance of the PmdAnalysisProgressUpdatedEventArgs class
        /// </summary>
        /// <param name="cancel">Cancel flag</param>
        /// <param name="percentCompleted">Percent completed</param>
        public PmdAnalysisProgressUpdatedEventArgs(bool cancel, double percentCompleted)
            : base()
        {
            this.cancel = cancel;
            this.percentCompleted = percentCompleted;
        }

        /// <summary>
        /// Initializes a new instance of the PmdAnalysisProgressUpdatedEventArgs class
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        [System.CLSCompliant(false)]
        protected PmdAnalysisProgressUpdatedEventArgs(ISerializationInfo info, StreamingContext context)
        {
            this.cancel = info.GetBoolean("cancel");
            this.percentCompleted = info.GetDouble("percentCompleted");
        }

        /// <summary>
        /// Initializes a new instance of the PmdAnalysisProgressUpdatedEventArgs class
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected PmdAnalysisProgressUpdatedEventArgs(SerializationInfo info, StreamingContext context)
        {
            this.cancel = info.GetBoolean("cancel");
            this.percentCompleted = info.GetDouble("percentCompleted");
        }

        /// <summary>
        /// Gets or sets a value indicating whether to cancel
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.cancel;
            }

            set
            {
                this.cancel = value;
            }
        }

        /// <summary>
        /// Gets or sets percentCompleted
        /// </summary>
        public double PercentCompleted
        {
            get
            {
                return this.percentCompleted;
            }

            set
            {
                this.percentCompleted = value;
            }
        }

        /// <summary>
        /// Serialize this object
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        [System.CLSCompliant(false)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("cancel", this.cancel);
            info.AddValue("percentCompleted", this.percentCompleted);
        }
    }
}
