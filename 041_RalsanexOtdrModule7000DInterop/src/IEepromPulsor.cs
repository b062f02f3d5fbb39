namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// A pulsor of the transmitter section and the laser it drives.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface IEepromPulsor
    {
        /// <summary>The laser, read through the interface of the caller's module version.</summary>
        object Laser { get; }
    }
}
