using System;

namespace Ralsanex.Protocol.Design.Instrument
{
    public abstract partial class BaseObject
    {
        private partial class ComObjectEvent
        {
            /// <summary>
            /// Connects the wrapper to its COM object's notifications: the XML-string NotifyUpdate of the first
            /// event interface, or ObjectChanged of the second; Dispose disconnects the same one.
            /// </summary>
            public ComObjectEvent(BaseObject obj, Ralsanex.Protocol.Instrument.Interop.IBaseObject comObject, bool useXmlNotification)
            {
                this.obj = new WeakReference(obj);
                this.comObject = comObject = ComEventSource.Get(comObject);
                m_useXmlNotification = useXmlNotification;

                if (useXmlNotification)
                {
                    Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event eventBase = comObject as Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event;
                    if (eventBase != null)
                    {
                        notifyUpdateDelegate = new Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_NotifyUpdateEventHandler(comObject_NotifyUpdate);
                        eventBase.NotifyUpdate += notifyUpdateDelegate;
                    }
                }
                else
                {
                    Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event eventBase2 = comObject as Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event;
                    if (eventBase2 != null)
                    {
                        objectChangedDelegate = new Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_ObjectChangedEventHandler(comObject_ObjectChanged);
                        eventBase2.ObjectChanged += objectChangedDelegate;
                    }
                }
            }
        }
    }
}
