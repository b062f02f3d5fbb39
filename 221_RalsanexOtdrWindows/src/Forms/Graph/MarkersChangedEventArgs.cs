namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Represents the <see cref="EventArgs"/> class used for the <b>Graph.MarkersChanged</b> event.
    /// </summary>
    public class MarkersChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Each marker keeps three fields: a changed flag, an X position and a Y value, all set by
        /// the constructor and writable later through the properties.
        /// </summary>
        private bool markerAChanged;
        private double markerAPosition;
        private double markerAValue;
        private bool markerBChanged;
        private double markerBPosition;
        private double markerBValue;
        /// <summary>
        /// The sub markers follow the same pattern as markers A and B and are filled independently
        /// of them.
        /// </summary>
        private bool subMarkerAChanged;
        private double subMarkerAPosition;
        private double subMarkerAValue;
        private bool subMarkerBChanged;
        private double subMarkerBPosition;
        private double subMarkerBValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkersChangedEventArgs"/> class.
        /// </summary>
        public MarkersChangedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkersChangedEventArgs"/> class.
        /// </summary>
        /// <param name="subMarkerAChanged">A value indicating whether the position or the value of the subMarkerA has changed.</param>
        /// <param name="markerAChanged">A value indicating whether the position or the value of the markerA has changed.</param>
        /// <param name="markerBChanged">A value indicating whether the position or the value of the markerB has changed.</param>
        /// <param name="subMarkerBChanged">A value indicating whether the position or the value of the subMarkerB has changed.</param>
        /// <param name="subMarkerA">The actual subMarkerA object (the tag of the subMarkerA).</param>
        /// <param name="markerA">The actual markerA object (the tag of the markerA).</param>
        /// <param name="markerB">The actual markerB object (the tag of the markerB).</param>
        /// <param name="subMarkerB">The actual subMarkerB object (the tag of the subMarkerB).</param>
        [System.CLSCompliant(false)]
        public MarkersChangedEventArgs(bool subMarkerAChanged, bool markerAChanged, bool markerBChanged, bool subMarkerBChanged, CursorTool subMarkerA, CursorTool markerA, CursorTool markerB, CursorTool subMarkerB)
        {
            // A null marker leaves its position and value at 0, so a listener cannot tell a
            // missing marker from one at zero; check the matching Changed flag instead.
            if (subMarkerA != null)
            {
                // Position and value are read once here, so later moves of the cursor do not
                // change these arguments.
                this.subMarkerAPosition = subMarkerA.XValue;
                this.subMarkerAValue = subMarkerA.YValue;
            }
            if (markerA != null)
            {
                this.markerAPosition = markerA.XValue;
                this.markerAValue = markerA.YValue;
            }
            if (markerB != null)
            {
                this.markerBPosition = markerB.XValue;
                this.markerBValue = markerB.YValue;
            }
            if (subMarkerB != null)
            {
                this.subMarkerBPosition = subMarkerB.XValue;
                this.subMarkerBValue = subMarkerB.YValue;
            }
            // The changed flags are stored whatever the marker objects are, so a flag can be true
            // while its position and value stay 0 because the marker was null.
            this.subMarkerAChanged = subMarkerAChanged;
            this.markerAChanged = markerAChanged;
            this.markerBChanged = markerBChanged;
            this.subMarkerBChanged = subMarkerBChanged;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the position or the value of the MarkerA has changed.
        /// </summary>
        /// <value>
        /// <b>True</b> if the position or the value of the MarkerA has changed; <br/>
        /// otherwise, <b>false</b>.
        /// </value>
        public bool MarkerAChanged
        {
            // The setter lets a handler clear or raise the flag after construction; it does not
            // touch the stored position or value.
            get { return this.markerAChanged; }
            set { this.markerAChanged = value; }
        }

        /// <summary>
        /// Gets or sets the position of the MarkerA.
        /// </summary>
        /// <value>A <see cref="double"/> representing the position of the MarkerA.</value>
        public double MarkerAPosition
        {
            get { return this.markerAPosition; }
            set { this.markerAPosition = value; }
        }

        /// <summary>
        /// Gets or sets the value (y axis) of the MarkerA.
        /// </summary>
        /// <value>A <see cref="double"/> representing the value of the MarkerA.</value>
        public double MarkerAValue
        {
            get { return this.markerAValue; }
            set { this.markerAValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the position or the value of the MarkerB has changed.
        /// </summary>
        /// <value>
        /// <b>True</b> if the position or the value of the MarkerB has changed; <br/>
        /// otherwise, <b>false</b>.
        /// </value>
        public bool MarkerBChanged
        {
            get { return this.markerBChanged; }
            set { this.markerBChanged = value; }
        }

        /// <summary>
        /// Gets or sets the position of the MarkerB.
        /// </summary>
        /// <value>A <see cref="double"/> representing the position of the MarkerB.</value>
        public double MarkerBPosition
        {
            get { return this.markerBPosition; }
            set { this.markerBPosition = value; }
        }

        /// <summary>
        /// Gets or sets the value (y axis) of the MarkerB.
        /// </summary>
        /// <value>A <see cref="double"/> representing the value of the MarkerB.</value>
        public double MarkerBValue
        {
            get { return this.markerBValue; }
            set { this.markerBValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the position or the value of the SubMarkerA has changed.
        /// </summary>
        /// <value>
        /// <b>True</b> if the position or the value of the SubMarkerA has changed; <br/>
        /// otherwise, <b>false</b>.
        /// </value>
        public bool SubMarkerAChanged
        {
            get { return this.subMarkerAChanged; }
            set { this.subMarkerAChanged = value; }
        }

        /// <summary>
        /// Gets or sets the position of the SubMarkerA.
        /// </summary>
        /// <value>A <see cref="double"/> representing the position of the SubMarkerA.</value>
        public double SubMarkerAPosition
        {
            get { return this.subMarkerAPosition; }
            set { this.subMarkerAPosition = value; }
        }

        /// <summary>
        /// Gets or sets the value (y axis) of the SubMarkerA.
        /// </summary>
        /// <value>A <see cref="double"/> representing the value of the SubMarkerA.</value>
        public double SubMarkerAValue
        {
            get { return this.subMarkerAValue; }
            set { this.subMarkerAValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the position or the value of the SubMarkerB has changed.
        /// </summary>
        /// <value>
        /// <b>True</b> if the position or the value of the SubMarkerB has changed; <br/>
        /// otherwise, <b>false</b>.
        /// </value>
        public bool SubMarkerBChanged
        {
            get { return this.subMarkerBChanged; }
            set { this.subMarkerBChanged = value; }
        }

        /// <summary>
        /// Gets or sets the position of the SubMarkerB.
        /// </summary>
        /// <value>A <see cref="double"/> representing the position of the SubMarkerB.</value>
        public double SubMarkerBPosition
        {
            get { return this.subMarkerBPosition; }
            set { this.subMarkerBPosition = value; }
        }

        /// <summary>
        /// Gets or sets the value (y axis) of the SubMarkerB.
        /// </summary>
        /// <value>A <see cref="double"/> representing the value of the SubMarkerB.</value>
        public double SubMarkerBValue
        {
            get { return this.subMarkerBValue; }
            set { this.subMarkerBValue = value; }
        }
    }
}
