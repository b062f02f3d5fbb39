/*
 * Chooses which AcquisitionSequence subclass runs a test by reading the current test parameters
 * from IOlmTestParametersService. Both static methods count the wavelengths selected on the SM
 * dark and SM live ports. They then branch first on bidirectional loopback, then on the
 * SMPlusSMLive port, and last on favourite-channel automation or the MPO settings. Each call
 * returns a new instance and keeps no state between calls.
 */
namespace Ralsanex.Catalog.Olm
{
  public class AcquisitionSequenceFactory
  {
    /// <summary>
    /// A bidirectional loopback needs both the test parameters' loop fiber flag and the service's
    /// bidir flag. MPO is considered only outside that case, and only when loop fiber is unchecked.
    /// </summary>
    public static AcquisitionSequence Create(IOlmTestParametersService olmTestParametersService)
    {
      AcquisitionSequence acquisitionSequence;

      var testParameters = olmTestParametersService.TestParameters;

      var nbWaveLengthsLeft = 0;
      // A null wavelength array counts as zero selected wavelengths.
      if (testParameters.SelectedWavelengthsSMDarkPort.Wavelengths != null)
      {
        nbWaveLengthsLeft = testParameters.SelectedWavelengthsSMDarkPort.Wavelengths.Length;
      }

      var nbWaveLengthsRight = 0;
      if (testParameters.SelectedWavelengthsSMLivePort.Wavelengths != null)
      {
        nbWaveLengthsRight = testParameters.SelectedWavelengthsSMLivePort.Wavelengths.Length;
      }

      if (testParameters.IsLoopFiberChecked && olmTestParametersService.IsBidirLoopFiberChecked)
      {
        if (testParameters.Port.Equals(Port.SMPlusSMLive))
        {
          // Both ports need at least one wavelength here, so 1 dark + 1 live gives the sequencer,
          // but 2 dark + 0 live falls back to BidirLoopbackAcquisitionSequence.
          if (nbWaveLengthsLeft >= 1 && nbWaveLengthsRight >= 1)
          {
            acquisitionSequence = new SequencerBidirLoopbackAcquisitionSequence();
          }
          else
          {
            acquisitionSequence = new BidirLoopbackAcquisitionSequence();
          }
        }
        else
        {
          if (testParameters.AutomateFavoriteChannels &&
              testParameters.AllowAutomateFavoriteChannels)
          {
            acquisitionSequence = new FavoriteChannelsBidirLoopbackAcquisitionSequence();
          }
          else
          {
            acquisitionSequence = new BidirLoopbackAcquisitionSequence();
          }
        }
      }
      else
      {
        // Any nonzero MpoMultiFiberProcessingSelection enables MPO even when the switch is
        // unchecked. If loop fiber is checked but bidir is not, this step is skipped and the port
        // checks below decide.
        if (olmTestParametersService.IsUseMpoSwitchChecked || (int)olmTestParametersService.TestParameters.MpoMultiFiberProcessingSelection != 0)
        {
          if (!testParameters.IsLoopFiberChecked)
          {
            acquisitionSequence = new MpoAcquisitionSequence();
            return acquisitionSequence;
          }
        }
        if (testParameters.Port.Equals(Port.SMPlusSMLive))
        {
          // The live port must have a wavelength and the total must exceed one. For example, 0
          // dark + 2 live or 1 + 1 gives the sequencer, while 2 dark + 0 live or 0 + 1 gives
          // StandardAcquisitionSequence.
          if (nbWaveLengthsLeft + nbWaveLengthsRight > 1 && nbWaveLengthsRight > 0)
          {
            acquisitionSequence = new SequencerAcquisitionSequence();
          }
          else
          {
            acquisitionSequence = new StandardAcquisitionSequence();
          }
        }
        else
        {
          if (testParameters.AutomateFavoriteChannels &&
              testParameters.AllowAutomateFavoriteChannels)
          {
            acquisitionSequence = new FavoriteChannelsAcquisitionSequence();
          }
          else
          {
            acquisitionSequence = new StandardAcquisitionSequence();
          }
        }
      }

      return acquisitionSequence;
    }

    /// <summary>
    /// Makes the same choice as Create, but never returns an MPO or favourite-channel sequence.
    /// </summary>
    public static AcquisitionSequence CreateForTestFlow(IOlmTestParametersService olmTestParametersService)
    {
      AcquisitionSequence acquisitionSequence;

      var testParameters = olmTestParametersService.TestParameters;

      var nbWaveLengthsLeft = 0;
      if (testParameters.SelectedWavelengthsSMDarkPort.Wavelengths != null)
      {
        nbWaveLengthsLeft = testParameters.SelectedWavelengthsSMDarkPort.Wavelengths.Length;
      }

      var nbWaveLengthsRight = 0;
      if (testParameters.SelectedWavelengthsSMLivePort.Wavelengths != null)
      {
        nbWaveLengthsRight = testParameters.SelectedWavelengthsSMLivePort.Wavelengths.Length;
      }


      if (olmTestParametersService.TestParameters.IsLoopFiberChecked && olmTestParametersService.IsBidirLoopFiberChecked)
      {
        if (olmTestParametersService.TestParameters.Port.Equals(Port.SMPlusSMLive))
        {
          // Only the total counts here, so 2 dark + 0 live yields the sequencer bidir loopback,
          // where Create would pick BidirLoopbackAcquisitionSequence.
          if (nbWaveLengthsLeft + nbWaveLengthsRight > 1)
          {
            acquisitionSequence = new SequencerBidirLoopbackAcquisitionSequence();
          }
          else
          {
            acquisitionSequence = new BidirLoopbackAcquisitionSequence();
          }

        }
        else
        {
          acquisitionSequence = new BidirLoopbackAcquisitionSequence();
        }
      }
      else
      {
        if (olmTestParametersService.TestParameters.Port.Equals(Port.SMPlusSMLive))
        {
          if (nbWaveLengthsLeft + nbWaveLengthsRight > 1 && nbWaveLengthsRight > 0)
          {
            acquisitionSequence = new SequencerAcquisitionSequence();
          }
          else
          {
            acquisitionSequence = new StandardAcquisitionSequence();
          }
        }
        else
        {
          acquisitionSequence = new StandardAcquisitionSequence();
        }
      }

      return acquisitionSequence;
    }
  }
}
