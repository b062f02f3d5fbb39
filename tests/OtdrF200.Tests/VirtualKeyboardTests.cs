using System;
using System.Reflection;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Ralsanex.Selnerix.UI.VirtualKeyboard;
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

        [Fact]
        public void ExponentialKeypadTypesANegativeExponentAndRefusesOneBeyondTheDoubleRange()
        {
            VirtualKbdSettings settings = new VirtualKbdSettings();
            settings.KeyboardType = KeyboardType.ExponentialValue;
            settings.MinValue = 0;
            settings.MaxValue = 1000;
            VirtualKeyboard keyboard = new VirtualKeyboard();
            keyboard.KeyboardSettings = settings;
            keyboard.DisplayKeyboard = true;
            using (Form owner = new Form())
            {
                owner.Show();
                keyboard.ShowKeyboard(owner);
                Form dialog = (Form)Control.FromHandle(keyboard.Handle);
                Control text = dialog.Controls.Find("txtField", true)[0];
                Button ok = (Button)dialog.Controls.Find("btnOK", true)[0];
                NumericKeyboard pad = (NumericKeyboard)dialog.Controls.Find("kbdPad", true)[0];
                string sent = null;
                pad.KeyPressed += (sender, e) => sent = e.KeyPressed;

                // 1E999 overflowed the parse in the text handler.
                text.Text = "1E999";
                Assert.False(ok.Enabled);

                // The pad shows E- alone; it sent only E, so 1.5E-3 became 1.5E3.
                ((Button)dialog.Controls.Find("btnKey33", true)[0]).PerformClick();
                Assert.Equal("E-", sent);
                keyboard.CloseDialog();
            }
        }

        [Fact]
        public void AFullTextFieldStillRaisesKeyDownWithTheCaretAtItsEnd()
        {
            VirtualKbdSettings settings = new VirtualKbdSettings();
            settings.KeyboardType = KeyboardType.TextValue;
            settings.MaxCharCount = 4;
            settings.OriginalValue = "abcd";
            settings.SelectionStart = 4;
            VirtualKeyboard keyboard = new VirtualKeyboard();
            keyboard.KeyboardSettings = settings;
            keyboard.DisplayKeyboard = true;
            using (Form owner = new Form())
            {
                owner.Show();
                keyboard.ShowKeyboard(owner);
                Form dialog = (Form)Control.FromHandle(keyboard.Handle);
                TextBox text = (TextBox)dialog.Controls.Find("txtField", true)[0];
                Keys seen = Keys.None;
                text.KeyDown += (sender, e) => seen = e.KeyCode;
                Assert.Equal(4, text.SelectionStart);

                // The field's own key handling, as a key typed into it; its KeyDown handlers were skipped at the end.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, new object[] { new KeyEventArgs(Keys.End) });
                Assert.Equal(Keys.End, seen);
                keyboard.CloseDialog();
            }
        }
    }
}
