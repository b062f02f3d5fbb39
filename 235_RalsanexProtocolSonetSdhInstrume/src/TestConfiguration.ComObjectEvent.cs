using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public partial class TestConfiguration
    {
        private partial class ComObjectEvent
        {
            /// <summary>Hooks the configuration's node events to the wrapper, which it holds weakly.</summary>
            public ComObjectEvent(TestConfiguration obj, ITestConfiguration comObject)
            {
                this.obj = new WeakReference(obj);
                this.comObject = comObject;
                ITestConfigurationEvents_Event comObjectAsEvent = comObject as ITestConfigurationEvents_Event;
                if (comObjectAsEvent != null)
                {
                    this.nodeAddedDelegate = new ITestConfigurationEvents_NodeAddedEventHandler(this.comObject_NodeAdded);
                    comObjectAsEvent.NodeAdded += this.nodeAddedDelegate;
                    this.nodeChangedDelegate = new ITestConfigurationEvents_NodeChangedEventHandler(this.comObject_NodeChanged);
                    comObjectAsEvent.NodeChanged += this.nodeChangedDelegate;
                    this.nodeRemovedDelegate = new ITestConfigurationEvents_NodeRemovedEventHandler(this.comObject_NodeRemoved);
                    comObjectAsEvent.NodeRemoved += this.nodeRemovedDelegate;
                }
            }
        }
    }
}
