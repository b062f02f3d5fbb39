namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Represents the status of the allow loop start and loop end 
    /// </summary>
    internal class AllowLoopStatus
    {
        /// <summary>
        ///  Gets or sets a value indicating whether boolean value to allow or deny loop start
        /// </summary>
        internal bool AllowLoopStart { get; set; }

        /// <summary>
        ///  Gets or sets a value indicating whether boolean value to allow or deny loop end
        /// </summary>
        internal bool AllowLoopEnd { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AllowLoopStatus"/> class.
        /// </summary>
        /// <param name="allowLoopStart">Value which allows or denies setting loop start</param>
        /// <param name="allowLoopEnd">Value which allows or denies setting loop end</param>
        internal AllowLoopStatus(bool allowLoopStart, bool allowLoopEnd)
        {
            // Both flags are fixed only at construction here; the setters still allow later
            // changes by any code in the assembly.
            this.AllowLoopStart = allowLoopStart;
            this.AllowLoopEnd = allowLoopEnd;
        }
    }
}
