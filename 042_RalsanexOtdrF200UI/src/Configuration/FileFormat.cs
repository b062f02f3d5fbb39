namespace Ralsanex.Otdr.F200.UI.Configuration
{
    /// <summary>
    /// The file format of the stored file settings (File, Storage), kept as its number.
    /// </summary>
    public enum FileFormat
    {
        Dorlerex,
        Bellcore
    }
}
