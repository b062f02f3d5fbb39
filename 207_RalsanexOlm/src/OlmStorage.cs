/*
 * Reads and writes OlmData measurement results in several formats: a structured-storage compound
 * file, XmlSerializer XML, DataContract XML or JSON, and Newtonsoft JSON. Compound-file loads fall
 * back to XML when the content is not a compound file, and COM storage error codes are turned into
 * .NET exceptions. A compound-file save first moves the single-pulse traces and measurement steps
 * of the first OLM measure and the first bidirectional measure into separate streams. It then
 * serializes the rest under "OlmData" and puts the moved collections back in finally blocks. The
 * nested Json class builds Newtonsoft settings in which the binder and resolver map data contract
 * names to types, and the readers and writers rename "$type" to "__type" and can shorten property
 * names.
 */
namespace Ralsanex.Olm
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Xml;
  using System.Xml.Serialization;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Serialization;
  using Ralsanex.Kernos.Optical;
  using Ralsanex.Kernos;
  using Ralsanex.Otdr;
  using Ralsanex.Olm.StructuredStorage;

  /// <summary>
  /// Has only static entry points plus nested helpers; the shared mutable state is the cached
  /// XmlSerializer and the thread that may be building it, both guarded by SyncRoot when read
  /// through GetXmlSerializer.
  /// </summary>
  public class OlmStorage
  {
    /// <summary>
    /// Single XmlSerializer for OlmData, reused by every XmlLoad and XmlSave call once built,
    /// either by the background thread or on first use in GetXmlSerializer.
    /// </summary>
    static XmlSerializer xmlSerializer;
    /// <summary>
    /// Set by PrepareXmlSerializer while a background build may be running; GetXmlSerializer joins
    /// it and then clears it, so the join happens at most once per started thread.
    /// </summary>
    static Thread threadCreateXmlSerializer;

    /// <summary>
    /// Version details of this assembly, written into the SoftwareVersions of each OLM,
    /// bidirectional or cable measure by the file-based XmlSave.
    /// </summary>
    internal static readonly AssemblyInformation assemblyInformation = OlmData.GetAssemblyInformation(typeof(OlmStorage).Assembly);
    /// <summary>
    /// Lock object that serializes the join-then-create sequence in GetXmlSerializer, so concurrent
    /// first callers end up sharing one serializer.
    /// </summary>
    private static readonly object SyncRoot = new object();

    /// <summary>
    /// Name of the compound-file stream holding the Int32 format version; LoadCommon reads it only
    /// when the stream exists and otherwise uses -1.
    /// </summary>
    const string FILE_VERSION_STREAM_NAME = "FileVersion";

    /// <summary>
    /// Stream that holds the binary-serialized OlmData graph itself, written after the large
    /// collections have been detached and read back first on load.
    /// </summary>
    const string OLM_DATA_STREAM_NAME = "OlmData";
    /// <summary>
    /// Side streams for the first entry of OlmMeasures; FillOlmDataFromCompoundFile and
    /// FillCompoundFileFromOlmData must use the same names or traces and steps come back empty.
    /// </summary>
    const string OLM_STORAGE_SINGLE_PULSE_TRACES_NAME = "OlmSPTraces";
    const string OLM_STORAGE_MEASUREMENT_STEPS_NAME = "OlmMeasurementSteps";

    /// <summary>
    /// Side streams for the A-to-B direction of the first bidirectional measure, paired with the BA
    /// names below for the opposite direction.
    /// </summary>
    const string OLM_BIDIR_AB_STORAGE_SINGLE_PULSE_TRACES_NAME = "OlmSPTracesAB";
    const string OLM_BIDIR_AB_STORAGE_MEASUREMENT_STEPS_NAME = "OlmMeasurementStepsAB";

    const string OLM_BIDIR_BA_STORAGE_SINGLE_PULSE_TRACES_NAME = "OlmSPTracesBA";
    const string OLM_BIDIR_BA_STORAGE_MEASUREMENT_STEPS_NAME = "OlmMeasurementStepsBA";

    /// <summary>
    /// Version written into the FileVersion stream by every compound-file save.
    /// </summary>
    const int CURRENT_FILE_VERSION = 1;

    /// <summary>
    /// Background-thread body; it writes the shared field without the lock, and readers wait for it
    /// through the Join in GetXmlSerializer.
    /// </summary>
    private static void CreateXmlSerializerThread()
    {
      xmlSerializer = CreateXmlSerializer();
    }

    /// <summary>
    /// Starts building the serializer on a background thread so the first XML load or save does not
    /// wait for the whole construction; it does nothing once a serializer exists or a build thread
    /// is recorded.
    /// </summary>
    public static void PrepareXmlSerializer()
    {
      if ((xmlSerializer == null) && (threadCreateXmlSerializer == null))
      {
        threadCreateXmlSerializer = new Thread(CreateXmlSerializerThread);
        // A background thread does not keep the process alive if the build is still running at
        // exit.
        threadCreateXmlSerializer.IsBackground = true;
        threadCreateXmlSerializer.Start();
      }
    }

    #region XML serialization

    /// <summary>
    /// Opens the file read-only while letting others read it, and passes the name on so a format
    /// error can name the file and the accepted extensions.
    /// </summary>
    public static OlmData XmlLoad(string fileName)
    {
      using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return XmlLoadInternal(fileStream, fileName);
      }
    }

    /// <summary>
    /// No file name is known, so a format error keeps the original exception as its inner exception
    /// instead.
    /// </summary>
    public static OlmData XmlLoad(Stream stream)
    {
      return XmlLoadInternal(stream, null);
    }

    /// <summary>
    /// Shared XML load path for both overloads and for the compound-file fallback in Load; the
    /// result is post-processed by UpdateTracesInMultiPulseData before any caller sees it.
    /// </summary>
    internal static OlmData XmlLoadInternal(Stream stream, string fileName)
    {
      try
      {
        var serializer = GetXmlSerializer();
        // XmlSerializer reports malformed or foreign XML as InvalidOperationException, which is
        // the only exception turned into InvalidDataFormatException here; I/O errors pass through
        // unchanged.
        var data = (OlmData)serializer.Deserialize(stream);
        data.UpdateTracesInMultiPulseData();
        return data;
      }
      catch (InvalidOperationException e)
      {
        // With a file name, the exception carries the bare file name (directory stripped) and the
        // three extensions but not the inner exception; without one, the inner exception is kept.
        if (String.IsNullOrEmpty(fileName))
          throw new InvalidDataFormatException(null, e);
        else
          throw new InvalidDataFormatException(Path.GetFileName(fileName), "iolm", "iolmcfg", "iolmbdr");
      }
    }

    /// <summary>
    /// The overwrite flag picks FileMode.Create, which replaces an existing file, or
    /// FileMode.CreateNew, which throws IOException when the file already exists; FileShare.None
    /// keeps others out until the write is flushed.
    /// </summary>
    public static void XmlSave(OlmData olmData, string fileName, bool overwrite)
    {
      var serializer = GetXmlSerializer();
      using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
      {
        // The stamp is applied to the caller's own measures, so their SoftwareVersions stay
        // updated after the method returns.
        foreach (var m in olmData.Measures)
        {
          if ((m is OlmMeasurement) || (m is OlmBidirectionalMeasurement) || (m is OlmCableMeasurement))
            // Kernos is certainly not registered for this entity on the calling assembly.
            // But as this method can be used by non Otdr user; 
            // we certainly do not want to align on Otdr assembly
            // So let's mimic Otdr behavior when an Otdr has no assembly information
            m.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
        }
        // The serializer is fetched before the file is opened, so a serializer failure leaves no
        // new or truncated file behind.
        serializer.Serialize(fileStream, olmData);
        // Flush(true) also asks the operating system to write its buffers to the disk before the
        // stream is closed.
        fileStream.Flush(true);
      }
    }

    /// <summary>
    /// Unlike the file overload, this one does not stamp assembly information and leaves flushing
    /// and closing the stream to the caller.
    /// </summary>
    public static void XmlSave(OlmData olmData, Stream stream)
    {
      var serializer = GetXmlSerializer();
      serializer.Serialize(stream, olmData);
    }

    /// <summary>
    /// Returns the shared serializer; under SyncRoot it first waits for any background build and
    /// clears the thread field, then creates the serializer itself if none exists yet. For example,
    /// PrepareXmlSerializer followed at once by XmlLoad blocks in Join until the thread has
    /// assigned xmlSerializer.
    /// </summary>
    static XmlSerializer GetXmlSerializer()
    {
      lock (SyncRoot)
      {
        Thread thread = threadCreateXmlSerializer;
        if (thread != null)
        {
          thread.Join();
          // Cleared so later calls skip the join; PrepareXmlSerializer will not start a new thread
          // because the serializer is now set.
          threadCreateXmlSerializer = null;
        }

        // Creates the serializer synchronously when PrepareXmlSerializer was never called.
        return xmlSerializer ?? (xmlSerializer = CreateXmlSerializer());
      }
    }

    /// <summary>
    /// Builds the XmlSerializer for OlmData with the process working directory temporarily set to
    /// the temp folder, and passes extra types only when the list is non-empty.
    /// </summary>
    static XmlSerializer CreateXmlSerializer()
    {
      XmlSerializer newXmlSerializer;
      var itemTypes = new List<Type>();

      Type[] itemTypesArray = itemTypes.ToArray();
      // The working directory is process-wide, so it is saved here and put back in the finally
      // block even when construction throws.
      string currentDirectory = Directory.GetCurrentDirectory();
      try
      {
        // Workaround to avoid '.NET Framework Assistant' to generate an error report
        // with System.IO.FileNotFoundException in signature. This exception is caught 
        // by the framework but 'Just My Code' of the debugger is seeing it.
        //
        // This is actually a file named 'Microsoft.GeneratedCode.dll' which is always
        // searched exactly in the application working directory including 2 sub directory
        // levels.
        //
        // This is somewhat related to COM Add-in, but totally undocumented (pure empirical
        // knowledge).
        // Error report takes into account last process location (which can be in Program 
        // files and no more inside application directory, as it will be PowerPoint one).
        //
        // Maybe that this applies to Visual Studio development environment, in which case,
        // the error would be limited to development environment with 'Just My Code'
        // disabled.
        //
        Directory.SetCurrentDirectory(Path.GetTempPath());

        // The code that created the 'Microsoft.GeneratedCode.dll' which cause the 
        // FileNotFoundException generated in the process is exactly the following 
        // instruction:
        newXmlSerializer = (0 < itemTypesArray.Length) ?
          new XmlSerializer(typeof(OlmData), itemTypesArray) :
          new XmlSerializer(typeof(OlmData));
      }
      finally
      {
        // Restores the directory saved above whether or not the serializer was built.
        Directory.SetCurrentDirectory(currentDirectory);
      }
      return newXmlSerializer;
    }
    #endregion

    #region DataContract serialization

    /// <summary>
    /// Writes one OlmMeasurement as DataContract XML to a new file; overwrite chooses between
    /// replacing and failing on an existing file.
    /// </summary>
    public static void DataContractSave(OlmMeasurement measurement, string fileName, bool overwrite)
    {
      using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
      {
        DataContractSave(measurement, fileStream);
      }
    }

    /// <summary>
    /// Serializes with an OlmMeasurement root, so the result must be read with
    /// DataContractLoadMeasurement, not DataContractLoad. CloseOutput is false, so disposing the
    /// XmlWriter flushes the XML but leaves the caller's stream open.
    /// </summary>
    public static void DataContractSave(OlmMeasurement measurement, Stream stream)
    {
      DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(OlmMeasurement));
      XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
      xmlWriterSettings.CloseOutput = false;
      xmlWriterSettings.OmitXmlDeclaration = false;
      xmlWriterSettings.Indent = true;
      using (XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings))
      {
        dataContractSerializer.WriteObject(xmlWriter, measurement);
      }
    }

    /// <summary>
    /// The false flag selects the XML DataContractSerializer in the shared loader, and the file
    /// name is used in the error on malformed content.
    /// </summary>
    public static OlmMeasurement DataContractLoadMeasurement(string fileName)
    {
      using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return InternalDataContractLoadMeasurement(fileStream, fileName, false);
      }
    }

    /// <summary>
    /// Stream variant: errors carry the inner SerializationException because no file name is known.
    /// </summary>
    public static OlmMeasurement DataContractLoadMeasurement(Stream stream)
    {
      return InternalDataContractLoadMeasurement(stream, null, false);
    }


    /// <summary>
    /// Same as the measurement overload but with an OlmData root, readable only by
    /// DataContractLoad.
    /// </summary>
    public static void DataContractSave(OlmData data, string fileName, bool overwrite)
    {
      using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
      {
        DataContractSave(data, fileStream);
      }
    }

    /// <summary>
    /// Identical writer setup to the measurement overload; only the root type given to
    /// DataContractSerializer differs.
    /// </summary>
    public static void DataContractSave(OlmData data, Stream stream)
    {
      DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(OlmData));
      XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
      xmlWriterSettings.CloseOutput = false;
      xmlWriterSettings.OmitXmlDeclaration = false;
      xmlWriterSettings.Indent = true;
      using (XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings))
      {
        dataContractSerializer.WriteObject(xmlWriter, data);
      }
    }

    /// <summary>
    /// Reads an OlmData root from DataContract XML; the file is opened read-only with shared reads.
    /// </summary>
    public static OlmData DataContractLoad(string fileName)
    {
      using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return InternalDataContractLoad(fileStream, fileName, false);
      }
    }

    /// <summary>
    /// Stream variant of DataContractLoad with no file name for error messages.
    /// </summary>
    public static OlmData DataContractLoad(Stream stream)
    {
      return InternalDataContractLoad(stream, null, false);
    }


    /// <summary>
    /// Writes one OlmMeasurement as DataContract JSON to a new file, replacing an existing file
    /// only when overwrite is true.
    /// </summary>
    public static void DataContractJsonSave(OlmMeasurement measurement, string fileName, bool overwrite)
    {
      using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
      {
        DataContractJsonSave(measurement, fileStream);
      }
    }

    /// <summary>
    /// The JSON comes from DataContractJsonSerializer through a UTF-8 JSON writer, so it uses the
    /// data contract member names and not the Newtonsoft naming used by the Json class.
    /// </summary>
    public static void DataContractJsonSave(OlmMeasurement measurement, Stream stream)
    {
      DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(OlmMeasurement));
      XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
      xmlWriterSettings.CloseOutput = false;
      xmlWriterSettings.OmitXmlDeclaration = false;
      xmlWriterSettings.Indent = true;
      // The false argument means the JSON writer does not own the stream, so disposing it leaves
      // the caller's stream open.
      using (XmlDictionaryWriter xmlWriter = JsonReaderWriterFactory.CreateJsonWriter(stream, System.Text.Encoding.UTF8, false))
      {
        dataContractJsonSerializer.WriteObject(xmlWriter, measurement);
      }
    }

    /// <summary>
    /// The true flag selects DataContractJsonSerializer in the shared measurement loader.
    /// </summary>
    public static OlmMeasurement DataContractJsonLoadMeasurement(string fileName)
    {
      using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return InternalDataContractLoadMeasurement(fileStream, fileName, true);
      }
    }

    /// <summary>
    /// Stream variant of the JSON measurement load.
    /// </summary>
    public static OlmMeasurement DataContractJsonLoadMeasurement(Stream stream)
    {
      return InternalDataContractLoadMeasurement(stream, null, true);
    }


    /// <summary>
    /// OlmData-rooted JSON file save, the counterpart of DataContractJsonLoad.
    /// </summary>
    public static void DataContractJsonSave(OlmData data, string fileName, bool overwrite)
    {
      using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
      {
        DataContractJsonSave(data, fileStream);
      }
    }

    /// <summary>
    /// Writes an OlmData root through DataContractJsonSerializer; the stream stays open afterwards.
    /// </summary>
    public static void DataContractJsonSave(OlmData data, Stream stream)
    {
      DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(OlmData));
      XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
      xmlWriterSettings.CloseOutput = false;
      xmlWriterSettings.OmitXmlDeclaration = false;
      xmlWriterSettings.Indent = true;
      using (XmlDictionaryWriter xmlWriter = JsonReaderWriterFactory.CreateJsonWriter(stream, System.Text.Encoding.UTF8, false))
      {
        dataContractJsonSerializer.WriteObject(xmlWriter, data);
      }
    }

    /// <summary>
    /// Reads an OlmData root from DataContract JSON in a file.
    /// </summary>
    public static OlmData DataContractJsonLoad(string fileName)
    {
      using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return InternalDataContractLoad(fileStream, fileName, true);
      }
    }

    /// <summary>
    /// Stream variant of DataContractJsonLoad.
    /// </summary>
    public static OlmData DataContractJsonLoad(Stream stream)
    {
      return InternalDataContractLoad(stream, null, true);
    }

    /// <summary>
    /// One loader for both DataContract formats: the json flag picks the serializer, and a
    /// SerializationException becomes InvalidDataFormatException. With a file name it lists only
    /// the "iolm" extension.
    /// </summary>
    internal static OlmMeasurement InternalDataContractLoadMeasurement(Stream stream, string fileName, bool json)
    {
      try
      {
        XmlObjectSerializer dataContractSerializer;
        if (json)
          dataContractSerializer = new DataContractJsonSerializer(typeof(OlmMeasurement));
        else
          dataContractSerializer = new DataContractSerializer(typeof(OlmMeasurement));
        // The cast assumes the root is an OlmMeasurement, which holds for output of the
        // measurement-rooted save methods.
        return (OlmMeasurement)dataContractSerializer.ReadObject(stream);
      }
      catch (SerializationException e)
      {
        if (String.IsNullOrEmpty(fileName))
          throw new InvalidDataFormatException(null, e);
        else
          throw new InvalidDataFormatException(Path.GetFileName(fileName), "iolm");
      }
    }

    /// <summary>
    /// Same as the measurement loader but with an OlmData root; other exception types, such as I/O
    /// failures, are not caught.
    /// </summary>
    internal static OlmData InternalDataContractLoad(Stream stream, string fileName, bool json)
    {
      try
      {
        XmlObjectSerializer dataContractSerializer;
        if (json)
          dataContractSerializer = new DataContractJsonSerializer(typeof(OlmData));
        else
          dataContractSerializer = new DataContractSerializer(typeof(OlmData));
        return (OlmData)dataContractSerializer.ReadObject(stream);
      }
      catch (SerializationException e)
      {
        if (String.IsNullOrEmpty(fileName))
          throw new InvalidDataFormatException(null, e);
        else
          throw new InvalidDataFormatException(Path.GetFileName(fileName), "iolm");
      }
    }
    #endregion

    #region Json serialization

    /// <summary>
    /// Creates a JsonStorage object.  This object has 2 methods, Save and
    /// Load, similar to XmlSerializer, but also can save multiple object 
    /// to the same stream or file.
    /// </summary>
    /// <returns></returns>
    public static Json.JsonStorage CreateJsonStorage()
    {
      // Each call returns a new storage with its own settings, binder and contract resolver, so
      // names registered in one storage are not seen by another.
      return new Json.JsonStorage();
    }

    #endregion Json serialization

    /// <summary>
    /// Full mode also fills the traces and measurement steps from their side streams.
    /// </summary>
    public static OlmData Load(string fileName)
    {
      return Load(fileName, PartialMode.Full);
    }

    public static OlmData Load(Stream stream)
    {
      return Load(stream, PartialMode.Full);
    }

    /// <summary>
    /// Wraps the caller's buffer in a read-only MemoryStream and delegates to the stream loader,
    /// which then takes the seekable path.
    /// </summary>
    public static OlmData Load(byte[] buffer)
    {
      return Load(buffer, PartialMode.Full);
    }

    /// <summary>
    /// The memory stream is disposed after loading, but the returned OlmData is fully built by
    /// then.
    /// </summary>
    public static OlmData Load(byte[] buffer, PartialMode partialMode)
    {
      using (var memory = new MemoryStream(buffer, false))
      {
        return Load(memory, partialMode);
      }
    }

    /// <summary>
    /// The compound-file reader needs a seekable stream, so non-seekable input is first copied into
    /// memory. If the content turns out not to be a compound file, the same data is rewound and
    /// read as XML. Compound and XML results both go through UpdateOldthresholds.
    /// </summary>
    public static OlmData Load(Stream stream, PartialMode partialMode)
    {
      OlmData olmData = null;
      // Zero suits the copied case as well, because the memory copy starts at position zero.
      var initialPosition = 0L;
      if (stream.CanSeek)
        initialPosition = stream.Position;
      var loadStream = stream;
      MemoryStream growableStream = null;
      bool fileOpened = false;
      try
      {
        if (!stream.CanSeek)
        {
          growableStream = new MemoryStream();
          // Copies in 8 KiB chunks until Read returns zero, which reads the source to its end; the
          // copy is rewound so the compound-file reader starts at its first byte.
          var buffer = new byte[8 * 1024];
          var count = stream.Read(buffer, 0, buffer.Length);
          while (count > 0)
          {
            growableStream.Write(buffer, 0, count);
            count = stream.Read(buffer, 0, buffer.Length);
          }
          growableStream.Position = 0;
          loadStream = growableStream;
        }
        using (CompoundFile compoundFile = new CompoundFile(loadStream, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
          // Set only after the container is open, so a "not found" code can be told apart: a
          // missing file versus a missing stream inside an opened container.
          fileOpened = true;
          olmData = LoadCommon(compoundFile, partialMode);
        }
      }
      catch (COMException e)
      {
        // Both conditions must hold: only after the container opened does "not found" mean a
        // required stream such as OlmData is absent, so the content counts as malformed; before
        // that, the exception is rethrown by the last branch.
        if (e.ErrorCode == unchecked((int)0x80030002) & fileOpened /* 0x80030002 is STG_E_FILENOTFOUND */)
        {
          throw new Kernos.InvalidDataFormatException();
        }
        else if (e.ErrorCode == unchecked((int)0x80030050)/* 0x80030050 is STG_E_FILEALREADYEXISTS, the content is not a compound file */)
        {
          if (loadStream.CanSeek)
          {
            // Rewinds to where the caller's data began, so XML that followed other data in the
            // stream is read from its own start.
            loadStream.Position = initialPosition;
            olmData = XmlLoadInternal(loadStream, null);
          }
          else
            throw new Kernos.InvalidDataFormatException();
        }
        else
          throw;
      }
      finally
      {
        // Only the internal copy is disposed; the caller's stream is left to the caller.
        if (growableStream != null)
          growableStream.Dispose();
      }
      // Runs once for either load path, after the container and any copy are released.
      olmData.UpdateOldthresholds();
      return olmData;
    }

    /// <summary>
    /// File-name loader that also turns COM storage codes into standard .NET exceptions, and falls
    /// back to XmlLoadInternal on the same file when it is not a compound file.
    /// </summary>
    public static OlmData Load(string fileName, PartialMode partialMode)
    {
      OlmData olmData = null;
      bool fileOpened = false;
      try
      {
        using (CompoundFile compoundFile = new CompoundFile(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
          fileOpened = true;
          olmData = LoadCommon(compoundFile, partialMode);
          // Called inside the using block here; the XML fallback below makes its own call, so each
          // path runs it once.
          olmData.UpdateOldthresholds();
        }

      }
      catch (COMException e)
      {
        switch (e.ErrorCode)
        {
          case unchecked((int)0x80030002): // 0x80030002 is STG_E_FILENOTFOUND
            // Before the container opened, the file itself is missing, and the system message for
            // the code gets its "%1" placeholder replaced by the path; after opening, a missing
            // inner stream means the file is not a valid OLM container.
            if (fileOpened)
              throw new Kernos.InvalidDataFormatException(Path.GetFileName(fileName), "iolm", "iolmcfg", "iolmbdr");
            else
              throw new FileNotFoundException(new Win32Exception(unchecked((int)0x80030002)).Message.Replace("%1", fileName));

          case unchecked((int)0x80030050): // 0x80030050 is STG_E_FILEALREADYEXISTS, the file is not a compound file
            // Reopens the file as a plain stream and passes the name so a bad XML file is reported
            // with its name and extensions.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
              olmData = XmlLoadInternal(fileStream, fileName);
            }
            olmData.UpdateOldthresholds();
            break;

          // The storage access-denied code becomes the standard exception callers already handle
          // for locked or protected files.
          case unchecked((int)0x80030005): // 0x80030005 is STG_E_ACCESSDENIED (It may occurs in case the file is locked)
            throw new System.UnauthorizedAccessException();

          // Keeps the system message text for the storage "medium full" code.
          case unchecked((int)0x80030070): // 0x80030070 is STG_E_MEDIUMFULL
            throw new IOException(new Win32Exception(unchecked((int)0x80030070)).Message);

          default:
            throw;
        }
      }
      return olmData;
    }

    /// <summary>
    /// Reads the optional version stream and hands the value to FillOlmDataFromCompoundFile; files
    /// without the stream get -1.
    /// </summary>
    static OlmData LoadCommon(CompoundFile compoundFile, PartialMode partialMode)
    {
      OlmData olmData = null;

      int version = -1;
      if (compoundFile.IsExist(FILE_VERSION_STREAM_NAME, true))
      {
        version = (int)compoundFile.LoadInt32(FILE_VERSION_STREAM_NAME);
      }

      olmData = FillOlmDataFromCompoundFile(compoundFile, partialMode, version);

      return olmData;
    }

    /// <summary>
    /// Installs the binder and a surrogate selector on the compound file's BinaryFormatter before
    /// any object is read, then loads the main OlmData stream. In Full mode it refills the detached
    /// collections of the first OLM measure and the first bidirectional measure from their side
    /// streams. In Reduced mode those collections stay as stored in the main stream, which the save
    /// left empty.
    /// </summary>
    static OlmData FillOlmDataFromCompoundFile(CompoundFile compoundFile, PartialMode partialMode, int version)
    {
      compoundFile.BinaryFormatter.Binder = new Ralsanex.Olm.BinaryFormatterHelper.Binder();
      // The surrogate is kept in a local because its state after loading decides which stream
      // names are used and whether internal reflectance events must be relinked.
      Ralsanex.Olm.BinaryFormatterHelper.SerializableInfoSurrogate surrogate = new Ralsanex.Olm.BinaryFormatterHelper.SerializableInfoSurrogate();
      compoundFile.BinaryFormatter.SurrogateSelector = surrogate;

      OlmData olmData = (OlmData)compoundFile.LoadObject(OLM_DATA_STREAM_NAME);
      if (partialMode == PartialMode.Full)
      {
        // Only entry 0 has side streams; the save detaches only that entry, so any later entries
        // carry their traces and steps inside the main OlmData stream.
        if (olmData.OlmMeasures.Count > 0)
        {
          string streamSPTraces = OLM_STORAGE_SINGLE_PULSE_TRACES_NAME;
          string streamMSteps = OLM_STORAGE_MEASUREMENT_STEPS_NAME;
          // When the surrogate reports that a line measurement was read, the traces and steps are
          // read from other stream names.
          if (surrogate.LoadedOlmLineMeasurement)
          {
            streamSPTraces = "OlmLSPTraces";
            streamMSteps = "OlmLMeasurementSteps";
          }
          LoadSinglePulseTraces(compoundFile, olmData.OlmMeasures[0].SinglePulseTraces, null, streamSPTraces);
          // Relink internal module reflectance events
          if (surrogate.LoadedOlmLineMeasurement && (null != surrogate.OlmLineInternalReference))
          {
            // Runs after the traces are loaded, since it walks them: each trace whose wavelength
            // matches an event of the internal reference gets that event flagged and added to its
            // InternalModuleReflectances, and traces without a match are left unchanged.
            foreach (SinglePulseTrace spt in olmData.OlmMeasures[0].SinglePulseTraces)
            {
              OlmPhysicalEvent ope = surrogate.OlmLineInternalReference.PhysicalEvents.FindByWavelength(spt.Wavelength);
              if (null != ope)
              {
                // The OR keeps the event's existing status flags and adds Reflective and Hidden.
                ope.PhysicalEvent.Status |= (EventStatus.Reflective | EventStatus.Hidden);
                spt.InternalModuleReflectances.Add(ope.PhysicalEvent);
              }
            }
          }
          LoadMeasurementSteps(compoundFile, olmData.OlmMeasures[0].MeasurementSteps, null, streamMSteps);
        }

        if (olmData.OlmBidirectionalMeasures.Count > 0)
        {
          // The two directions are loaded into MeasurementAB and MeasurementBA from the AB and BA
          // stream names written by the bidirectional save overload.
          LoadSinglePulseTraces(compoundFile, olmData.OlmBidirectionalMeasures[0].MeasurementAB.SinglePulseTraces, null, OLM_BIDIR_AB_STORAGE_SINGLE_PULSE_TRACES_NAME);
          LoadMeasurementSteps(compoundFile, olmData.OlmBidirectionalMeasures[0].MeasurementAB.MeasurementSteps, null, OLM_BIDIR_AB_STORAGE_MEASUREMENT_STEPS_NAME);

          LoadSinglePulseTraces(compoundFile, olmData.OlmBidirectionalMeasures[0].MeasurementBA.SinglePulseTraces, null, OLM_BIDIR_BA_STORAGE_SINGLE_PULSE_TRACES_NAME);
          LoadMeasurementSteps(compoundFile, olmData.OlmBidirectionalMeasures[0].MeasurementBA.MeasurementSteps, null, OLM_BIDIR_BA_STORAGE_MEASUREMENT_STEPS_NAME);
        }
      }

      return olmData;
    }

    static void LoadOlmMeasurementCollection(CompoundFile compoundFile, OlmMeasurementCollection parentCollection, string parentStreamPath, bool itemMustBeLoaded)
    {
    }

    static void LoadOlmMeasurementCollection(CompoundFile compoundFile, OlmBidirectionalMeasurementCollection parentCollection, string parentStreamPath, bool itemMustBeLoaded)
    {
    }

    /// <summary>
    /// Clears the collection first, so a missing stream leaves it empty rather than keeping the
    /// placeholder set during save. The path adds a backslash only when a parent is given: a null
    /// parent with "OlmSPTraces" gives "OlmSPTraces", and a parent "A" gives "A\OlmSPTraces".
    /// </summary>
    static void LoadSinglePulseTraces(CompoundFile compoundFile, SinglePulseTraceCollection parentCollection, string parentStreamPath, string streamName)
    {
      parentCollection.Clear();
      string streamPath = parentStreamPath + (string.IsNullOrEmpty(parentStreamPath) ? "" : @"\") + streamName;
      if (compoundFile.IsExist(streamPath, false))
      {
        compoundFile.LoadCollection(streamPath, parentCollection);
      }
    }

    /// <summary>
    /// Same clear-then-load rule and path building as LoadSinglePulseTraces, for measurement steps.
    /// </summary>
    static void LoadMeasurementSteps(CompoundFile compoundFile, MeasurementStepCollection parentCollection, string parentStreamPath, string streamName)
    {
      parentCollection.Clear();
      string streamPath = parentStreamPath + (string.IsNullOrEmpty(parentStreamPath) ? "" : @"\") + streamName;
      if (compoundFile.IsExist(streamPath, false))
      {
        compoundFile.LoadCollection(streamPath, parentCollection);
      }
    }

    /// <summary>
    /// Full mode writes traces and steps to their side streams.
    /// </summary>
    public static void Save(OlmData olmData, Stream stream)
    {
      Save(olmData, stream, PartialMode.Full);
    }

    /// <summary>
    /// The compound file needs a seekable read-write target, so for a non-seekable stream it is
    /// built in memory and then copied to the caller's stream in 8 KiB chunks. The copy runs after
    /// the using block has closed the compound file, so the memory holds the finished container.
    /// </summary>
    public static void Save(OlmData olmData, Stream stream, PartialMode partialMode)
    {
      MemoryStream growableStream = null;
      bool fileOpened = false;
      try
      {
        Stream saveStream = stream;
        if (!stream.CanSeek)
        {
          growableStream = new MemoryStream();
          saveStream = growableStream;
        }
        using (CompoundFile compoundFile = new CompoundFile(saveStream, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
        {
          // Set once the container exists, so "not found" raised while filling it is reported as a
          // data-format problem instead of being rethrown.
          fileOpened = true;
          FillCompoundFileFromOlmData(compoundFile, olmData, partialMode);
        }
        if (null != growableStream)
        {
          // Rewinds the memory copy, which the compound file left at an arbitrary position, before
          // streaming it out.
          growableStream.Position = 0;
          var buffer = new byte[8 * 1024];
          var count = growableStream.Read(buffer, 0, buffer.Length);
          while (count > 0)
          {
            stream.Write(buffer, 0, count);
            count = growableStream.Read(buffer, 0, buffer.Length);
          }
        }
      }
      catch (COMException e)
      {
        if (e.ErrorCode == unchecked((int)0x80030002) & fileOpened /* 0x80030002 is STG_E_FILENOTFOUND */)
        {
          throw new Kernos.InvalidDataFormatException();
        }
        else if (e.ErrorCode == unchecked((int)0x80030050))
        {
          throw new IOException();
        }
        else
        {
          throw;
        }
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        // Only the internal memory copy is disposed; the caller's stream stays open.
        if (growableStream != null)
          growableStream.Dispose();
      }
    }

    /// <summary>
    /// Uses overwrite false, so an existing file is not replaced.
    /// </summary>
    public static void Save(OlmData olmData, string fileName)
    {
      Save(olmData, fileName, false);
    }

    /// <summary>
    /// Calling this function might fail due to antivirus/search engine such as
    /// McAfee (et al) never release the created file for background searches to
    /// improve future Windows search requests.
    /// </summary>
    /// <param name="olmData"></param>
    /// <param name="fileName"></param>
    /// <param name="overwrite"></param>
    public static void Save(OlmData olmData, string fileName, bool overwrite)
    {
      // Full mode, so traces and steps go to their side streams.
      Save(olmData, fileName, overwrite, PartialMode.Full);
    }

    /// <summary>
    /// Calling this function might fail due to antivirus/search engine such as
    /// McAfee (et al) never release the created file for background searches to
    /// improve future Windows search requests.
    /// </summary>
    /// <param name="olmData"></param>
    /// <param name="fileName"></param>
    /// <param name="overwrite"></param>
    public static void Save(OlmData olmData, string fileName, bool overwrite, PartialMode partialMode)
    {
      // Writes a new compound file, replacing an existing one only when overwrite is true, and
      // turns COM storage codes into .NET exceptions. The storage "already exists" code leaves the
      // switch through its break and is then reported by the code after it.
      bool fileOpened = false;
      try
      {
        using (CompoundFile compoundFile = new CompoundFile(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
        {
          fileOpened = true;
          FillCompoundFileFromOlmData(compoundFile, olmData, partialMode);
        }
        return;

      }
      catch (COMException e)
      {
        switch (e.ErrorCode)
        {
          // As in Load, fileOpened separates a missing file from a missing stream inside a
          // container that did open.
          case unchecked((int)0x80030002): // 0x80030002 is STG_E_FILENOTFOUND
            if (fileOpened)
              throw new Kernos.InvalidDataFormatException(Path.GetFileName(fileName), "iolm", "iolmcfg", "iolmbdr");
            else
              throw new System.IO.FileNotFoundException(new Win32Exception(unchecked((int)0x80030002)).Message.Replace("%1", fileName));
          case unchecked((int)0x80030050): // 0x80030050 is STG_E_FILEALREADYEXISTS
            // Falls through to the read-only check below instead of throwing here.
            break;
          case unchecked((int)0x80030005): // 0x80030005 is STG_E_ACCESSDENIED
            throw new System.UnauthorizedAccessException();
          case unchecked((int)0x80030070): // 0x80030070 is STG_E_MEDIUMFULL
            throw new System.IO.IOException(new Win32Exception(unchecked((int)0x80030070)).Message);
          // An invalid storage name is reported as a path-length problem, with the file name put
          // in place of the "%1" placeholder of the system message.
          case unchecked((int)0x800300FC): // 0x800300FC is STG_E_INVALIDNAME
            throw new System.IO.PathTooLongException(new Win32Exception(unchecked((int)0x800300FC)).Message.Replace("%1", fileName));
          default:
            throw;
        }

        // The file already exists
        var fileInfo = new FileInfo(fileName);
        // A read-only file becomes UnauthorizedAccessException; any other existing file becomes
        // IOException with the system message naming the path.
        if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
          throw new UnauthorizedAccessException();
        else
          throw new IOException(new Win32Exception(unchecked((int)0x80030050)).Message.Replace("%1", fileName));
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// Writes the version, moves the large collections into side streams, serializes the rest of
    /// the graph under "OlmData", and in a finally block puts every moved collection back.
    /// Detaching comes before SaveObject so the main stream does not hold the traces a second time,
    /// and the caller's objects are whole again even if serialization throws.
    /// </summary>
    static void FillCompoundFileFromOlmData(CompoundFile compoundFile, OlmData olmData, PartialMode partialMode)
    {
      // Uses the same binder and surrogate types as loading, so objects are written in a form
      // FillOlmDataFromCompoundFile can read.
      compoundFile.BinaryFormatter.Binder = new Ralsanex.Olm.BinaryFormatterHelper.Binder();
      compoundFile.BinaryFormatter.SurrogateSelector = new Ralsanex.Olm.BinaryFormatterHelper.SerializableInfoSurrogate();

      compoundFile.SaveInt32(FILE_VERSION_STREAM_NAME, CURRENT_FILE_VERSION);

      //Remove and temporarly hold olmmeasures collection items
      List<ObjectDeletedTemporary> removedItems = new List<ObjectDeletedTemporary>();
      try
      {
        // Only entry 0 of each collection is detached, using the stream names the loader expects.
        if (olmData.OlmMeasures.Count > 0)
        {
          SaveRemoveItemsUnderOlmMeasurement(compoundFile, olmData.OlmMeasures[0], removedItems, partialMode == PartialMode.Full, null, OLM_STORAGE_SINGLE_PULSE_TRACES_NAME, OLM_STORAGE_MEASUREMENT_STEPS_NAME);
        }

        if (olmData.OlmBidirectionalMeasures.Count > 0)
        {
          // The bidirectional overload detaches both directions under the AB and BA names.
          SaveRemoveItemsUnderOlmMeasurement(compoundFile, olmData.OlmBidirectionalMeasures[0], removedItems, partialMode == PartialMode.Full, null);
        }

        // Mode Reduced is used to avoid output stream to grow to big in case
        // of multi pulse measurement
        if (partialMode == PartialMode.Reduced)
        {
          // For each OLM measure and each direction of each bidirectional measure,
          // OlmKeepPreviousValues records ReducedData and CalibrationEepromData and then sets
          // ReducedData true and the EEPROM data to null.
          List<OlmKeepPreviousValues> saveOlmValues = new List<OlmKeepPreviousValues>();
          foreach (var measure in olmData.Measures)
          {
            var olmMeasurement = measure as OlmMeasurement;
            if (null != olmMeasurement)
            {
              saveOlmValues.Add(new OlmKeepPreviousValues(olmMeasurement));
            }
            var olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;
            if (null != olmBidirectionalMeasurement)
            {
              olmMeasurement = olmBidirectionalMeasurement.MeasurementAB;
              if (null != olmMeasurement)
              {
                saveOlmValues.Add(new OlmKeepPreviousValues(olmMeasurement));
              }
              olmMeasurement = olmBidirectionalMeasurement.MeasurementBA;
              if (null != olmMeasurement)
              {
                saveOlmValues.Add(new OlmKeepPreviousValues(olmMeasurement));
              }
            }
          }
          // Captures and clears the MultiPulseData and MultiPulseDataBA of every physical event
          // under the measurements captured above, so none of it reaches the main stream in
          // Reduced mode.
          var savePeValues = new List<OlmPhysicalEventKeepPrevious>();
          foreach (var olmMeasurement in saveOlmValues)
          {
            foreach (var elt in olmMeasurement.OlmMeasurement.LinkElements.GetLinkElementsEnumerator(true))
            {
              foreach (var pe in elt.PhysicalEvents)
              {
                savePeValues.Add(new OlmPhysicalEventKeepPrevious(pe));
              }
            }
          }
          try
          {
            {
              compoundFile.SaveObject(OLM_DATA_STREAM_NAME, olmData);
            }
          }
          finally
          {
            // The event values are put back first and the measurement values second, so the
            // caller's objects are fully restored even when SaveObject throws; the detached
            // collections are restored by the outer finally.
            foreach (var pe in savePeValues)
            {
              pe.Restore();
            }
            foreach (var m in saveOlmValues)
            {
              m.Restore();
            }
          }
        }
        else
        {
          // Full mode serializes the graph as is, keeping EEPROM and multi-pulse data in the main
          // stream.
          compoundFile.SaveObject(OLM_DATA_STREAM_NAME, olmData);
        }
      }
      finally
      {
        // Restoring properties that have been removed for file saving purpose
        // purpose.
        RestoreRemovedItems(removedItems);
      }
    }


    /// <summary>
    /// Does nothing for a null measure. Each collection is written to its side stream only in Full
    /// mode and when non-empty; otherwise an empty collection is written, so the stream always
    /// exists. Either way the original value is recorded and replaced by an empty collection for
    /// the main-stream save. For example, Reduced mode with 3 traces stores empty collections in
    /// both places, and after restore the measure again holds its 3 traces.
    /// </summary>
    static void SaveRemoveItemsUnderOlmMeasurement(CompoundFile compoundFile, OlmMeasurement measure, List<ObjectDeletedTemporary> removedItems,
      bool itemMustBeSaved, string parentStreamPath, string singlePulseTracesStreamName, string measurementStepsStreamName)
    {
      if (null != measure)
      {
        if (itemMustBeSaved && 0 < measure.SinglePulseTraces.Count)
        {
          string streamPath = parentStreamPath + (string.IsNullOrEmpty(parentStreamPath) ? "" : @"\") + singlePulseTracesStreamName;
          compoundFile.SaveCollection(streamPath, measure.SinglePulseTraces);
          // The record must be added before the property is replaced, since RestoreRemovedItems
          // can only put back what was recorded.
          removedItems.Add(new ObjectDeletedTemporary(measure, measure.SinglePulseTraces, "SinglePulseTraces"));
          measure.SinglePulseTraces = new SinglePulseTraceCollection();
        }
        else
        {
          string streamPath = parentStreamPath + (string.IsNullOrEmpty(parentStreamPath) ? "" : @"\") + singlePulseTracesStreamName;
          compoundFile.SaveCollection(streamPath, new SinglePulseTraceCollection());
          removedItems.Add(new ObjectDeletedTemporary(measure, measure.SinglePulseTraces, "SinglePulseTraces"));
          measure.SinglePulseTraces = new SinglePulseTraceCollection();
        }

        if (itemMustBeSaved && 0 < measure.MeasurementSteps.Count)
        {
          string streamPath = parentStreamPath + (string.IsNullOrEmpty(parentStreamPath) ? "" : @"\") + measurementStepsStreamName;
          compoundFile.SaveCollection(streamPath, measure.MeasurementSteps);
          removedItems.Add(new ObjectDeletedTemporary(measure, measure.MeasurementSteps, "MeasurementSteps"));
          measure.MeasurementSteps = new MeasurementStepCollection();
        }
        else
        {
          string streamPath = parentStreamPath + (string.IsNullOrEmpty(parentStreamPath) ? "" : @"\") + measurementStepsStreamName;
          compoundFile.SaveCollection(streamPath, new MeasurementStepCollection());
          removedItems.Add(new ObjectDeletedTemporary(measure, measure.MeasurementSteps, "MeasurementSteps"));
          measure.MeasurementSteps = new MeasurementStepCollection();
        }
      }
    }

    /// <summary>
    /// Detaches both directions with their own stream names; the parent path is passed through
    /// unchanged.
    /// </summary>
    static void SaveRemoveItemsUnderOlmMeasurement(CompoundFile compoundFile, OlmBidirectionalMeasurement measure, List<ObjectDeletedTemporary> removedItems,
      bool itemMustBeSaved, string parentStreamPath)
    {
      SaveRemoveItemsUnderOlmMeasurement(compoundFile, measure.MeasurementAB, removedItems, itemMustBeSaved, parentStreamPath,
        OLM_BIDIR_AB_STORAGE_SINGLE_PULSE_TRACES_NAME, OLM_BIDIR_AB_STORAGE_MEASUREMENT_STEPS_NAME);

      SaveRemoveItemsUnderOlmMeasurement(compoundFile, measure.MeasurementBA, removedItems, itemMustBeSaved, parentStreamPath,
        OLM_BIDIR_BA_STORAGE_SINGLE_PULSE_TRACES_NAME, OLM_BIDIR_BA_STORAGE_MEASUREMENT_STEPS_NAME);
    }

    /// <summary>
    /// Puts each detached collection back on its measurement by property name; records whose parent
    /// is not an OlmMeasurement, or whose name matches neither case, are skipped.
    /// </summary>
    static void RestoreRemovedItems(List<ObjectDeletedTemporary> list)
    {
      foreach (ObjectDeletedTemporary obj in list)
      {
        var olmMeasurement = (obj.Parent as OlmMeasurement);
        if (null != olmMeasurement)
        {
          switch (obj.PropertyName)
          {
            case "SinglePulseTraces":
              // Restore OlmMeasurement.SinglePulseTraces
              olmMeasurement.SinglePulseTraces = (SinglePulseTraceCollection)obj.PropertyValue;
              break;
            case "MeasurementSteps":
              // Restore OlmMeasurement.MeasurementSteps
              olmMeasurement.MeasurementSteps = (MeasurementStepCollection)obj.PropertyValue;
              break;
          }
        }
      }
    }

    /// <summary>
    /// Unlike a Reduced save, which restores everything afterwards, this permanently clears traces,
    /// steps and EEPROM data on the caller's objects in Reduced mode; Full mode changes nothing.
    /// ReducedData and multi-pulse data are not touched.
    /// </summary>
    public static void CleanDataAccordinglyToPartialMode(ref OlmData olmData, PartialMode partialMode)
    {
      if (partialMode == PartialMode.Reduced)
      {
         foreach (var measure in olmData.Measures)
         {
          var olmMeasurement = measure as OlmMeasurement;
          if (null!=olmMeasurement)
          {
            olmMeasurement.SinglePulseTraces.Clear();
            olmMeasurement.MeasurementSteps.Clear();
            olmMeasurement.CalibrationEepromData = null;
          }
          var olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;
          if (null!=olmBidirectionalMeasurement)
          {
            olmBidirectionalMeasurement.MeasurementAB.SinglePulseTraces.Clear();
            olmBidirectionalMeasurement.MeasurementBA.SinglePulseTraces.Clear();
            olmBidirectionalMeasurement.MeasurementAB.MeasurementSteps.Clear();
            olmBidirectionalMeasurement.MeasurementBA.MeasurementSteps.Clear();
            olmBidirectionalMeasurement.MeasurementAB.CalibrationEepromData = null;
            olmBidirectionalMeasurement.MeasurementBA.CalibrationEepromData = null;
          }
        }
      }
    }

    /// <summary>
    /// Full stores and loads traces and steps through side streams; Reduced writes those side
    /// streams empty and also strips EEPROM and multi-pulse data from the main stream during a
    /// save.
    /// </summary>
    public enum PartialMode
    {
      Full,
      Reduced,
    }

    /// <summary>
    /// Creating an instance records a measurement's ReducedData and CalibrationEepromData and at
    /// once overwrites them; Restore writes the recorded values back, so each instance must be
    /// restored for the caller's object to come back unchanged.
    /// </summary>
    private class OlmKeepPreviousValues
    {
      private readonly OlmMeasurement olmMeasurement;
      private readonly bool reducedData;
      private readonly byte[] calibrationEepromData;

      public OlmKeepPreviousValues(OlmMeasurement olmMeasurement)
      {
        this.olmMeasurement = olmMeasurement;
        this.reducedData = olmMeasurement.ReducedData;
        this.calibrationEepromData = olmMeasurement.CalibrationEepromData;

        olmMeasurement.ReducedData = true;
        olmMeasurement.CalibrationEepromData = null;
      }

      /// <summary>
      /// Lets the Reduced save walk the link elements of the measurements it has changed.
      /// </summary>
      public OlmMeasurement OlmMeasurement { get { return olmMeasurement; } }

      public void Restore()
      {
        olmMeasurement.ReducedData = this.reducedData;
        olmMeasurement.CalibrationEepromData = this.calibrationEepromData;
      }
    }

    /// <summary>
    /// Same capture-and-clear pattern for a physical event's multi-pulse data in both directions;
    /// the constructor sets both to null, and Restore puts the original references back.
    /// </summary>
    private class OlmPhysicalEventKeepPrevious
    {
      private readonly OlmPhysicalEvent physicalEvent;
      private readonly OlmPhysicalEvent.MultiPulse multiPulseData;
      private readonly OlmPhysicalEvent.MultiPulse multiPulseDataBA;

      public OlmPhysicalEventKeepPrevious(OlmPhysicalEvent physicalEvent)
      {
        this.physicalEvent = physicalEvent;
        this.multiPulseData = physicalEvent.MultiPulseData;
        this.multiPulseDataBA = physicalEvent.MultiPulseDataBA;

        physicalEvent.MultiPulseData = null;
        physicalEvent.MultiPulseDataBA = null;
      }

      public void Restore()
      {
        physicalEvent.MultiPulseData = this.multiPulseData;
        physicalEvent.MultiPulseDataBA = this.multiPulseDataBA;
      }
    }
    /// <summary>
    /// Record of a detached property value; PropertyName must be one of the names
    /// RestoreRemovedItems switches on, or the value is not put back.
    /// </summary>
    private class ObjectDeletedTemporary
    {
      public ObjectDeletedTemporary(object parent, object propertyValue, string propertyName)
      {
        Parent = parent; PropertyName = propertyName; PropertyValue = propertyValue;
      }
      internal object Parent { get; private set; }
      internal string PropertyName { get; private set; }
      internal object PropertyValue { get; private set; }
    }

    /// <summary>
    /// Newtonsoft JSON support. GetSettings builds serializer settings whose binder writes data
    /// contract names as type discriminators, and the text and token readers and writers use
    /// "__type" in the JSON where Newtonsoft works with "$type". The static helpers each create a
    /// fresh JsonStorage, so nothing registered by one call carries over to the next.
    /// </summary>
    public static class Json
    {
      // See https://github.com/JamesNK/Newtonsoft.Json/issues/862
      // Even when there exist this issue exist on github (problem being reported from
      // May 2014) and that there was a 8.0.3 release since, this problem is still appearing
      // on .NET 4 runtime.
      // Newtonsoft decided to not fix this since the class in which it appears is not part
      // of the APIs that he maintains but .NET framework core.
      //
      // I propose to fix this using its own property name which was initially eating the
      // AppDomain resources with :$type.
      // The idea is to reduce AppDomain GenericCache from 40Mo to 1Mo
      public static JsonSerializerSettings GetSettings()
      {
        // TypeNameHandling.Auto writes a type discriminator only when an object's runtime type
        // differs from the declared type of the member holding it.
        var settings = new JsonSerializerSettings();
        settings.TypeNameHandling = TypeNameHandling.Auto;
        // On new settings this reads the library default of Simple assembly names, so the binder
        // is created with useFullAssemblyName false.
        var defaultSerializationBinder = new MyJsonSerializationBinder(settings.TypeNameAssemblyFormatHandling == TypeNameAssemblyFormatHandling.Full);
        // The JSON is written and read by the objects' properties under their data contract names, which the binder and
        // the resolver's renames speak: Newtonsoft's own ISerializable path (GetObjectData keys, a SerializationInfo
        // constructor the measurements do not have) is left out, as it is for Serializable fields.
        var defaultContractResolver = new MyContractResolver(defaultSerializationBinder) { IgnoreSerializableAttribute = true, IgnoreSerializableInterface = true };
        // Resolver and serializer share one binder instance, so each contract the resolver builds
        // registers the names the binder later accepts when reading.
        settings.ContractResolver = defaultContractResolver;
        settings.SerializationBinder = defaultSerializationBinder;

        // The custom converter handles TimeSpan values, and StringEnumConverter writes enum values
        // as their names instead of numbers.
        settings.Converters.Add(new MyJsonConverter());
        settings.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());
        return settings;
      }

      /// <summary>
      /// Builds a serializer from new settings, so it has its own empty binder map.
      /// </summary>
      public static JsonSerializer CreateSerializer()
      {
        var result = JsonSerializer.Create(GetSettings());
        return result;
      }

      /// <summary>
      /// Name Newtonsoft uses for type metadata; the readers translate "__type" back to it before
      /// Newtonsoft sees the token.
      /// </summary>
      internal static readonly string OriginalPropertyTypeName = "$type";
      internal static readonly string NewPropertyTypeName = "__type";

      /// <summary>
      /// Exposes the discriminator name as it appears in the JSON text.
      /// </summary>
      public static string DiscriminatorPropertyName
      {
        get { return NewPropertyTypeName; }
      }

      /// <summary>
      /// Like every static helper below, this one creates a new JsonStorage with new settings for
      /// the single call.
      /// </summary>
      public static object Load(string json, Type objectType)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.Load(json, objectType);
      }

      public static bool TryLoad(object json, Type objectType, out object value)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.TryLoad(json, objectType, out value);
      }

      public static string SaveToString(Object value)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.SaveToString(value);
      }

      public static string SaveToString(Object value, Type objectType)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.SaveToString(value, objectType);
      }

      public static object Load(Stream stream, Type objectType)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.Load(stream, objectType);
      }

      public static void Save(Stream stream, Object value)
      {
        var jsonStorage = new JsonStorage();
        jsonStorage.Save(stream, value);
      }

      public static void Save(Stream stream, Object value, Type objectType)
      {
        var jsonStorage = new JsonStorage();
        jsonStorage.Save(stream, value, objectType);
      }

      public static object LoadFromJsonObject(object jsonObject, Type objectType)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.LoadFromJsonObject(jsonObject, objectType);
      }

      public static object SaveToJsonObject(object value)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.SaveToJsonObject(value);
      }
      public static object SaveToJsonObject(object value, Type objectType)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.SaveToJsonObject(value, objectType);
      }

      public static object LoadFromFile(string fileName, Type objectType)
      {
        var jsonStorage = new JsonStorage();
        return jsonStorage.LoadFromFile(fileName, objectType);
      }

      public static void SaveToFile(string fileName, Object value, bool overwrite)
      {
        var jsonStorage = new JsonStorage();
        jsonStorage.SaveToFile(fileName, value, overwrite);
      }

      public static void SaveToFile(string fileName, Object value, Type objectType, bool overwrite)
      {
        var jsonStorage = new JsonStorage();
        jsonStorage.SaveToFile(fileName, value, objectType, overwrite);
      }

      /// Helper class providing JSON file Save/Load features
      public class JsonStorage
      {
        /// <summary>
        /// Per-instance settings; its binder's map grows as this instance resolves contracts, so
        /// reusing one instance keeps registered types available.
        /// </summary>
        internal readonly JsonSerializerSettings settings;

        public JsonStorage() : this(false) { }

        /// <summary>
        /// indented true only switches the output formatting; everything else comes from
        /// GetSettings.
        /// </summary>
        public JsonStorage(bool indented)
        {
          settings = GetSettings();
          if (indented)
            settings.Formatting = Newtonsoft.Json.Formatting.Indented;
        }

        /// <summary>
        /// Walks the whole contract graph of the type only for its side effect: each resolution
        /// registers data contract names in the binder, so BindToType can accept them before the
        /// first object of that type is read.
        /// </summary>
        public void PrepareType(Type type)
        {
          foreach (var v in GetObjectContractEnumerator(type))
          {
          }
        }

        /// <summary>
        /// Gives every non-ignored property of every reachable object contract a short hex name;
        /// names already in the lookup keep their mapping.
        /// </summary>
        public void FillPropertyNameLookup(PropertyNameLookup nameLookup, Type type)
        {
          foreach (var c in GetObjectContractEnumerator(type))
          {
            foreach (var p in c.Properties)
            {
              if (!p.Ignored)
                nameLookup.AddAuto(p.PropertyName);
            }
          }
        }

        /// <summary>
        /// Serializer tied to this instance's settings, so it shares the binder map built by
        /// earlier calls on the same instance.
        /// </summary>
        public JsonSerializer CreateSerializer()
        {
          var result = JsonSerializer.Create(settings);
          return result;
        }

        public object Load(string json, Type objectType)
        {
          return Load(json, objectType, null);
        }

        /// <summary>
        /// The reader maps shortened names back through the lookup and renames "__type" to "$type";
        /// a null lookup still gets the type mapping.
        /// </summary>
        public object Load(string json, Type objectType, PropertyNameLookup nameLookup)
        {
          JsonSerializer serializer = CreateSerializer();
          using (StringReader stringReader = new StringReader(json))
          {
            using (MyJsonTextReader jsonReader = new MyJsonTextReader(stringReader, nameLookup))
            {
              return serializer.Deserialize(jsonReader, objectType);
            }
          }
        }

        /// <summary>
        /// Accepts a non-empty string, a JObject, a Stream or a byte array; an empty string or any
        /// other object returns false with a null value. Deserialization errors are thrown, not
        /// turned into false.
        /// </summary>
        public bool TryLoad(object json, Type objectType, out object value)
        {
          var serializer = CreateSerializer();
          var jsonText = json as string;
          if (!String.IsNullOrEmpty(jsonText))
          {
            using (var stringReader = new StringReader(jsonText))
            {
              using (var jsonReader = new MyJsonTextReader(stringReader))
              {
                value = serializer.Deserialize(jsonReader, objectType);
                return true;
              }
            }
          }

          // A JObject is read with the token reader, which renames only the type property and
          // applies no property-name lookup.
          var jsonObject = json as Newtonsoft.Json.Linq.JObject;
          if (null != jsonObject)
          {
            using (var jsonReader = new MyJTokenReader(jsonObject))
            {
              value = serializer.Deserialize(jsonReader, objectType);
              return true;
            }
          }

          var jsonStream = json as Stream;
          if (null != jsonStream)
          {
            value = Load(jsonStream, objectType);
            return true;
          }

          // A byte array is read through a read-only MemoryStream by the stream loader.
          var jsonBuffer = json as byte[];
          if (null != jsonBuffer)
          {
            using (var jsonStream2 = new MemoryStream(jsonBuffer, false))
            {
              value = Load(jsonStream2, objectType);
              return true;
            }
          }

          value = null;
          return false;
        }

        /// <summary>
        /// A null value writes nothing, so the result is an empty string, not "null"; the writer
        /// still renames "$type" to "__type".
        /// </summary>
        public string SaveToString(Object value)
        {
          JsonSerializer serializer = CreateSerializer();
          using (StringWriter sw = new StringWriter())
          {
            using (MyJsonTextWriter jsonWriter = new MyJsonTextWriter(sw))
            {
              if (null != value)
              {
                serializer.Serialize(jsonWriter, value);
                jsonWriter.Flush();
              }
              return sw.ToString();
            }
          }
        }

        public string SaveToString(Object value, Type objectType)
        {
          return SaveToString(value, objectType, null);
        }

        /// <summary>
        /// Passing the lookup shortens property names on output; the same lookup must be given to
        /// Load to read the result back.
        /// </summary>
        public string SaveToString(Object value, Type objectType, PropertyNameLookup propNameLookup)
        {
          JsonSerializer serializer = CreateSerializer();
          using (StringWriter sw = new StringWriter())
          {
            using (MyJsonTextWriter jsonWriter = new MyJsonTextWriter(sw, propNameLookup))
            {
              if (null != value)
              {
                serializer.Serialize(jsonWriter, value, objectType);
                jsonWriter.Flush();
              }
              return sw.ToString();
            }
          }
        }

        /// <summary>
        /// Delegates without a lookup, so only the "__type" rename applies.
        /// </summary>
        public object Load(Stream stream, Type objectType)
        {
          return Load(stream, objectType, null);
        }

        public object Load(byte[] buffer, Type objectType)
        {
          return Load(buffer, objectType, null);
        }

        /// <summary>
        /// Wraps the buffer read-only and uses the stream loader.
        /// </summary>
        public object Load(byte[] buffer, Type objectType, PropertyNameLookup nameLookup)
        {
          using (var stream = new MemoryStream(buffer, false))
          {
            return Load(stream, objectType, nameLookup);
          }
        }

        /// <summary>
        /// The StreamReader and JSON reader are not disposed, so the caller's stream stays open.
        /// Only JsonReaderException, raised for malformed JSON text, is turned into
        /// InvalidDataFormatException; errors binding values to types pass through.
        /// </summary>
        public object Load(Stream stream, Type objectType, PropertyNameLookup nameLookup)
        {
          try
          {
            JsonSerializer serializer = CreateSerializer();
            StreamReader streamReader = new StreamReader(stream);
            MyJsonTextReader jsonReader = new MyJsonTextReader(streamReader, nameLookup);
            return serializer.Deserialize(jsonReader, objectType);
          }
          catch (JsonReaderException e)
          {
            throw new InvalidDataFormatException(null, e);
          }
        }

        /// <summary>
        /// The writers are not disposed, so the caller's stream stays open and several values can
        /// be written one after another; flushing the JSON writer pushes the text through the
        /// StreamWriter. A null value writes nothing.
        /// </summary>
        public void Save(Stream stream, Object value)
        {
          JsonSerializer serializer = CreateSerializer();
          StreamWriter streamWriter = new StreamWriter(stream);
          MyJsonTextWriter jsonWriter = new MyJsonTextWriter(streamWriter);
          if (null != value)
          {
            serializer.Serialize(jsonWriter, value);
            jsonWriter.Flush();
          }
        }

        public void Save(Stream stream, Object value, Type objectType)
        {
          Save(stream, value, objectType, null);
        }

        /// <summary>
        /// Declared-type overload: objectType is used as the root type, so a discriminator is
        /// written when the value's runtime type differs from it.
        /// </summary>
        public void Save(Stream stream, Object value, Type objectType, PropertyNameLookup nameLookup)
        {
          JsonSerializer serializer = CreateSerializer();
          StreamWriter streamWriter = new StreamWriter(stream);
          MyJsonTextWriter jsonWriter = new MyJsonTextWriter(streamWriter, nameLookup);
          if (null != value)
          {
            serializer.Serialize(jsonWriter, value, objectType);
            jsonWriter.Flush();
          }
        }

        /// <summary>
        /// The argument must be a JToken, and anything else fails in the cast; only the "__type"
        /// rename is applied.
        /// </summary>
        public object LoadFromJsonObject(object jsonObject, Type objectType)
        {
          JsonSerializer serializer = CreateSerializer();
          var jsonReader = new MyJTokenReader((Newtonsoft.Json.Linq.JToken)jsonObject);
          return serializer.Deserialize(jsonReader, objectType);
        }

        /// <summary>
        /// Builds the JSON in memory as a JToken tree with the discriminator already renamed,
        /// returned as object.
        /// </summary>
        public object SaveToJsonObject(object value)
        {
          JsonSerializer serializer = CreateSerializer();
          using (var jsonWriter = new MyJTokenWriter())
          {
            serializer.Serialize(jsonWriter, value);
            jsonWriter.Flush();
            return jsonWriter.Token;
          }
        }
        public object SaveToJsonObject(object value, Type objectType)
        {
          JsonSerializer serializer = CreateSerializer();
          using (var jsonWriter = new MyJTokenWriter())
          {
            serializer.Serialize(jsonWriter, value, objectType);
            jsonWriter.Flush();
            return jsonWriter.Token;
          }
        }

        /// <summary>
        /// Reads through Load(Stream) on a read-only file opened with shared reads.
        /// </summary>
        public object LoadFromFile(string fileName, Type objectType)
        {
          using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
          {
            return Load(fileStream, objectType);
          }
        }

        /// <summary>
        /// After Save flushes the JSON writer, Flush(true) also pushes the operating-system buffers
        /// to the disk before the file is closed.
        /// </summary>
        public void SaveToFile(string fileName, Object value, bool overwrite)
        {
          using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
          {
            Save(fileStream, value);
            fileStream.Flush(true);
          }
        }

        public void SaveToFile(string fileName, Object value, Type objectType, bool overwrite)
        {
          using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
          {
            Save(fileStream, value, objectType);
            fileStream.Flush(true);
          }
        }

        /// <summary>
        /// Arrays are judged by their element type, so int[] counts as native while List&lt;int&gt;
        /// does not; native types end the contract walk.
        /// </summary>
        internal static bool IsNativeType(Type type)
        {
          if (type.IsArray)
            type = type.GetElementType();
          if (type.IsPrimitive || type == typeof(string)
            || type == typeof(DateTime)
            || type == typeof(TimeSpan)
            || type == typeof(decimal)
            || type == typeof(Guid)
            )
            return true;
          return false;
        }

        /// <summary>
        /// Lazily walks, breadth first, the contracts reachable from a type: the list grows while
        /// it is scanned and each object contract is yielded before its KnownType types and
        /// property types are added. Nothing is resolved until the sequence is enumerated, which is
        /// why PrepareType loops over it.
        /// </summary>
        internal IEnumerable<JsonObjectContract> GetObjectContractEnumerator(Type type)
        {
          var c = settings.ContractResolver.ResolveContract(type);
          var objectContracts = new List<JsonContract>();
          objectContracts.Add(c);
          for (int i = 0; i < objectContracts.Count; i++)
          {
            var jsonObjectContract = (objectContracts[i] as JsonObjectContract);
            // Contracts that are not object contracts are skipped, neither yielded nor expanded;
            // only the root can be one, since later additions are filtered by the same cast.
            if (null == jsonObjectContract)
              continue;
            yield return jsonObjectContract;

            object[] attributes = jsonObjectContract.UnderlyingType.GetCustomAttributes(typeof(System.Runtime.Serialization.KnownTypeAttribute), true);
            foreach (System.Runtime.Serialization.KnownTypeAttribute attribute in attributes)
            {
              // jsonContractExists stays true while no listed contract has that type, and only
              // then is the type resolved and added.
              bool jsonContractExists = true;
              foreach (var v in objectContracts)
              {
                if (v.UnderlyingType == attribute.Type)
                {
                  jsonContractExists = false;
                  break;
                }
              }
              if (jsonContractExists)
              {
                c = settings.ContractResolver.ResolveContract(attribute.Type) as JsonObjectContract;
                if (null != c)
                  objectContracts.Add(c);
              }
            }

            // Native and ignored properties are skipped, so their types are never resolved or
            // registered.
            foreach (var p in jsonObjectContract.Properties)
            {
              if (!p.Ignored && !IsNativeType(p.PropertyType))
              {
                bool jsonContractExists = true;
                foreach (var v in objectContracts)
                {
                  if (v.UnderlyingType == p.PropertyType)
                  {
                    jsonContractExists = false;
                    break;
                  }
                }
                if (jsonContractExists)
                {
                  c = settings.ContractResolver.ResolveContract(p.PropertyType) as JsonObjectContract;
                  if (null != c)
                    objectContracts.Add(c);
                }
                // Only the first IEnumerable<T> interface of the property type is looked at; every
                // branch ends in a break, and a native element type stops the search without
                // adding anything.
                foreach (var t in p.PropertyType.GetInterfaces())
                {
                  if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(IEnumerable<>)))
                  {
                    var genericType = t.GetGenericArguments()[0];
                    if (IsNativeType(genericType))
                      break;
                    jsonContractExists = true;
                    foreach (var v in objectContracts)
                    {
                      if (v.UnderlyingType == genericType)
                      {
                        jsonContractExists = false;
                        break;
                      }
                    }
                    if (!jsonContractExists)
                      break;
                    c = settings.ContractResolver.ResolveContract(genericType) as JsonObjectContract;
                    if (null == c)
                      break;
                    objectContracts.Add(c);
                    break;
                  }
                }
              }
            }
          }
        }
      }

      #region JTokenReader helper

      /// <summary>
      /// Renames a "__type" property name back to "$type" while reading a token tree, so Newtonsoft
      /// applies the type metadata and the binder sees the discriminator.
      /// </summary>
      internal class MyJTokenReader : Newtonsoft.Json.Linq.JTokenReader
      {
        public MyJTokenReader(Newtonsoft.Json.Linq.JToken token)
          : base(token)
        {
        }

        public override bool Read()
        {
          var result = base.Read();
          if (result)
          {
            if (base.TokenType == JsonToken.PropertyName)
            {
              if (null != base.Value)
              {
                if (base.Value.ToString().Equals(NewPropertyTypeName))
                {
                  SetToken(JsonToken.PropertyName, OriginalPropertyTypeName);
                }
              }
            }
          }
          return result;
        }
      }
      #endregion //JTokenReader helper

      #region JTokenWriter helper

      /// <summary>
      /// Writes "__type" where Newtonsoft writes "$type", matching the output of the text writer.
      /// </summary>
      internal class MyJTokenWriter : Newtonsoft.Json.Linq.JTokenWriter
      {
        public MyJTokenWriter()
        {
        }

        public MyJTokenWriter(Newtonsoft.Json.Linq.JContainer container)
          : base(container)
        {
        }

        public override void WritePropertyName(string name, bool escape)
        {
          // Ordinal, case-sensitive comparison, so only the exact metadata name is renamed.
          if (String.Equals(name, OriginalPropertyTypeName, StringComparison.Ordinal))
          {
            name = NewPropertyTypeName;
          }
          base.WritePropertyName(name, escape);
        }
      }
      #endregion //JTokenWriter helper

      #region JsonTextReader helper

      /// <summary>
      /// Renames each property name read from text through the lookup, mapping short names back to
      /// real names. For example, with {"Name":"0"}, a property "0" is read as "Name" and "__type"
      /// as "$type"; names not in the lookup are left unchanged.
      /// </summary>
      internal class MyJsonTextReader : JsonTextReader
      {
        readonly PropertyNameLookup lookup;

        public MyJsonTextReader(TextReader reader, PropertyNameLookup lookup = null)
          : base(reader)
        {
          this.lookup = lookup ?? new PropertyNameLookup();
          // Adds the type mapping to the lookup it uses, including one passed in by the caller, so
          // that object gains the entry too.
          this.lookup.Add(OriginalPropertyTypeName, NewPropertyTypeName);
        }

        public override bool Read()
        {
          var result = base.Read();
          if (result)
          {
            if (base.TokenType == JsonToken.PropertyName)
            {
              string lookupName;
              // TryGetKeyName scans all keys for each property read, so lookup time grows with the
              // size of the map.
              if(null != base.Value && lookup.TryGetKeyName(base.Value.ToString(), out lookupName))
              {
                base.SetToken(JsonToken.PropertyName, lookupName);
              }
            }
          }
          return result;
        }
      }
      #endregion //JsonTextReader helper

      #region JsonTextWriter helper

      /// <summary>
      /// Maps each real property name to its short name before writing; names not in the lookup,
      /// and any call without a lookup, keep the plain names apart from "$type".
      /// </summary>
      internal class MyJsonTextWriter : JsonTextWriter
      {
        readonly PropertyNameLookup lookup;

        public MyJsonTextWriter(TextWriter writer, PropertyNameLookup lookup = null)
          : base(writer)
        {
          this.lookup = lookup ?? new PropertyNameLookup();
          this.lookup.Add(OriginalPropertyTypeName, NewPropertyTypeName);
        }

        public override void WritePropertyName(string name, bool escape)
        {
          string lookupName;
          if (lookup.TryGetLookupName(name, out lookupName))
          {
            name = lookupName;
          }
          base.WritePropertyName(name, escape);
        }
      }
      #endregion //JsonTextWriter helper

      #region JsonConverter to handle some special cases
      /// <summary>
      /// Handles TimeSpan and nullable TimeSpan. Values are written as ISO 8601 durations, for
      /// example 90 minutes as "PT1H30M". On reading, both that form and the TimeSpan.Parse form
      /// such as "01:30:00" are accepted.
      /// </summary>
      internal class MyJsonConverter : JsonConverter
      {
        public MyJsonConverter()
        {
        }

        public override bool CanConvert(Type objectType)
        {
          bool isNullable = false;
          if (objectType != null)
          {
            if (objectType.IsGenericType)
            {
              isNullable = objectType.GetGenericTypeDefinition() == typeof(Nullable<>);
            }
          }
          // For a nullable type the check is made on the underlying type, so TimeSpan? is handled
          // as well.
          Type t = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;

          if (t == typeof(TimeSpan))
            return true;
          return false;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
          var value = existingValue;
          // A JSON null becomes null before the value is read.
          if (reader.TokenType == JsonToken.Null)
            return null;

          bool isNullable = false;
          if (objectType != null)
          {
            if (objectType.IsGenericType)
            {
              isNullable = objectType.GetGenericTypeDefinition() == typeof(Nullable<>);
            }
          }
          Type t = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;
          try
          {
            if (t == typeof(TimeSpan))
            {
              var timeString = reader.Value.ToString();
              // A leading "P" or "-P" marks the duration form and is parsed by XmlConvert;
              // anything else goes to TimeSpan.Parse with the invariant culture.
              if(timeString.StartsWith("P", StringComparison.Ordinal) 
                || timeString.StartsWith("-P", StringComparison.Ordinal))
                value = XmlConvert.ToTimeSpan(timeString);
              else
              value = TimeSpan.Parse(timeString, System.Globalization.CultureInfo.InvariantCulture);
              return value;
            }
          }
          catch (Exception ex)
          {
            // Any parse failure is reported with the raw token value and target type, keeping the
            // original exception as the inner exception.
            throw new JsonSerializationException(
                System.String.Format(
                    CultureInfo.InvariantCulture, "Error converting value {0} to type '{1}'.", reader.Value,
                    objectType), ex);
          }
          return value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
          if (null == value)
          {
            writer.WriteNull();
            return;
          }

          var valueType = value.GetType();
          // A boxed TimeSpan? reports TimeSpan from GetType, so both cases reach this branch.
          if (valueType == typeof(TimeSpan))
          {
            writer.WriteValue(XmlConvert.ToString((TimeSpan)value));
            return;
          }
        }
      }
      #endregion //JsonConverter

      #region ContractResolver

      /// <summary>
      /// Registers every type it is asked to resolve with the shared binder, and adjusts property
      /// names, defaults and order.
      /// </summary>
      internal class MyContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
      {
        readonly MyJsonSerializationBinder binder;

        public MyContractResolver(MyJsonSerializationBinder binder)
        {
          this.binder = binder;
        }

        public override Newtonsoft.Json.Serialization.JsonContract ResolveContract(Type type)
        {
          // Runs on every resolution, including ones answered from the base class's cache;
          // AddBaseType returns quickly when the type is already registered.
          this.binder.AddBaseType(type);
          return base.ResolveContract(type);
        }

        protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
          Newtonsoft.Json.Serialization.JsonProperty property = base.CreateProperty(member, memberSerialization);

          // For ThresholdValue only, Warning and Id default to NaN and are left out of the output
          // while they are NaN.
          if (String.Equals(member.Name, "Warning", StringComparison.Ordinal) || 
              String.Equals(member.Name, "Id", StringComparison.Ordinal))
          {
            if (member.DeclaringType == typeof(Ralsanex.Kernos.Threshold.ThresholdValue))
            {
              property.DefaultValue = double.NaN;
              property.DefaultValueHandling = DefaultValueHandling.Ignore;
            }
          }
          // Forces Level on CustomID-derived types to be serialized, and makes it optional so JSON
          // without it still loads.
          if (String.Equals(member.Name, "Level", StringComparison.Ordinal) &&
              member.MemberType == MemberTypes.Property &&
              typeof(Ralsanex.Kernos.Optical.CustomID).IsAssignableFrom(member.DeclaringType))
          {
            // This was an error, the property was declared using Id rather
            // than Level, which caused parsing failure, the IDs were mixed
            property.Ignored = false;
            // Due to previous bug, Level property might not be available
            // in files that has been written
            property.Required = Newtonsoft.Json.Required.Default;
          }

          if(property.Ignored)
          {
            // Ignored properties are renamed with a "_ignored_" prefix and are still neither
            // written nor read.
            property.PropertyName = "_ignored_" + property.PropertyName;
          }
          else
          {
            // Only the listed property names on FiberInformation, JobInformation and Measure, and
            // "Xml"-prefixed members of "Ralsanex." types, go through ConvertNameStrategy.
            bool changeName = false;
            if (String.Equals(member.Name, "LocationA", StringComparison.Ordinal))
            {
              if (member.MemberType == MemberTypes.Property &&
                typeof(FiberInformation).IsAssignableFrom(member.DeclaringType))
              {
                changeName = true;
              }
            }
            else if (String.Equals(member.Name, "CompanyName", StringComparison.Ordinal) ||
              String.Equals(member.Name, "CustomerName", StringComparison.Ordinal) ||
              String.Equals(member.Name, "MaintenanceReason", StringComparison.Ordinal)
              )
            {
              if (member.MemberType == MemberTypes.Property &&
                typeof(JobInformation).IsAssignableFrom(member.DeclaringType))
              {
                changeName = true;
              }
            }
            else if (String.Equals(member.Name, "UnitA", StringComparison.Ordinal))
            {
              if (member.MemberType == MemberTypes.Property &&
                typeof(Measure).IsAssignableFrom(member.DeclaringType))
              {
                changeName = true;
              }
            }
            // Manage previously serialized properties : The XML serializable properties
            // have been enhanced with Xml[MemberType][EntityType] convention
            else if (property.UnderlyingName.StartsWith("Xml", StringComparison.Ordinal) &&
              member.DeclaringType.FullName.StartsWith("Ralsanex.", StringComparison.Ordinal))
            {
              changeName = true;
            }

            if (changeName)
            {
              // With no NamingStrategy set, which is the case for the settings built here,
              // ConvertNameStrategy returns the name unchanged.
              property.PropertyName = ConvertNameStrategy(property.PropertyName);
            }
          }

          return property;
        }

        /// <summary>
        /// Orders properties from the top base class down to the given type. Within each class,
        /// properties without an Order come first by ordinal name, then those with an Order, by
        /// Order and then by name. Example: A has Z and Y, B : A has W and X with Order 1, giving
        /// Y, Z, W, X.
        /// </summary>
        protected override System.Collections.Generic.IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
          var v = base.CreateProperties(type, memberSerialization);
          List<Newtonsoft.Json.Serialization.JsonProperty> properties = new List<Newtonsoft.Json.Serialization.JsonProperty>();
          var oneDeclaredTypeAttributes = new List<Newtonsoft.Json.Serialization.JsonProperty>();
          // The loop runs from the type towards its bases and inserts each group at index 0, so
          // base-class groups end up first; properties declared on a type outside this chain are
          // not included.
          for (var declaredType = type; null != declaredType && (declaredType != typeof(object) && declaredType != typeof(ValueType)); declaredType = declaredType.BaseType)
          {
            oneDeclaredTypeAttributes.Clear();
            foreach (var property in v)
            {
              if (declaredType == property.DeclaringType)
                oneDeclaredTypeAttributes.Add(property);
            }

            oneDeclaredTypeAttributes.Sort((Newtonsoft.Json.Serialization.JsonProperty x, Newtonsoft.Json.Serialization.JsonProperty y) =>
            {
              if (x.Order != null)
              {
                if (y.Order != null)
                {
                  int num = x.Order.Value.CompareTo(y.Order.Value);
                  if (num == 0)
                  {
                    num = string.CompareOrdinal(x.PropertyName, y.PropertyName);
                  }
                  return num;
                }
              }
              if (x.Order != null)
              {
                return 1;
              }
              if (y.Order != null)
              {
                return -1;
              }
              return string.CompareOrdinal(x.PropertyName, y.PropertyName);
            });
            properties.InsertRange(0, oneDeclaredTypeAttributes);
          }

          return properties;
        }

        string ConvertNameStrategy(string name)
        {
          var result = name;
          if (null != this.NamingStrategy)
            result = this.NamingStrategy.GetPropertyName(name, false);
          return result;
        }
      }

      #endregion //Contract Resolver

      #region SerializationBinder

      /// <summary>
      /// Maps data contract names to types: the resolver registers each resolved type and the types
      /// reachable through its KnownType attributes, BindToName writes those names, and BindToType
      /// reads them back.
      /// </summary>
      internal class MyJsonSerializationBinder : System.Runtime.Serialization.SerializationBinder, Newtonsoft.Json.Serialization.ISerializationBinder
      {
        readonly bool useFullAssemblyName;
        readonly Dictionary<string, Type> dataContractNameToType = new Dictionary<string, Type>();

        public MyJsonSerializationBinder(bool useFullAssemblyName)
        {
          this.useFullAssemblyName = useFullAssemblyName;
        }

        public void AddBaseType(Type baseType)
        {
          // Primitives, arrays, nullables and the listed scalar types never get registered and are
          // returned from at once.
          if (baseType.IsPrimitive || baseType.IsArray)
            return;
          if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(Nullable<>))
            return;
          if (baseType == typeof(string) || baseType == typeof(decimal)
            || baseType == typeof(DateTime) || baseType == typeof(TimeSpan))
            return;
          // The map is locked on each access because one settings object, and so one binder, can
          // be used by several serializers at once.
          lock (dataContractNameToType)
          {
            if (!dataContractNameToType.ContainsValue(baseType))
            {
              var knownTypes = new List<System.Runtime.Serialization.KnownTypeAttribute>();
              knownTypes.Add(new System.Runtime.Serialization.KnownTypeAttribute(baseType));
              // The base type's own KnownType attributes are read including inherited ones; those
              // of types found later are read without inheritance.
              object[] attributes = baseType.GetCustomAttributes(typeof(System.Runtime.Serialization.KnownTypeAttribute), true);

              foreach (var attribute in attributes)
              {
                knownTypes.Add((System.Runtime.Serialization.KnownTypeAttribute)attribute);
              }

              // The list grows while it is scanned, so known types of known types are registered
              // transitively; each type enters once thanks to the Any check.
              for (int i = 0; i < knownTypes.Count; i++)
              {
                Type type = knownTypes[i].Type;
                if (!type.IsAbstract && !type.IsArray && type != typeof(object))
                {
                  // .NET Framework Data Contract Name
                  var name = GetDataContractName(type);
                  // Abstract types, arrays and object are not registered; a later type with the
                  // same data contract name replaces the earlier entry.
                  dataContractNameToType[name] = type;
                }

                attributes = type.GetCustomAttributes(typeof(System.Runtime.Serialization.KnownTypeAttribute), false);
                foreach (var attribute in attributes)
                {
                  if (!knownTypes.Any(k => k.Type == ((System.Runtime.Serialization.KnownTypeAttribute)attribute).Type))
                    knownTypes.Add((System.Runtime.Serialization.KnownTypeAttribute)attribute);
                }
              }
            }
          }
        }

        /// <summary>
        /// A discriminator written without an assembly part is a data contract name and is looked
        /// up in the map. Otherwise, or when that lookup fails, Type.GetType is tried, and a type
        /// found that way is returned only if it is already registered; anything else gives null.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
          Type type = null;
          if (string.IsNullOrEmpty(assemblyName))
          {
            // .NET Data Contract Support
            lock (dataContractNameToType)
            {
              dataContractNameToType.TryGetValue(typeName, out type);
            }
          }
          if (null == type)
          {
            type = Type.GetType(typeName + ", " + assemblyName);
            if (null != type)
            {
              // Only types reachable from the contracts resolved so far are accepted
              lock (dataContractNameToType)
              {
                if (!dataContractNameToType.ContainsValue(type))
                  type = null;
              }
            }
          }
          return type;
        }

        /// <summary>
        /// GetDataContractName yields the contract name or at least the short type name, so the
        /// discriminator written is that name with a null assembly, and BindToType later looks it
        /// up in the map.
        /// </summary>
        public override void BindToName(System.Type serializedType, out string assemblyName, out string typeName)
        {
          if (this.useFullAssemblyName)
            assemblyName = serializedType.Assembly.FullName;
          else
            // Optical account suite cannot use assembly name as-is as it's not homogeneous
            assemblyName = serializedType.Assembly.GetName().Name;

          typeName = serializedType.FullName;
          {
            string dataContractName = GetDataContractName(serializedType);
            if (!string.IsNullOrEmpty(dataContractName))
            {
              // When type name is actually a data contract value
              // indicate this by removing asssembly qualified name
              assemblyName = null;
              typeName = dataContractName;
            }
          }
        }

        /// <summary>
        /// Returns the Name of a DataContract attribute declared directly on the type, or else of a
        /// CollectionDataContract attribute, or the type's short name when neither gives a
        /// non-empty Name; the contract namespace is not used.
        /// </summary>
        internal static string GetDataContractName(Type type)
        {
          string name = type.Name;

          // https://msdn.microsoft.com/en-us/library/system.runtime.serialization.datacontractattribute(v=vs.110).aspx
          // Or CollectionDataContractAttribute
          object[] customAttributes = type.GetCustomAttributes(typeof(System.Runtime.Serialization.DataContractAttribute), false);
          if (customAttributes.Length != 0)
          {
            var dataContractAttribute = (System.Runtime.Serialization.DataContractAttribute)customAttributes[0];
            if (!string.IsNullOrEmpty(dataContractAttribute.Name))
            {
              name = dataContractAttribute.Name;
            }
          }
          else
          {
            customAttributes = type.GetCustomAttributes(typeof(System.Runtime.Serialization.CollectionDataContractAttribute), false);
            if (customAttributes.Length != 0)
            {
              var dataContractAttribute = (System.Runtime.Serialization.CollectionDataContractAttribute)customAttributes[0];
              if (!string.IsNullOrEmpty(dataContractAttribute.Name))
              {
                name = dataContractAttribute.Name;
              }
            }
          }
          return name;
        }
      }
      #endregion //SerializationBinder

      /// <summary>
      /// Two-way map from real property names to short names, shared by the text writer and reader
      /// so output written with it can be read back with it.
      /// </summary>
      public class PropertyNameLookup
      {
        readonly Dictionary<string, string> lookup;
        public PropertyNameLookup() : this(new Dictionary<string, string>()) { }
        public PropertyNameLookup(Dictionary<string, string> lookup)
        {
          this.lookup = lookup;
        }

        /// <summary>
        /// Next hex number to try in AddAuto; it only grows.
        /// </summary>
        int nextBuildValue;

        public Dictionary<string, string> Lookup { get { return lookup; } }

        /// <summary>
        /// Overwrites any existing mapping for the key.
        /// </summary>
        public void Add(string keyName, string lookupName)
        {
          lookup[keyName] = lookupName;
        }

        /// <summary>
        /// Gives a new key the next hex string not already used as a value, and leaves existing
        /// keys alone. Example: after Add("$type","__type") the first new keys get "0", "1", and so
        /// on, and the eleventh gets "a"; if "2" was already added by hand, that number is skipped.
        /// </summary>
        public void AddAuto(string keyName)
        {
          if (!lookup.ContainsKey(keyName))
          {
            while (lookup.ContainsValue(nextBuildValue.ToString("x", CultureInfo.InvariantCulture)))
              ++nextBuildValue;
            lookup.Add(keyName, nextBuildValue.ToString("x", CultureInfo.InvariantCulture));
            ++nextBuildValue;
          }
        }

        public bool TryGetLookupName(string keyName, out string lookupName)
        {
          return lookup.TryGetValue(keyName, out lookupName);
        }

        /// <summary>
        /// Reverse lookup by a linear scan of the keys; when no value matches, FirstOrDefault
        /// returns null and the method returns false.
        /// </summary>
        public bool TryGetKeyName(string lookupName, out string keyName)
        {
          keyName = lookup.Keys.FirstOrDefault(k => (lookup[k] == lookupName));
          return !String.IsNullOrEmpty(keyName);
        }

        /// <summary>
        /// Serializes only the dictionary, so FromJson can rebuild a lookup that maps the same
        /// names; the AddAuto counter starts again at zero.
        /// </summary>
        public string ToJson()
        {
          var result = Newtonsoft.Json.JsonConvert.SerializeObject(lookup);
          return result;
        }

        public static PropertyNameLookup FromJson(string json)
        {
          var lookup = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
          return new PropertyNameLookup(lookup);
        }
      }
    }
  }
}
