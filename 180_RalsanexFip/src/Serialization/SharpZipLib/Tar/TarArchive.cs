namespace Ralsanex.Fip.Serialization.SharpZipLib.Tar
{
    using ICSharpCode.SharpZipLib.Tar;

    /// <summary>
    /// Used to advise clients of 'events' while processing archives
    /// </summary>
    public delegate void ProgressMessageHandler(TarArchive archive, TarEntry entry, string message);
}
