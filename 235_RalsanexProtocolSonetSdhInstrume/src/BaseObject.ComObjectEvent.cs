using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    public abstract partial class BaseObject {
        private partial class ComObjectEvent {
            /// <summary>Hooks the interface object's update notice to the wrapper, which it holds weakly.</summary>
            public ComObjectEvent(BaseObject obj, IBaseObject comObject) {
                this.obj = new WeakReference(obj);
                this.comObject = comObject;
                IBaseObjectEvents_Event baseObjectEvent = comObject as IBaseObjectEvents_Event;
                if (baseObjectEvent != null) {
                    notifyUpdateDelegate = new IBaseObjectEvents_NotifyUpdateEventHandler(comObject_NotifyUpdate);
                    baseObjectEvent.NotifyUpdate += notifyUpdateDelegate;
                }
            }
        }
    }
}
