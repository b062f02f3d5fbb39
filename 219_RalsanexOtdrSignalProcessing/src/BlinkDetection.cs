/*
 * Tracks whether a detected tone is switching on and off. Each photocurrent sample goes through
 * ToneDetection to find its highest tone, and a nonzero frequency counts as signal present. Update
 * counts changes in that presence: the state moves to On after four changes and falls back to Off
 * when presence stays the same for more than three seconds. DetectHightestToneAndBlink reports the
 * state and holds the last nonzero frequency while the state is On or Unknown, so the off gaps of
 * a blinking tone do not read as zero.
 */
namespace Ralsanex.Otdr.SignalProcessing
{
  #region References
  using Ralsanex.Otdr;
  using Ralsanex.Otdr.PowerValue;
  using Ralsanex.Otdr.Value;
  using System;
  #endregion

  public class BlinkDetection
  {
    #region Member Fields

    private BlinkState blinking;
    private DateTime timeSinceLastChange;
    private bool currentSignalValue;
    private bool firstChangeDetected;
    private readonly uint periodDelay = 4;
    private readonly double constantSignalWaitTime = 3.0;
    private Frequency currentFrequency;
    private int modulationChangeCount;

    #endregion

    #region Constructors and Destructors

    public BlinkDetection() { }

    #endregion

    #region Enums

    public enum BlinkState
    {
      Unknown,

      On,

      Off
    }

    #endregion

    #region Public Properties

    public BlinkState Blinking
    {
      get
      {
        return blinking;
      }
    }

    #endregion

    #region Private Methods

    private void Update(bool signalValue, DateTime timestamp)
    {
      if (signalValue == currentSignalValue) {
        // A zero-tick timestamp forces Off at once. Example: after a change at 0 s, an unchanged
        // sample at 3.5 s exceeds the 3 s wait, so the state becomes Off and counting starts
        // again.
        if ((timestamp.Ticks == 0) || ((timestamp - timeSinceLastChange) > TimeSpan.FromSeconds(constantSignalWaitTime))) {
          blinking = BlinkState.Off;
          firstChangeDetected = false;
          modulationChangeCount = 0;
        }
      }
      else {
        // The first change only starts the timing and leaves the state Unknown; the count toward
        // four starts with the next change.
        if (!firstChangeDetected) {
          blinking = BlinkState.Unknown;
          timeSinceLastChange = timestamp;
          currentSignalValue = signalValue;
          firstChangeDetected = true;
          modulationChangeCount = 0;
        }
        else {
          if ((signalValue && !currentSignalValue) || (!signalValue && currentSignalValue)) {
            modulationChangeCount++;

            if (modulationChangeCount >= periodDelay) {
              blinking = BlinkState.On;
            }
            timeSinceLastChange = timestamp;
            currentSignalValue = signalValue;
          }
        }
      }
    }

    private void Update(Frequency frequency, DateTime timestamp)
    {
      this.Update(frequency.Value != 0, timestamp);
    }

    #endregion

    #region Public Methods

    public Frequency DetectHightestToneAndBlink(Photocurrent value, out BlinkState isBlinking)
    {
      Frequency frequency = ToneDetection.DetectHighestTone(value);
      // The sample's Tag must be a ValueLink, because its timestamp drives all of the timing.
      ValueLink valueLink = value.Tag as ValueLink;

      this.Update(frequency, valueLink.Timestamp);

      if ((this.blinking == BlinkState.Off) || (this.blinking == BlinkState.Unknown)) {
        isBlinking = BlinkState.Off;
      }
      else {
        isBlinking = BlinkState.On;
      }

      // While the state is On or Unknown, a zero reading returns the held frequency instead of
      // zero.
      if ((this.blinking == BlinkState.On) || (this.blinking == BlinkState.Unknown)) {
        if (frequency.Value == 0) {
          return currentFrequency;
        }
      }

      if ((this.blinking == BlinkState.Off) || frequency.Value != 0) {
        currentFrequency = frequency;
      }

      return currentFrequency;
    }

    #endregion
  }
}
