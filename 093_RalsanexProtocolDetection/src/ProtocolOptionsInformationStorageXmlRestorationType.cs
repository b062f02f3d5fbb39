/*
 * Two choices with implicit values: UseId is 0 and UseOptionIndex is 1.
 */
namespace Ralsanex.Protocol.Detection
{
    public enum ProtocolOptionsInformationStorageXmlRestorationType
    {
        UseId,
        UseOptionIndex
    }
}
