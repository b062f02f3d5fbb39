/*
 * Holds a brightness setting that starts at 50 with automatic adjustment on; Value has no range
 * check.
 */
namespace Ralsanex.Fip.Models.TestParameters
{
    public class BrightnessModel
    {
        private const int DEFAULT_BRIGHTNESS_VALUE = 50;

        public BrightnessModel()
        {
            Value = DEFAULT_BRIGHTNESS_VALUE;
            Auto = true;
        }

        public int Value { get; set; }
        public bool Auto { get; set; }
    }
}
