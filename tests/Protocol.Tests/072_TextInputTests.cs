using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Selnerix.Windows.Controls;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The keypad dialogs' value rules (072) that the configuration entries rest on: a value is taken only
    /// when it fits the entry's mask.
    /// </summary>
    public class TextInputTests
    {
        private static void Accept(object sender, TextInputValidationArgs args)
        {
            args.IsValid = true;
        }

        [Fact]
        public void IpAddressEntryTakesADottedAddressAndRefusesText()
        {
            var manager = new VirtualKeyboardFactory().CreateIpAddressTextInputManager("0.0.0.0", "255.255.255.255", "IP", Accept);

            manager.Text = "192.168.1.10";

            Assert.Equal("192.168.1.10", manager.Text);
            Assert.ThrowsAny<Exception>(() => manager.Text = "not an address");
        }

        [Fact]
        public void MacAddressEntryTakesSixHexBytesAndRefusesDashes()
        {
            var manager = new VirtualKeyboardFactory().CreateMacAddressTextInputManager("00:00:00:00:00:00", "FF:FF:FF:FF:FF:FF", "MAC", Accept);

            manager.Text = "00:1A:2B:3C:4D:5E";

            Assert.Equal("00:1A:2B:3C:4D:5E", manager.Text);
            Assert.ThrowsAny<Exception>(() => manager.Text = "00-1A-2B-3C-4D-5E");
        }

        [Fact]
        public void FloatEntryShowsAZeroExponentWithoutItsSign()
        {
            var manager = new VirtualKeyboardFactory().CreateFloatTextInputManager(MaskTree.MASK_STRING_EXPONENTIAL, "0", "9.9E99", "Rate", Accept);

            manager.Text = "1.5E00";

            Assert.Equal("1.5E00", manager.Text);
        }
    }
}
