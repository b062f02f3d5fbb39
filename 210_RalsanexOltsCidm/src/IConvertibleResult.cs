namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Interface that must be implemented by result classes to support conversion operations between
    /// OLTSx and CIDM.
    /// </summary>
    public interface IConvertibleResult<TOltsx>
    {
        /// <summary>
        /// Implementations fill the current instance from the given OLTSx result rather than
        /// returning a new object.
        /// </summary>
        void LoadFromOltsx(TOltsx oltsxResult);

        TOltsx ToOltsx();
    }
}
