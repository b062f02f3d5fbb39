/*
 * Unframed lane setups of four, ten or twenty lanes, implicitly numbered 0 to 2.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    public enum UnframedLaneConfiguration
    {
        FourLane,
        Tenlane,
        TwentyLane
    }
}
