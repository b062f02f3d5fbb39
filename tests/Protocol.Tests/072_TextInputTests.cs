using System;
using System.Linq;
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

        [Fact]
        public void AClearedNumberTakesTheNextDigitInPlaceOfTheZeroItShows()
        {
            // A numeric keypad's Del on the whole value, or Back after its last digit: the field shows the mask's 0,
            // which the next digit replaces (the integer entries' presenter, e.g. the new pointer value).
            var mask = new MaskTree { MaskString = new Ralsanex.Protocol.Application.ModelServices.ValueTranslatorDecimal().MaskString };
            var helper = new Ralsanex.Kernos.Windows.Controls.FieldEditionHelper(mask, Ralsanex.Kernos.Windows.Controls.KeypadMap.Numeric, true);
            mask.SetString("5");
            int start = 0, length = 1;
            helper.Delete(ref start, ref length);
            helper.AddNumericKey(System.Windows.Forms.Keys.D3, ref start, ref length);
            Assert.Equal("3", helper.GetString());

            start = 1;
            length = 0;
            helper.Backspace(ref start, ref length);
            helper.AddNumericKey(System.Windows.Forms.Keys.D7, ref start, ref length);
            Assert.Equal("7", helper.GetString());

            // Back that leaves a digit keeps the caret after it.
            mask.SetString("12");
            start = 2;
            helper.Backspace(ref start, ref length);
            helper.AddNumericKey(System.Windows.Forms.Keys.D3, ref start, ref length);
            Assert.Equal("13", helper.GetString());
        }

        [Fact]
        public void AClearedIpFieldTakesTheNextDigitInPlaceOfTheZeroItShows()
        {
            // The IP address keypad (Ping's destination): Back after an octet's last digit, or Del on its only one,
            // leaves the mask's 0 selected, which the next digit replaces; a Back that leaves a digit does not.
            var mask = new MaskTree { MaskString = MaskStrings.IpAddressMask };
            var control = new IpKeys();
            new IpAddressEditionControlPresenter(mask, control, new MaskRangeTextInputSettings(MaskStrings.IpAddressMask, "0.0.0.0", "255.255.255.255", null, "IP"), Ralsanex.Kernos.Windows.Controls.KeypadMap.Ipv4Address);
            control.Press(System.Windows.Forms.Keys.D1, System.Windows.Forms.Keys.D9, System.Windows.Forms.Keys.Back, System.Windows.Forms.Keys.Back, System.Windows.Forms.Keys.D1, System.Windows.Forms.Keys.D9);
            Assert.Equal("19.0.0.0", mask.GetString());

            control.Start = 3;
            control.Length = 1;
            control.Press(System.Windows.Forms.Keys.D7, System.Windows.Forms.Keys.Left, System.Windows.Forms.Keys.Delete, System.Windows.Forms.Keys.D8);
            Assert.Equal("19.8.0.0", mask.GetString());

            control.Start = 2;
            control.Length = 0;
            control.Press(System.Windows.Forms.Keys.Back, System.Windows.Forms.Keys.D3);
            Assert.Equal("13.8.0.0", mask.GetString());
        }

        [Fact]
        public void PreviousIpsListsTheEarlierAddressesAndAPickPutsOneInTheBox()
        {
            // The IP address keypad opened again after 127.0.0.1 was entered (Ping's destination): Previous IPs drops down
            // a button per earlier address inside its box (it opened an empty box, the list beyond it); a pick sets it.
            var mask = new MaskTree { MaskString = MaskStrings.IpAddressMask };
            var control = new IpAddressEditionControl();
            new IpAddressEditionControlPresenter(mask, control, new MaskRangeTextInputSettings(MaskStrings.IpAddressMask, "0.0.0.0", "255.255.255.255",
                new TextInputPresets { new TextInputPreset("127.0.0.1"), new TextInputPreset("10.0.0.2") }, "IP"), Ralsanex.Kernos.Windows.Controls.KeypadMap.Ipv4Address);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (var form = new System.Windows.Forms.Form { ClientSize = control.Size })
            {
                form.Controls.Add(control);
                form.Show();
                var button = (XComboButton)control.GetType().GetField("m_btnPreviousIps", flags).GetValue(control);
                typeof(XComboButton).GetMethod("OnClick", flags).Invoke(button, new object[] { EventArgs.Empty });
                System.Windows.Forms.Application.DoEvents();
                var dropDown = (System.Windows.Forms.ToolStripDropDown)typeof(XComboButton).GetField("m_xComboButtonToolStripDropDown", flags).GetValue(button);
                var list = (System.Windows.Forms.Control)typeof(XComboButton).GetField("m_xComboButtonDropDownWindow", flags).GetValue(button);
                var shown = list.Controls.Cast<System.Windows.Forms.Control>().Where(element => dropDown.ClientRectangle.Contains(new System.Drawing.Rectangle(list.Left + element.Left, list.Top + element.Top, element.Width, element.Height)));

                Assert.Equal(new[] { "127.0.0.1", "10.0.0.2" }, shown.Select(element => element.Text));
                Assert.True(dropDown.Height < list.Height + 10, "the box is " + dropDown.Size + " for a list of " + list.Size);
                typeof(System.Windows.Forms.Control).GetMethod("OnClick", flags).Invoke(list.Controls[0], new object[] { EventArgs.Empty });
                Assert.Equal("127.0.0.1", mask.GetString());
                dropDown.Dispose();
            }
        }

        [Fact]
        public void DurationHoursWrapAfterTwentyThreeAndIsoTimeIgnoresAmPmKeys()
        {
            // The EtherSAM test duration (days:hours:minutes:seconds): Up on 23 hours gives 00 hours.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var assembly = typeof(VirtualKeyboardFactory).Assembly;
            var duration = new MaskTree { MaskString = MaskStrings.TimeDayHourMinutesSecondsMaskNoD };
            duration.SetString("01:23:00:00");
            var durationControl = Activator.CreateInstance(assembly.GetType("Ralsanex.Kernos.UI.Framework.TextInput.DurationEditionControl"), true);
            Activator.CreateInstance(assembly.GetType("Ralsanex.Kernos.UI.Framework.TextInput.DurationEditionControlPresenter"), duration, DurationFormatType.DurationDhms, durationControl,
                new MaskRangeTextInputSettings("", "00d:00:00:05", "30d:00:00:00", null, "Duration"), Ralsanex.Kernos.Windows.Controls.KeypadMap.Time);
            typeof(EditionControl).GetMethod("OnEditionControlSpecialKeyPress", flags).Invoke(durationControl, new object[] { System.Windows.Forms.Keys.Up, 3, 2 });
            Assert.Equal("01:00:00:00", duration.GetString());

            // An ISO time keeps its 24-hour value when 'a' or 'p' is typed.
            var time = new MaskTree { MaskString = MaskStrings.TimeHourMinutesSecondsMaskISO };
            time.SetString("13:45:00");
            var timeControl = new EditionControl();
            Activator.CreateInstance(assembly.GetType("Ralsanex.Kernos.UI.Framework.TextInput.TimeEditionControlPresenter"), time, TimeFormatType.Iso, timeControl,
                new MaskRangeTextInputSettings("", "00:00:00", "23:59:59", null, "Time"), Ralsanex.Kernos.Windows.Controls.KeypadMap.Time);
            typeof(EditionControl).GetMethod("OnEditionControlNormalKeyPress", flags).Invoke(timeControl, new object[] { 'p', 0, 0 });
            Assert.Equal("13:45:00", time.GetString());
        }

        private sealed class IpKeys : IpAddressEditionControl
        {
            public int Start, Length;

            public override void SetSelectionState(int selectionStart, int selectionLenght)
            {
                Start = selectionStart;
                Length = selectionLenght;
                base.SetSelectionState(selectionStart, selectionLenght);
            }

            public void Press(params System.Windows.Forms.Keys[] keys)
            {
                foreach (System.Windows.Forms.Keys key in keys)
                    OnEditionControlSpecialKeyPress(key, Start, Length);
            }
        }

        [Fact]
        public void AClearedDecimalTakesTheNextDigitsInPlaceOfTheZeroItShows()
        {
            // Back after each integer digit of 200.0 (052's No Defect Time: a three-decimal float mask, the decimal
            // keypad), or Del on the integer digits: the field shows 0.0, and 200 typed then reads 200.0.
            var mask = new MaskTree { MaskString = MaskStrings.FloatMask3Decimal };
            var helper = new Ralsanex.Kernos.Windows.Controls.FieldEditionHelper(mask, Ralsanex.Kernos.Windows.Controls.KeypadMap.Floating, true);
            mask.SetString("200.0");
            int start = 3, length = 0;
            for (int i = 0; i < 3; i++)
                helper.Backspace(ref start, ref length);
            foreach (var key in new[] { System.Windows.Forms.Keys.D2, System.Windows.Forms.Keys.D0, System.Windows.Forms.Keys.D0 })
                helper.AddNumericKey(key, ref start, ref length);
            Assert.Equal("200.0", helper.GetString());

            start = 0;
            length = 3;
            helper.Delete(ref start, ref length);
            helper.AddNumericKey(System.Windows.Forms.Keys.D5, ref start, ref length);
            Assert.Equal("5.0", helper.GetString());
        }

        [Fact]
        public void AKeypadBoxKeepsTheTextItsPresenterShowsOnOkAndOtherwiseTakesTheKeypadsText()
        {
            // The TU-number keypad reads back empty; its presenter re-shows the stored value while the dialog validates it.
            var presented = new KeypadBox { Text = "1" };
            presented.TextInputManager = new Keypad { Typed = "", OnOk = () => presented.Text = "3" };
            presented.Press();
            Assert.Equal("3", presented.Text);

            var plain = new KeypadBox { Text = "1" };
            plain.TextInputManager = new Keypad { Typed = "7" };
            plain.Press();
            Assert.Equal("7", plain.Text);
        }

        private sealed class KeypadBox : Ralsanex.Kernos.Windows.Controls.XTextBox
        {
            public void Press()
            {
                OnClick(EventArgs.Empty);
            }
        }

        private sealed class Keypad : Ralsanex.Kernos.Windows.Controls.ITextInputManager
        {
            public string Typed;
            public Action OnOk;

            public string Text
            {
                get { return Typed; }
                set { }
            }

            public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
            {
                if (OnOk != null)
                    OnOk();
                return System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
