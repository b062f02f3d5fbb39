/*
 * Pass/fail limits for one wavelength. Minimum and maximum loss and power each have a value, an
 * enabled flag and a separate WhenEnabled reading, one for each of the four TestCfgWvlFlags bits.
 */
namespace Ralsanex.Mpc.Instruments.Models
{
    public interface ITestCfgWvl
    {
        int ID { get; }
        int Wvl { get; }
        double MinLoss { get; set; }
        bool MinLossEnabled { get; set; }
        double MinLossWhenEnabled { get; }
        double MaxLoss { get; set; }
        bool MaxLossEnabled { get; set; }
        double MaxLossWhenEnabled { get; }
        double MinPower { get; set; }
        bool MinPowerEnabled { get; set; }
        double MinPowerWhenEnabled { get; }
        double MaxPower { get; set; }
        bool MaxPowerEnabled { get; set; }
        double MaxPowerWhenEnabled { get; }
    }
}
