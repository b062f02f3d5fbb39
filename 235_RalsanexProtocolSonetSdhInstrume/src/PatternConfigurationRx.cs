/*
 * Gives read-write access to the receive pattern settings (the pattern, its inversion, a user
 * pattern index and a live-receive flag) by passing each get and set to the wrapped COM object. It
 * also lists the patterns the COM object offers as a PatternList. When the base class reports an
 * update, OnNotifyUpdate raises a new PatternConfigurationRxEventArgs through OnBaseNotifyUpdate.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region PatternConfigurationRx

    public class PatternConfigurationRx : BaseConfiguration, IPatternConfigurationRx
    {
        private readonly IPatternConfigurationRx comObject;      // The underlying COM object

        #region Constructors

        internal PatternConfigurationRx(IPatternConfigurationRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        //
        // Notification
        //
        #region Notification

        [Recordable(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            PatternConfigurationRxEventArgs e = new PatternConfigurationRxEventArgs();

            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IPatternConfigurationRx Members

        public bool InvertedPatternStatus
        {
            get
            {
                return comObject.InvertedPatternStatus;
            }

            set
            {
                comObject.InvertedPatternStatus = value;
            }
        }

        public EPattern Pattern
        {
            get
            {
                return comObject.Pattern;
            }

            set
            {
                comObject.Pattern = value;
            }
        }

        [Recordable(false)]
        public ComPatternList GetAvailablePatterns()
        {
            // Builds a new PatternList from the COM result on every call.
            return new PatternList(comObject.GetAvailablePatterns());
        }

        #endregion

        /// <summary>
        /// Forwarded to the COM object as given, with no range check in this class.
        /// </summary>
        public int CurrentUserPatternIndex
        {
            get { return comObject.CurrentUserPatternIndex; }
            set { comObject.CurrentUserPatternIndex = value; }
        }

        public bool ReceiveLiveStatus
        {
            get { return comObject.ReceiveLiveStatus; }
            set { comObject.ReceiveLiveStatus = value; }
        }
    }

    #endregion
}
