/*
 * Base test container with two uint values that the derived A and B container interfaces inherit.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IBaseContainerForTest
    {
        #region --- Public Properties ---

        uint Data1Base { get; }
        uint Data2Base { get; }

        #endregion
    }
}
