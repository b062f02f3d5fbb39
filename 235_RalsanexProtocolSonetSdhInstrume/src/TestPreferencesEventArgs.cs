/*
 * Payload for TestPreferences notify-update events. It implements ITestPreferences, so it has the
 * same members as the wrapper. Every getter, setter and method throws NotImplementedException,
 * though. A handler can take the event as a sign of change but cannot read or set any preference
 * through this object. It holds no fields of its own.
 */
using System;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class TestPreferencesEventArgs :
        BaseConfigurationEventArgs, ITestPreferences
    {
        /// <summary>
        /// Takes no arguments and stores no state.
        /// </summary>
        public TestPreferencesEventArgs()
        { }

        [RecordableAttribute(false)]
        public Interop.ComPdhBackgroundList GetAvailablePdhBackground()
        {
            throw new NotImplementedException();
        }

        [RecordableAttribute(false)]
        public Interop.ComSdhBackgroundList GetAvailableSdhHopBackground()
        {
            throw new NotImplementedException();
        }

        [RecordableAttribute(false)]
        public Interop.ComSdhBackgroundList GetAvailableSdhLopBackground()
        {
            throw new NotImplementedException();
        }

        public Interop.EPdhBackgrounds PdhBackground
        {
            get
            {
                throw new NotImplementedException();
            }
            // Setting throws as well, so assigning a background through the event args changes
            // nothing.
            set
            {
                throw new NotImplementedException();
            }
        }

        public Interop.ESdhBackgrounds SdhHopBackground
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public Interop.ESdhBackgrounds SdhLopBackground
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Both accessors throw, just like the other members.
        /// </summary>
        public bool Sts1StuffColumnStatus
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
    }
}
