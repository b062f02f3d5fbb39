namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Module ids (the id of the identification EEPROM) the detection tells OTDR modules apart by.
    /// </summary>
    /// <remarks>
    /// The tree gives no id for the FTB-7500 NGG OTDR module; -1 is one no module reports, so the
    /// applications offered only on that module are offered on none until its id is set here.
    /// </remarks>
    internal enum ProductId
    {
        FTB7500NggOtdr = -1
    }
}
