/*
 * One threshold value in one unit, together with its Min and Max bounds, all as doubles.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IThresholdUnitItem
    {
        #region methods
        double      Value     { get; }
        double      Min       { get; }
        double      Max       { get; }
        #endregion methods
    }
}
