/*
 * Wraps a COM test injection object: RunningStatus and the two reset methods forward directly to
 * it. Its update notifications are re-raised through the base class with an empty
 * TestInjectionEventArgs.
 */
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Encapsulates the test injection interop COM object.
    /// </summary>
    public class TestInjection : BaseObject, ITestInjection
    {
        private readonly ITestInjection comObject;

        internal TestInjection(ITestInjection comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        [Recordable(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            // The updated XML is ignored, so subscribers are told only that something changed.
            TestInjectionEventArgs eventArgs = new TestInjectionEventArgs();
            OnBaseNotifyUpdate(eventArgs);
        }

        #region Implementation of ITestInjection

        public bool RunningStatus
        {
            get
            {
                return this.comObject.RunningStatus;
            }
            set
            {
                // Writes go straight to the COM object with no local copy, so a read always
                // returns the COM object's value.
                this.comObject.RunningStatus = value;
            }
        }

        public void ResetHistories()
        {
            this.comObject.ResetHistories();
        }

        public void ResetStatistics()
        {
            this.comObject.ResetStatistics();
        }

        #endregion Implementation of ITestInjection
    }
}
