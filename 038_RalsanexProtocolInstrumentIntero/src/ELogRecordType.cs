/*
 * Kind of log record: counter (0), alarm (1) or instant (2).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("36CAB8A4-C90A-47E3-AF9F-9948D3A1949D")]
    public enum ELogRecordType
    {
        ELogRecordTypeCounter = 0,

        ELogRecordTypeAlarm = 1,

        ELogRecordTypeInstant = 2
    }
}
