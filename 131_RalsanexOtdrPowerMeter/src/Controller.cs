/*
 * Drives a power meter through a request/response byte protocol on one EmbeddedStream. Each
 * operation takes the shared lock, writes a command with the binary writer, flushes, and for
 * queries reads a reply of known layout from the binary reader. The operations cover live readings
 * (power, electrical scale, nulling), diagnostics (last error, microcontroller pins,
 * identification strings) and calibration records, which LoadCalibration and SaveCalibration move
 * as a whole by chaining the per-record get and set methods. While the stream reports it is
 * suspending, GetPower and GetLastError return empty results instead of raising errors.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Otdr.PowerMeter.Eeprom;


namespace Ralsanex.Otdr.PowerMeter
{
  public class Controller : IDisposable
  {
    public Controller(string address)
    {
      // The reader and writer wrap this one stream, so every command and its reply pass through
      // the same channel; that is why each exchange holds _syncRoot from write to last read.
      _embeddedStream = new EmbeddedStream(address);
      _streamReader = new StreamBinaryReader(_embeddedStream);
      _streamWriter = new StreamBinaryWriter(_embeddedStream);
    }

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Only the managed path closes the stream, and it does so under the lock so a command in
    /// progress on another thread finishes its exchange first.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
        lock (_syncRoot)
          _embeddedStream.Close();
    }

    #endregion IDisposable Members

    public void Suspend()
    {
      _embeddedStream.Suspend(false);
    }

    public void Resume()
    {
      lock (_syncRoot)
        _embeddedStream.Resume();
    }

    /// <summary>
    /// The reply is a single byte, so the scale index returned is always 0 to 255.
    /// </summary>
    public int GetElectricalScale(int channelIndex)
    {
      lock (_syncRoot)
      {
        // Casting to byte keeps only the low 8 bits in the default unchecked context, so a channel
        // index of 257 is sent as 1; the same holds for every (byte) argument in this class.
        _streamWriter.Write(255, 131, (byte) channelIndex);
        _streamWriter.Flush();
        return _streamReader.ReadByte();
      }
    }

    /// <summary>
    /// No reply is read; the setting is sent and the method returns after the flush.
    /// </summary>
    public void SetElectricalScale(int channelIndex, int scaleIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write(255, 130, (byte) channelIndex, (byte) scaleIndex);
        _streamWriter.Flush();
      }
    }

    public string FirmwareVersion
    {
      get
      {
        lock (_syncRoot)
        {
          _streamWriter.Write((byte)58);
          _streamWriter.Flush();
          // The reply is returned as the raw string, with no parsing.
          return _streamReader.ReadString();
        }
      }
    }

    public string[] Identification
    {
      get
      {
        lock (_syncRoot)
        {
          _streamWriter.Write((byte)0);
          _streamWriter.Flush();
          // A reply without commas yields a one-element array, and an empty reply yields one empty
          // element.
          return _streamReader.ReadString().Split(new[] { ',' });
        }
      }
    }

    /// <summary>
    /// Both ModelName and SerialNumber come straight from the stream object, with no command sent
    /// and without taking the lock.
    /// </summary>
    public string ModelName
    {
      get { return _embeddedStream.GetModelName(); }
    }

    public string SerialNumber
    {
      get { return _embeddedStream.SerialNumber; }
    }

    /// <summary>
    /// Sends the command and flushes without reading any reply.
    /// </summary>
    internal void FillLastError()
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte) 255, (byte) 255, (byte) 160);
        _streamWriter.Flush();
      }
    }

    /// <summary>
    /// Returns null when no error is reported or the stream is suspending, and otherwise builds a
    /// ModuleFailureException from the reply instead of throwing it.
    /// </summary>
    public Exception GetLastError()
    {
      lock (_syncRoot)
      {
        if (_embeddedStream.Suspending)
          return null;

        try
        {
          _streamWriter.Write((byte)54);
          _streamWriter.Flush();

          // The length byte is discarded; the fields that follow are read in a fixed order and
          // each string carries its own framing.
          _streamReader.ReadByte();   //Read the length

          int moduleOrigine = _streamReader.ReadByte();

          // An origin of 0 means no module reported an error, and the rest of the reply is not
          // read.
          if (moduleOrigine == 0)
            return null;

          string moduleName = _streamReader.ReadString();
          string message = _streamReader.ReadString();
          int errorNumber = _streamReader.ReadUInt16();

          return new ModuleFailureException((byte) moduleOrigine, moduleName, message, errorNumber);
        }
        catch (UsbIOException)
        {
          // A USB failure that happens while the stream is suspending is treated as no error; at
          // any other time it propagates to the caller.
          if (_embeddedStream.Suspending)
            return null;

          throw;
        }
      }
    }

    public bool GetMicroControllerIOPin(int port, int line)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write(255, 255, 129, (byte) port, (byte) line);
        _streamWriter.Flush();
        // Any nonzero reply byte counts as a set pin.
        return _streamReader.ReadByte() != 0;
      }
    }

    public void SetMicroControllerIOPin(bool state, int port, int line)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write(255, 255, 128, (byte) port, (byte) line);
        // The requested state is written as its own value after the port and line bytes, all in
        // one flush.
        _streamWriter.Write(state);
        _streamWriter.Flush();
      }
    }

    /// <summary>
    /// Starts nulling and returns without waiting; poll IsNullingCompleted for the result. A
    /// NullingInProgressException from the write or flush is swallowed, so a second request during
    /// a run does not fail.
    /// </summary>
    public void Nulling()
    {
      lock (_syncRoot)
      {
        try
        {
          _streamWriter.Write((byte) 148);
          _streamWriter.Flush();
        }
        catch (NullingInProgressException)
        {}
      }
    }

    public bool IsNullingCompleted
    {
      get
      {
        lock (_syncRoot)
        {
          _streamWriter.Write((byte)149);
          _streamWriter.Flush();

          // A state of 2 raises LiveFiberDetectedException, 0 means done, and any other value is
          // reported as not yet complete.
          int nullingState = _streamReader.ReadByte();
          if (nullingState == 2)
            throw new LiveFiberDetectedException();

          return nullingState == 0;
        }
      }
    }

    /// <summary>
    /// Returns NaN with scaleIndex 0 instead of a reading while the stream is suspending, while
    /// nulling is in progress, or when any failure occurs during suspension; other failures
    /// propagate.
    /// </summary>
    public double GetPower(int channelIndex, out int scaleIndex)
    {
      lock (_syncRoot)
      {
        if (_embeddedStream.Suspending)
        {
          scaleIndex = 0;
          return Double.NaN;
        }

        try
        {
          _streamWriter.Write(255, 150, (byte)channelIndex);
          _streamWriter.Flush();

          // The reply holds a 4-byte float widened here to double, followed by one byte giving the
          // scale in use.
          double power = _streamReader.ReadSingle();
          scaleIndex = _streamReader.ReadByte();

          return power;
        }
        catch (NullingInProgressException)
        {
          scaleIndex = 0;
          return Double.NaN;
        }
        catch (Exception)
        {
          // Suspension is checked again because it may have begun after the first check while the
          // exchange was under way.
          if (_embeddedStream.Suspending)
          {
            scaleIndex = 0;
            return Double.NaN;
          }

          throw;
        }
      }
    }

    public void PrepareEmbeddedForUpdate()
    {
      lock (_syncRoot)
      {
        // Sends the command and flushes; no acknowledgement is read.
        _streamWriter.Write((byte)255, (byte)59);
        _streamWriter.Flush();
      }
    }

    public byte[] SendCommand(byte[] data)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write(data);
        _streamWriter.Flush();

        // Exactly 64 bytes are read back whatever command was sent, so the caller must know how
        // much of that block is meaningful.
        return _streamReader.ReadBytes(64);
      }
    }

    /// <summary>
    /// Reads every calibration record into one Calibration object and returns null when the channel
    /// count cannot be read or the stored data looks empty. The methods it calls take _syncRoot
    /// again, which is safe because a Monitor lock can be re-entered by the thread that holds it.
    /// </summary>
    public Calibration LoadCalibration()
    {
      lock (_syncRoot)
      {
        int numberOfChannel;

        //To catch the exception of the power meter if is calibration data is poorly formated
        try
        {
          numberOfChannel = NumberOfChannel;

        }
        catch (Exception)
        {
          return null;
        }

        // Null comes back only when there are zero channels and the checksum verifies; with zero
        // channels and a failed checksum the method goes on and returns a calibration holding no
        // channels.
        if (numberOfChannel == 0)
          if (VerifyChecksum() == true) return null;

        Calibration eepromCalibration = new Calibration();

        eepromCalibration.Version = GetEepromVersion();
        eepromCalibration.Configuration = GetCalibrationConfiguration();

        //Channels
        for (int i = 0; i < numberOfChannel; i++)
        {
          // The loop index is a logical channel number; it is translated to a physical index once,
          // and every later read for that channel uses the physical index.
          int physicalIndex = GetPhysicalIndex(i);
          Channel channel = GetChannel(physicalIndex);
          channel.PhysicalIndex = physicalIndex;

          //Electrical calibration
          channel.ElectricalCalibration = new ElectricalCalibration();
          // The scale and wavelength counts are read first, and they bound the per-index reads
          // that follow.
          int numberOfScale = GetNumberOfElectricalScale(physicalIndex);
          for (int j = 0; j < numberOfScale; j++)
            channel.ElectricalCalibration.Scales.Add(GetElectricalScaleCalibration(physicalIndex, j));

          //Optical calibration
          channel.OpticalCalibration = new OpticalCalibration();
          int numberOfWavelength = GetNumberOfCalibratedWavelength(physicalIndex);
          for (int j = 0; j < numberOfWavelength; j++)
            channel.OpticalCalibration.OpticalCalibrationDataList.Add(GetOpticalCalibration(physicalIndex, j));

          eepromCalibration.Channels.Add(channel);
        }

        // Broadband and PON data are global, so they are read once after all channels.
        eepromCalibration.Broadband = GetBroadband();

        // The count comes from the device, and each PON entry is then fetched by its position from
        // 0 to count minus 1.
        int numberOfPon = NumberOfPonWavelength;
        for (int i = 0; i < numberOfPon; i++)
          eepromCalibration.PonList.Add(GetPon(i));

        return eepromCalibration;
      }
    }

    /// <summary>
    /// Writes the whole calibration in the same layout LoadCalibration reads: the EEPROM is
    /// unlocked, then the configuration, the channel count and per-channel records, broadband and
    /// PON entries are written, then the checksum is computed and the EEPROM locked.
    /// </summary>
    public void SaveCalibration(Calibration eepromCalibration)
    {
      lock (_syncRoot)
      {
        if (eepromCalibration == null)
          throw new ArgumentNullException("eepromCalibration");

        UnlockEeprom();

        SetCalibrationConfiguration(eepromCalibration.Configuration);

        //Channels
        int numberOfChannel = eepromCalibration.Channels.Count;
        // The count is written before any channel record, and each count byte caps the value at
        // 255 after truncation.
        NumberOfChannel = numberOfChannel;
        for (int i = 0; i < numberOfChannel; i++)
        {
          Channel channel = eepromCalibration.Channels[i];
          // Logical position i is mapped to the channel's physical index, and the channel, scale
          // and wavelength records are all stored under that physical index.
          SetPhysicalIndex(i, channel.PhysicalIndex);
          SetChannel(channel.PhysicalIndex, channel);

          //Electrical calibration
          if (channel.ElectricalCalibration == null)
            SetNumberOfElectricalScale(channel.PhysicalIndex, 0);
          else
          {
            int numberOfScale = channel.ElectricalCalibration.Scales.Count;
            // A null ElectricalCalibration is stored as a count of 0, so on reload the channel
            // gets an empty ElectricalCalibration rather than null.
            SetNumberOfElectricalScale(channel.PhysicalIndex, numberOfScale);
            for (int j = 0; j < numberOfScale; j++)
              SetElectricalScaleCalibration(channel.PhysicalIndex, j, channel.ElectricalCalibration.Scales[j]);
          }

          //Optical calibration
          if (channel.OpticalCalibration == null)
            SetNumberOfCalibratedWavelength(channel.PhysicalIndex, 0);
          else
          {
            int numberOfWavelength = channel.OpticalCalibration.OpticalCalibrationDataList.Count;
            // As with the scales, a null OpticalCalibration is saved as zero wavelengths and
            // reloads as an empty list.
            SetNumberOfCalibratedWavelength(channel.PhysicalIndex, numberOfWavelength);
            for (int j = 0; j < numberOfWavelength; j++)
              SetOpticalCalibration(channel.PhysicalIndex, j, channel.OpticalCalibration.OpticalCalibrationDataList[j]);
          }
        }

        // SetBroadband throws ArgumentNullException on a null Broadband, after the channel records
        // have already been written.
        SetBroadband(eepromCalibration.Broadband);

        int numberOfPon = eepromCalibration.PonList.Count;
        // The PON count is written before the entries so a later load reads exactly this many.
        NumberOfPonWavelength = numberOfPon;
        for (int i = 0; i < numberOfPon; i++)
          SetPon(i, eepromCalibration.PonList[i]);

        // The checksum command runs after all calibration writes and before the EEPROM is locked
        // again.
        CalculatesChecksum();

        LockEeprom();
      }
    }

    public void CalculatesChecksum()
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)37);
        _streamWriter.Flush();
      }
    }

    public bool VerifyChecksum()
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)9);
        _streamWriter.Flush();
        // Any nonzero reply byte is reported as true.
        return _streamReader.ReadByte() != 0;
      }
    }

    public void LockEeprom()
    {
      lock (_syncRoot)
      {
        // The last byte selects the state: 1 locks and 0 unlocks, as in UnlockEeprom.
        _streamWriter.Write(255, 32, 1);
        _streamWriter.Flush();
      }
    }

    public void UnlockEeprom()
    {
      lock (_syncRoot)
      {
        _streamWriter.Write(255, 32, 0);
        _streamWriter.Flush();
      }
    }

    public Version GetEepromVersion()
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)34);
        _streamWriter.Flush();
        // C# evaluates arguments from left to right, so the first reply byte is the major number
        // and the second the minor; bytes 1 then 1 give version 1.1.
        return new Version(_streamReader.ReadByte(), _streamReader.ReadByte());
      }
    }

    /// <summary>
    /// Reads the serial number and two dates stored as year-month-day strings; an empty date string
    /// leaves that property at its default value.
    /// </summary>
    internal CalibrationConfiguration GetCalibrationConfiguration()
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)36);
        _streamWriter.Flush();

        CalibrationConfiguration calibrationConfiguration = new CalibrationConfiguration();

        calibrationConfiguration.SerialNumber = _streamReader.ReadString();

        string lastCalibrationDate = _streamReader.ReadString();
        if (string.IsNullOrEmpty(lastCalibrationDate) == false)
        {
          string[] lastCalibrationDateSplit = lastCalibrationDate.Split('-');
          // The parts are taken as year, month and day in that order; a string that does not split
          // into three numeric parts makes int.Parse or the array index throw.
          calibrationConfiguration.LastCalibrationDate = new DateTime(int.Parse(lastCalibrationDateSplit[0]),
                                            int.Parse(lastCalibrationDateSplit[1]),
                                            int.Parse(lastCalibrationDateSplit[2]));
        }

        string factoryDate = _streamReader.ReadString();
        if (string.IsNullOrEmpty(factoryDate) == false)
        {
          string[] factoryDateSplit = factoryDate.Split('-');
          calibrationConfiguration.ManufacturingDate = new DateTime(int.Parse(factoryDateSplit[0]),
                                  int.Parse(factoryDateSplit[1]),
                                  int.Parse(factoryDateSplit[2]));
        }

        return calibrationConfiguration;
      }
    }

    /// <summary>
    /// Requires a non-empty serial number and writes the two dates in the same year-month-day form
    /// GetCalibrationConfiguration parses.
    /// </summary>
    internal void SetCalibrationConfiguration(CalibrationConfiguration calibrationConfiguration)
    {
      lock (this)
      {
        if (calibrationConfiguration == null)
          throw new ArgumentNullException("calibrationConfiguration");

        if (string.IsNullOrEmpty(calibrationConfiguration.SerialNumber))
          throw new ArgumentException("The serial number cannot be empty.");

        lock (_syncRoot)
        {
          _streamWriter.Write((byte)255, (byte)35);
          _streamWriter.Write(calibrationConfiguration.SerialNumber);
          // Dates are always written, so an unset date is stored as the formatted default DateTime
          // and is parsed back as that value, not as empty.
          _streamWriter.Write(calibrationConfiguration.LastCalibrationDate.ToString("yyyy-MM-dd"));
          _streamWriter.Write(calibrationConfiguration.ManufacturingDate.ToString("yyyy-MM-dd"));
          _streamWriter.Flush();
        }
      }
    }

    public int NumberOfChannel
    {
      get
      {
        lock (_syncRoot)
        {
          _streamWriter.Write((byte)255, (byte)209);
          _streamWriter.Flush();

          byte result = _streamReader.ReadByte();
          // A raw reply of 255 is reported as zero channels, so LoadCalibration treats it as an
          // empty calibration.
          if (result == 255) return 0;
          return result;
        }
      }
      set
      {
        lock (_syncRoot)
        {
          // The count is sent as one byte; values above 255 are truncated.
          _streamWriter.Write((byte)255, (byte)208, (byte)value);
          _streamWriter.Flush();
        }
      }
    }

    public int GetNumberOfElectricalScale(int channelIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)137, (byte)channelIndex);
        _streamWriter.Flush();
        return _streamReader.ReadByte();
      }
    }

    public void SetNumberOfElectricalScale(int channelIndex, int numberOfScale)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)136, (byte)channelIndex, (byte)numberOfScale);
        _streamWriter.Flush();
      }
    }

    /// <summary>
    /// The five fields are read in the same order and widths that SetElectricalScaleCalibration
    /// writes: float, UInt16, float, UInt16, UInt16.
    /// </summary>
    public Scale GetElectricalScaleCalibration(int channelIndex, int scaleIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write(255, 133, (byte)channelIndex, (byte)scaleIndex);
        _streamWriter.Flush();

        Scale electricalScaleCalibration = new Scale();
        electricalScaleCalibration.Offset = _streamReader.ReadSingle();
        electricalScaleCalibration.OffsetVariation = _streamReader.ReadUInt16();
        electricalScaleCalibration.Gain = _streamReader.ReadSingle();
        electricalScaleCalibration.ScaleChangeDown = _streamReader.ReadUInt16();
        electricalScaleCalibration.ScaleChangeUp = _streamReader.ReadUInt16();

        return electricalScaleCalibration;
      }
    }

    public void SetElectricalScaleCalibration(int channelIndex, int scaleIndex, Scale scale)
    {
      if (scale == null)
        throw new ArgumentNullException("scale");

      lock (_syncRoot)
      {
        _streamWriter.Write(255, 132, (byte)channelIndex, (byte)scaleIndex);
        // Offset and Gain are narrowed to 4-byte floats, so precision beyond float is lost on a
        // save and reload.
        _streamWriter.Write((float)scale.Offset);
        _streamWriter.Write((UInt16)scale.OffsetVariation);
        _streamWriter.Write((float)scale.Gain);
        _streamWriter.Write((UInt16)scale.ScaleChangeDown);
        _streamWriter.Write((UInt16)scale.ScaleChangeUp);
        _streamWriter.Flush();
      }
    }

    /// <summary>
    /// Builds a channel from three separate requests. Fixed-size slot lists are read back, and NaN
    /// slots are dropped so each list holds only stored values.
    /// </summary>
    Channel GetChannel(int channelIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)145, (byte)channelIndex);
        _streamWriter.Flush();

        var channel = new Channel();
        channel.DetectorType =Convert.IndexToDetectorType(_streamReader.ReadByte());
        channel.MinimumPowerDisplay = _streamReader.ReadSingle();
        channel.MaximumPowerDisplay = _streamReader.ReadSingle();

        _streamWriter.Write((byte)255, (byte)149, (byte)channelIndex);
        _streamWriter.Flush();

        // Five limit slots are always read, because SetChannel always writes five and pads unused
        // slots with NaN.
        var dbmLimitList = new List<double>
        {
          _streamReader.ReadSingle(), _streamReader.ReadSingle(), _streamReader.ReadSingle()
          , _streamReader.ReadSingle(), _streamReader.ReadSingle()
        };
        dbmLimitList.RemoveAll(RemoveFloatNaN);
        channel.DbmLimitList = dbmLimitList.ToArray();

        // Each float is widened to double and rounded to 7 decimals to remove float noise; a
        // stored 0.01 widens to about 0.0099999998 and rounds back to 0.01.
        var dbmResolutionList = new List<double>
        {
          Math.Round(_streamReader.ReadSingle(), 7), Math.Round(_streamReader.ReadSingle(), 7), Math.Round(_streamReader.ReadSingle(), 7)
          , Math.Round(_streamReader.ReadSingle(), 7), Math.Round(_streamReader.ReadSingle(), 7)
        };
        dbmResolutionList.RemoveAll(RemoveFloatNaN);
        channel.DbmResolutionList = dbmResolutionList.ToArray();

        _streamWriter.Write((byte)255, (byte)147, (byte)channelIndex);
        _streamWriter.Flush();

        // Three power-resolution slots are read and rounded to 15 decimals.
        var powerResolutionList = new List<double>
        {
          Math.Round(_streamReader.ReadSingle(), 15), Math.Round(_streamReader.ReadSingle(), 15), Math.Round(_streamReader.ReadSingle(), 15)
        };
        powerResolutionList.RemoveAll(RemoveFloatNaN);
        channel.PowerResolutionList = powerResolutionList.ToArray();

        return channel;
      }
    }

    /// <summary>
    /// The RemoveAll predicate that drops the NaN padding written by SetChannel.
    /// </summary>
    static bool RemoveFloatNaN(double item)
    {
      return float.IsNaN((float)item);
    }

    /// <summary>
    /// Writes the channel in three commands matching GetChannel's layout; each list is padded with
    /// NaN to its fixed slot count, and entries beyond the slot count are not written.
    /// </summary>
    void SetChannel(int channelIndex, Channel channel)
    {
      if (channel == null)
        throw new ArgumentNullException("channel");

      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)144, (byte)channelIndex, Convert.DetectorTypeToIndex(channel.DetectorType));
        _streamWriter.Write((float)channel.MinimumPowerDisplay);
        _streamWriter.Write((float)channel.MaximumPowerDisplay);
        _streamWriter.Flush();

        _streamWriter.Write((byte)255, (byte)148, (byte)channelIndex);

        // Example: a list of two limits writes those two floats and then three NaN, and GetChannel
        // reads the list back with two entries.
        for (int i = 0; i < 5; i++)
        {
          if (i < channel.DbmLimitList.Length)
            _streamWriter.Write((float)channel.DbmLimitList[i]);
          else
            _streamWriter.Write((float)Single.NaN);
        }

        for (int i = 0; i < 5; i++)
        {
          if (i < channel.DbmResolutionList.Length)
            _streamWriter.Write((float)channel.DbmResolutionList[i]);
          else
            _streamWriter.Write((float)Single.NaN);
        }
        _streamWriter.Flush();

        _streamWriter.Write((byte)255, (byte)146, (byte)channelIndex);

        // Only three power-resolution slots exist, so any fourth or later value is not stored.
        for (int i = 0; i < 3; i++)
        {
          if (i < channel.PowerResolutionList.Length)
            _streamWriter.Write((float)channel.PowerResolutionList[i]);
          else
            _streamWriter.Write((float)Single.NaN);
        }
        _streamWriter.Flush();
      }
    }

    public int GetNumberOfCalibratedWavelength(int channelIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)163, (byte)channelIndex);
        _streamWriter.Flush();
        // The count is one byte and bounds the wavelength indices used with GetOpticalCalibration.
        return _streamReader.ReadByte();
      }
    }

    public void SetNumberOfCalibratedWavelength(int channelIndex, int numberOfWavelength)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)162, (byte)channelIndex, (byte)numberOfWavelength);
        _streamWriter.Flush();
      }
    }

    public OpticalCalibrationData GetOpticalCalibration(int channelIndex, int wavelengthIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)165, (byte)channelIndex, (byte)wavelengthIndex);
        _streamWriter.Flush();

        OpticalCalibrationData opticalCalibrationData = new OpticalCalibrationData();
        // The wavelength is read first and then the optical constant, the same order
        // SetOpticalCalibration writes them.
        opticalCalibrationData.Wavelength = _streamReader.ReadSingle();
        opticalCalibrationData.OpticalConstant = _streamReader.ReadSingle();

        return opticalCalibrationData;
      }
    }

    public void SetOpticalCalibration(int channelIndex, int wavelengthIndex, OpticalCalibrationData opticalData)
    {
      if (opticalData == null)
        throw new ArgumentNullException("opticalData");

      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)164, (byte)channelIndex, (byte)wavelengthIndex);
        _streamWriter.Write((float)opticalData.Wavelength);
        _streamWriter.Write((float)opticalData.OpticalConstant);
        _streamWriter.Flush();
      }
    }

    public Broadband GetBroadband()
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)169);
        _streamWriter.Flush();

        Broadband broadband = new Broadband();
        // The reply holds one index byte followed by two floats for the span start and end,
        // matching SetBroadband.
        broadband.LogicalIndex = _streamReader.ReadByte();
        broadband.WavelengthSpanStart = _streamReader.ReadSingle();
        broadband.WavelengthSpanEnd = _streamReader.ReadSingle();

        return broadband;
      }
    }

    public void SetBroadband(Broadband broadband)
    {
      if (broadband == null)
        throw new ArgumentNullException("broadband");

      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)168, (byte)broadband.LogicalIndex);
        _streamWriter.Write((float)broadband.WavelengthSpanStart);
        _streamWriter.Write((float)broadband.WavelengthSpanEnd);
        _streamWriter.Flush();
      }
    }

    public int NumberOfPonWavelength
    {
      get
      {
        lock (_syncRoot)
        {
          _streamWriter.Write((byte)255, (byte)171);
          _streamWriter.Flush();
          // The count comes back as one byte and bounds the indices passed to GetPon.
          return _streamReader.ReadByte();
        }
      }
      set
      {
        lock (_syncRoot)
        {
          _streamWriter.Write((byte)255, (byte)170, (byte)value);
          _streamWriter.Flush();
        }
      }
    }

    /// <summary>
    /// The record length depends on the version from GetEepromVersion: from 1.1 on, three optional
    /// floats follow the base fields, and a NaN in any of them leaves that Pon property at its
    /// default.
    /// </summary>
    public Pon GetPon(int wavelengthIndex)
    {
      lock (_syncRoot)
      {
        Version firmwareVersion = GetEepromVersion();

        _streamWriter.Write((byte)255, (byte)173, (byte)wavelengthIndex);
        _streamWriter.Flush();

        Pon pon = new Pon();
        pon.Wavelength = _streamReader.ReadSingle();
        pon.LogicalIndex = _streamReader.ReadByte();
        pon.WavelengthToSubstract = _streamReader.ReadSingle();

        // The version must be read before the PON request, because its reply decides how many
        // floats remain to be read.
        if (firmwareVersion >= new Version(1, 1))
        {
          float optionalData;

          optionalData = _streamReader.ReadSingle();
          if (float.IsNaN(optionalData) == false)
            pon.CorrectionFactor = optionalData;

          optionalData = _streamReader.ReadSingle();
          if (float.IsNaN(optionalData) == false)
            pon.PowerRatioCorrectionFactor = optionalData;

          optionalData = _streamReader.ReadSingle();
          if (float.IsNaN(optionalData) == false)
            pon.PowerRatioThreshold = optionalData;
        }

        return pon;
      }
    }

    /// <summary>
    /// Writes the base fields and, for version 1.1 or later, the three optional factors, mirroring
    /// GetPon so the record length matches what the device expects.
    /// </summary>
    public void SetPon(int wavelengthIndex, Pon pon)
    {
      if (pon == null)
        throw new ArgumentNullException("pon");

      lock (_syncRoot)
      {
        Version firmwareVersion = GetEepromVersion();

        _streamWriter.Write((byte)255, (byte)172, (byte)wavelengthIndex);
        _streamWriter.Write((float)pon.Wavelength);
        _streamWriter.Write((byte)pon.LogicalIndex);
        _streamWriter.Write((float)pon.WavelengthToSubstract);

        // Below version 1.1 the three correction values are not sent and are not stored.
        if (firmwareVersion >= new Version(1, 1))
        {
          _streamWriter.Write((float)pon.CorrectionFactor);
          _streamWriter.Write((float)pon.PowerRatioCorrectionFactor);
          _streamWriter.Write((float)pon.PowerRatioThreshold);
        }

        _streamWriter.Flush();
      }
    }

    public int GetPhysicalIndex(int channelIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)211, (byte)channelIndex);
        _streamWriter.Flush();
        // The reply byte is the physical index that SaveCalibration stored for this logical
        // position.
        return _streamReader.ReadByte();
      }
    }

    public void SetPhysicalIndex(int channelIndex, int physicalIndex)
    {
      lock (_syncRoot)
      {
        _streamWriter.Write((byte)255, (byte)210, (byte)channelIndex, (byte)physicalIndex);
        _streamWriter.Flush();
      }
    }

    public TimeSpan Timeout
    {
      // The timeout is passed through to the stream with no lock and no command sent.
      get { return _embeddedStream.Timeout; }
      set { _embeddedStream.Timeout = value; }
    }

    /// <summary>
    /// The stream and its reader and writer are created once in the constructor and used for the
    /// controller's whole lifetime.
    /// </summary>
    EmbeddedStream _embeddedStream;
    StreamBinaryReader _streamReader;
    StreamBinaryWriter _streamWriter;

    /// <summary>
    /// Held for each full write-flush-read exchange so two threads cannot mix their commands or
    /// read each other's replies.
    /// </summary>
    readonly object _syncRoot = new object();
  }
}
