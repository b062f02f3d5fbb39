/*
 * Test modes passed to the CurrentTestMode setters of the alarms and errors views.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    public enum InterfaceAlarmsErrorsCurrentTestMode
    {
        Sonet,
        Sdh,
        Dsn,
        Pdh,
        Other
    }
}
