namespace Ralsanex.Opm.TestConfigurations
{
    /// <summary>
    /// Index bookkeeping for the test configuration slots on a module. Every field is an unsigned
    /// 16-bit value, so it ranges from 0 to 65535.
    /// </summary>
    public struct TestConfigStats
    {
        /// <summary>
        /// Left uninitialised, so every field is zero. CompareTo against Empty reports whether
        /// nothing has been filled in yet.
        /// </summary>
        public static readonly TestConfigStats Empty;

        /// <summary>
        /// Gets or sets the last index used by the module.
        /// </summary>
        public ushort NextTestConfigIndex { get; set; }

        /// <summary>
        /// Gets or sets the oldest test configuration index to be deleted.
        /// </summary>
        public ushort TestConfigToDelete { get; set; }

        /// <summary>
        /// Gets or sets the number of test configurations the module has on board.
        /// </summary>
        public ushort ActiveTestConfigCount { get; set; }

        /// <summary>
        /// Gets or sets the number of available slots for additional test configurations.
        /// </summary>
        public ushort TestConfigAvailableSlots { get; set; }

        /// <summary>
        /// Gets or sets the oldest test configuration index.
        /// </summary>
        public ushort FirstTestConfigIndex { get; set; }

        /// <summary>
        /// Determines whether these statistics are equal to the given ones.
        /// </summary>
        /// <param name="obj">The statistics to compare with.</param>
        public bool CompareTo(TestConfigStats obj)
        {
            // Compares field by field. The struct does not override Equals, so use this method for
            // value comparison.
            return ActiveTestConfigCount == obj.ActiveTestConfigCount
                && TestConfigToDelete == obj.TestConfigToDelete
                && TestConfigAvailableSlots == obj.TestConfigAvailableSlots
                && FirstTestConfigIndex == obj.FirstTestConfigIndex
                && NextTestConfigIndex == obj.NextTestConfigIndex;
        }
    }
}
