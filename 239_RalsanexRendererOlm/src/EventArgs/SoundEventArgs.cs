/*
 * Event data naming which SoundMode to play, fixed at construction.
 */
namespace Ralsanex.Renderer.Olm.EventArgs
{
    using System;

    public class SoundEventArgs
        : EventArgs
    {
        public SoundEventArgs(SoundMode soundMode)
        {
            this.SoundMode = soundMode;
        }

        public SoundMode SoundMode { get; private set; }
    }
}
