/*
 * Referencing methods; Unknown comes first, so an unset value reads Unknown.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum ReferenceMethod
    {
        Unknown,
        OneCord,    
        TwoCord,
        ThreeCord,
        AdapterCord,
        EquipmentCord
    }
}
