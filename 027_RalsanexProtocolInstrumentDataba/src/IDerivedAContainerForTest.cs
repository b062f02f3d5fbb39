/*
 * Subtype of the base test container that adds two uint values of its own.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDerivedAContainerForTest : IBaseContainerForTest
    {
        #region --- Public Properties ---

        uint Data1DerivedA { get; }
        uint Data2DerivedA { get; }

        #endregion
    }
}
