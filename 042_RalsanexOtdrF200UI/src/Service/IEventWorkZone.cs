/*
 * Work zone contract that enables or disables the event, trace info, edit trace and span tabs,
 * each through its own call.
 */
using System;

namespace Ralsanex.Otdr.F200.UI.Service
{
    public interface IEventWorkZone
    {
        void EnableEventTab(Boolean enable);
        void EnableTraceInfoTab(Boolean enable);
        void EnableEditTraceTab(Boolean enable);
        void EnableSpanTab(Boolean enable);
    }
}
