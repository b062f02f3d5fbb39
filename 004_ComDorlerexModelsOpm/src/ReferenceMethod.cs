namespace Com.Dorlerex.Models.Opm
{
    /// <summary>
    /// Unknown is listed first, so it is 0, which is both the type default and the converter's
    /// fallback.
    /// </summary>
    public enum ReferenceMethod
    {
        Unknown,
        OneCord,    
        TwoCord,
        ThreeCord,
        AdapterCord,
        EquipmentCord,
        // The reference methods under their IEC names, as the OLTS file model (173) reads them: one cord (A1), adapter
        // cord (D1), equipment cord (D2), two cords (A2), three cords (A3).
        Method_A1 = OneCord, Method_D1 = AdapterCord, Method_D2 = EquipmentCord, Method_A2 = TwoCord, Method_A3 = ThreeCord
    }
}
