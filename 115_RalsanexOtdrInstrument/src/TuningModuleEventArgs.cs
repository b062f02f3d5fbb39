using System;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Event arguments of the instrument's "TuningModule" event: the state of the module's tuning
    /// changed (the OLM and OTDR catalog instrument services pass it on as TuningModuleStateChanged).
    /// </summary>
    [Serializable]
    public class TuningModuleEventArgs : EventArgs
    {
        /// <summary>Gets or sets whether the tuning is completed (false: still tuning).</summary>
        public bool Completed { get; set; }
    }
}
