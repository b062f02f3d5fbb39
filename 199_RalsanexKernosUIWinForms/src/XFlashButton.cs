/*
 * Button that flashes by swapping its Image between a flash background and the image it had when
 * flashing began, on a 400 ms timer. The flash image is chosen once, in the constructor, from two
 * resource sets by DpiHelper.ScaleFactor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms.Properties;

namespace Ralsanex.Kernos.UI.WinForms {
    public class XFlashButton : XButton {
        private Timer _flashTimer;
        private int _flashMaxTicks;
        private int _flashTick;
        private Image _originalBackImage;
        private readonly Image _flashBackImage;

        public XFlashButton() {
            var scaledImages = new ScaledImages(PDResources.FlashBackgroundImage, PDResources125.FlashBackgroundImage);
            _flashBackImage = scaledImages.GetScaledImage(new ScaleFactor(DpiHelper.ScaleFactor));
        }

        public void StartFlash(int flashTimes) {
            // Stopping first restores the previous image, so the image captured next is never the
            // flash image.
            StopFlash();

            // Each flash is one tick on and one tick off. Example: flashTimes 3 gives 6 ticks; the
            // seventh tick, with _flashTick at 6, stops the timer.
            _flashMaxTicks = flashTimes * 2;
            _originalBackImage = Image;
            _flashTimer = new Timer();
            _flashTimer.Interval = 400;
            _flashTimer.Tick += _flashTimer_Tick;
            _flashTimer.Enabled = true;
        }

        public void StopFlash() {
            if (_flashTimer != null) {
                _flashTimer.Enabled = false;
                _flashTimer.Dispose();
                _flashTimer = null;
                Reset();
            }
            _flashTick = 0;
        }

        private void _flashTimer_Tick(object sender, EventArgs e) {
            // Ignores a tick that arrives after StopFlash has released the timer.
            if (_flashTimer == null) {
                return;
            }
            if (_flashTick >= _flashMaxTicks) {
                StopFlash();
            } else {
                if (_flashTick % 2 == 0) {
                    Image = _flashBackImage;
                } else {
                    Reset();
                }
                _flashTick++;
            }
        }

        private void Reset() {
            Image = _originalBackImage;
        }
    }
}
