using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Xunit;

namespace OtdrF200.Tests
{
    /// <summary>
    /// 053: the on-screen numeric keypad dialog opened by VirtualKeyboard.ShowKeyboard.
    /// </summary>
    public class VirtualKeyboardTests
    {
        [Fact]
        public void IntegerKeypadAcceptsOnlyValuesInRangeAndStaysOpenWhileTheCallerRefuses()
        {
            VirtualKbdSettings settings = new VirtualKbdSettings();
            settings.KeyboardType = KeyboardType.IntegerValue;
            settings.MinValue = 0;
            settings.MaxValue = 100;
            VirtualKeyboard keyboard = new VirtualKeyboard();
            keyboard.KeyboardSettings = settings;
            keyboard.DisplayKeyboard = true;
            bool accept = false;
            keyboard.ExternalValidationSource = (sender, args) => args.IsValid = accept;
            using (Form owner = new Form())
            {
                owner.Show();
                keyboard.ShowKeyboard(owner);
                Form dialog = (Form)Control.FromHandle(keyboard.Handle);
                Control text = dialog.Controls.Find("txtField", true)[0];
                Button ok = (Button)dialog.Controls.Find("btnOK", true)[0];

                text.Text = "150";
                Assert.False(ok.Enabled);
                text.Text = "42";
                Assert.True(ok.Enabled);

                ok.PerformClick();
                Assert.NotEqual(IntPtr.Zero, keyboard.Handle);

                accept = true;
                ok.PerformClick();
                Assert.Equal(IntPtr.Zero, keyboard.Handle);
                Assert.False(keyboard.Cancelled);
                Assert.Equal(42L, keyboard.EnteredValue);
            }
        }
    }
}
