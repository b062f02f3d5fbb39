/*
 * Second subtype of the base test container, with its own separate pair of uint values.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDerivedBContainerForTest : IBaseContainerForTest
    {
        #region --- Public Properties ---

        uint Data1DerivedB { get; }
        uint Data2DerivedB { get; }

        #endregion
    }
}
