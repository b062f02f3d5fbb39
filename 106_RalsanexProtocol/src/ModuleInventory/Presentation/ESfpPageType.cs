/*
 * Selects one of two SFP port pages, with SfpPort1 as 0 and SfpPort2 as 1.
 */
namespace Ralsanex.Protocol.ModuleInventory.Presentation
{
    public enum ESfpPageType
    {
        SfpPort1,
        SfpPort2
    }
}
