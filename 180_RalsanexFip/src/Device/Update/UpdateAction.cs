/*
 * Lists update outcomes, telling firmware from software and a required update from a recommended
 * one.
 */
#pragma warning disable 1591
namespace Ralsanex.Fip.Device.Update
{
    public enum UpdateAction
    {
        None = 0,
        FirmwareUpdateRequired = 1,
        FirmwareUpdateRecommended = 2,
        SoftwareUpdateRequired = 3,
        SoftwareUpdateRecommended = 4,
    }
}
#pragma warning restore 1591
