namespace Ralsanex.Protocol.Detection
{
    /// <summary>
    /// Casing codes of the protocol modules outside the platform's list: Nitrogen, a module with no casing of its own,
    /// and Oxygen, an AXS casing.
    /// </summary>
    internal enum ModuleCasingOptions : byte
    {
        Nitrogen = 0x40,
        Oxygen = 0x80
    }
}
