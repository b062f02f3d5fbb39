/*
 * Forwards test-preference reads and writes to a COM preferences object. The three background
 * settings and the Sts1StuffColumnStatus flag are read from it or written to it on every access,
 * with no caching or checks here. The three GetAvailable methods return whatever list the COM
 * object gives, without a managed wrapper. Notify updates reach base listeners as an empty
 * TestPreferencesEventArgs.
 */
using System.Runtime.Remoting;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class TestPreferences : BaseConfiguration, ITestPreferences
    {

        /// <summary>
        /// Typed reference to the same COM object that is passed to BaseConfiguration.
        /// </summary>
        private readonly ITestPreferences comObject;

        internal TestPreferences(ITestPreferences comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Listeners get a new TestPreferencesEventArgs that carries none of the data in
        /// updatedObjectXml.
        /// </summary>
        [RecordableAttribute(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            TestPreferencesEventArgs e = new TestPreferencesEventArgs();

            OnBaseNotifyUpdate(e);
        }

        /// <summary>
        /// Checks the configuration options that can applied
        ///  to the PDH background pattern
        /// </summary>
        [RecordableAttribute(false)]
        public Interop.ComPdhBackgroundList GetAvailablePdhBackground()
        {
            // Returns the COM list itself. Unlike TestLogger's record lists, it is not wrapped in
            // a managed class here.
            return this.comObject.GetAvailablePdhBackground();
        }

        /// <summary>
        /// Checks the configuration options that can applied
        ///  to the hop background pattern
        /// </summary>
        [RecordableAttribute(false)]
        public Interop.ComSdhBackgroundList GetAvailableSdhHopBackground()
        {
            return this.comObject.GetAvailableSdhHopBackground();
        }

        /// <summary>
        /// Checks the configuration options that can applied
        ///  to the lop background pattern
        /// </summary>
        [RecordableAttribute(false)]
        public Interop.ComSdhBackgroundList GetAvailableSdhLopBackground()
        {
            return this.comObject.GetAvailableSdhLopBackground();
        }

        /// <summary>
        /// The value is passed to the COM object unchanged, with no range check in this class.
        /// </summary>
        public Interop.EPdhBackgrounds PdhBackground
        {
            get
            {
                return this.comObject.PdhBackground;
            }
            set
            {
                this.comObject.PdhBackground = value;
            }
        }

        public Interop.ESdhBackgrounds SdhHopBackground
        {
            get
            {
                return this.comObject.SdhHopBackground;
            }
            set
            {
                this.comObject.SdhHopBackground = value;
            }
        }

        public Interop.ESdhBackgrounds SdhLopBackground
        {
            get
            {
                return this.comObject.SdhLopBackground;
            }
            set
            {
                this.comObject.SdhLopBackground = value;
            }
        }

        /// <summary>
        /// Read from and written to the COM object on each access.
        /// </summary>
        public bool Sts1StuffColumnStatus
        {
            get
            {
                return this.comObject.Sts1StuffColumnStatus;
            }
            set
            {
                this.comObject.Sts1StuffColumnStatus = value;
            }
        }
    }
}
