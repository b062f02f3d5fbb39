/*
 * Pairs a byte delay value with its display text; ToString returns the text, so anything rendering
 * the object that way shows the label.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.Settings
{
    public class DelayInfo
    {
        public DelayInfo(byte value, string display)
        {
            Value = value;
            Display = display;
        }

        public byte Value { get; }
        public string Display { get; }

        public override string ToString()
        {
            return Display;
        }
    }
}
