namespace Ralsanex.Protocol.Detection
{
    /// <summary>
    /// Casing codes as a module's identification memory stores them: the codes the platform's detection reads into
    /// <see cref="Kernos.Platform.Detection.ModuleCasing"/> (an FTB module burdened with a second board is one more
    /// FTB code).
    /// </summary>
    internal enum ModuleCasingDefs : byte
    {
        None = 1,
        Iq = 2,
        Iqs = 3,
        Ftb = 4,
        Axs = 6,
        FtbBurdened = 7
    }
}
