/*
 * A reference power for one device and wavelength, with its factory; only Value can change after
 * creation.
 */
namespace Ralsanex.Mpc.Instruments.Models
{
    public interface IRefPower
    {
        int ID { get; }
        int DeviceID { get; }
        int Wvl { get; }
        double Value { get; set; }
    }
    public interface IRefPowerFactory
    {
        IRefPower CreateRefPower(int deviceID, int wvl, double value);
    }
}
