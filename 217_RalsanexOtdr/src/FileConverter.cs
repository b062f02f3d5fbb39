using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.Bellcore;
using Ralsanex.Otdr.Cidm;
using Ralsanex.Otdr.FileConverterRes.Properties;
using Ralsanex.Otdr.RegistryFileFormat;

namespace Ralsanex.Otdr
{
	#region enums, classes and delegates

	/// <summary>
	/// This exception is thrown when a trace with an unsupported trace type is encountered.
	/// </summary>
	[Serializable]
	public class UnsupportedTraceTypeException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the UnsupportedTraceTypeException class.
		/// </summary>
		public UnsupportedTraceTypeException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UnsupportedTraceTypeException class.
		/// </summary>
		/// <param name="unsupportedFile">The name of the unsupported file</param>
		/// <param name="unsupportedTraceType">The unsupported type</param>
		public UnsupportedTraceTypeException(string unsupportedFile, OtdrTraceType unsupportedTraceType)
		{
			// Both values are kept so Message can name the trace type and the file; if either is
			// missing, the base message is used instead.
			this.filename = unsupportedFile;
			this.traceType = unsupportedTraceType;
		}

		/// <summary>
		/// Gets the exception message.
		/// </summary>
		public override string Message
		{
			get
			{
                // The formatted message needs both a trace type and a non-empty file name.
                // Otherwise it falls back to the generic exception text.
                if (this.traceType.HasValue && !string.IsNullOrEmpty(this.filename))
                {
                    // $1 : Type
                    // $2 : Filename
                    return 
                        string.Format(Resources.MSG_UNSUPPORTED_TRACE_TYPE_EXCEPTION, this.traceType.ToString().ToUpper(), this.filename);
                }
                else
                {
                    return base.Message;
                }
			}
		}

		private readonly OtdrTraceType? traceType;
		private readonly string filename;
	}
	#endregion

	#region Class FileConverter
	/// <summary>
	/// This object allows converting the OtdrData to some file format.
	/// </summary>
	[Guid("8F45A9D8-26AD-4295-9B9F-92485A020EF7")]
	[ComVisible(true)]
	public class FileConverter
	{
		/// <summary>
		/// Instantiates the file converter.
		/// </summary>
		public FileConverter()
		{
		}

		/// <summary>
		/// Converts an OTDR meansurement file to a Cidm json file.
		/// </summary>
		/// <param name="measurementFileName">The OTDR measurement file.</param>
		/// <param name="outputFileName">The name of the file to be created.</param>
		/// <param name="overwriteFile">Use true to overwrite the file. Fails if the file exists and the parameter is set to false.</param>
		public void ConvertMeasurementFileToCidm(string measurementFileName, string outputFileName, bool overwriteFile)
		{
			// The JSON converter is created on first use and then reused by all three conversion
			// methods of this instance.
			if (this.cidmConverter == null)
			{
				this.cidmConverter = new Converter();
			}
			OtdrData measurement = this.Load(measurementFileName);
            // FileMode.CreateNew makes the call fail when the file already exists and
            // overwriteFile is false. The input file is loaded before the output file is opened,
            // so a load failure leaves no output file behind.
            using (FileStream outputStream = new FileStream(outputFileName, overwriteFile ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite))
			{
				this.cidmConverter.SaveOpticalMeasurementJson(outputStream, measurement);
			}
		}

		/// <summary>
		/// Converts an OTDR meansurement stream to a Cidm json stream.
		/// </summary>
        /// <param name="measurementStream">The OTDR measurement stream.</param>
        /// <param name="outputStream">The stream that will be used to store the results to.</param>
		public void ConvertMeasurementStreamToCidm(Stream measurementStream, Stream outputStream)
		{
			if (this.cidmConverter == null)
			{
				this.cidmConverter = new Converter();
			}
			// Goes through the full stream-detection chain of Load(Stream): the registry format,
			// then Bellcore, then XML.
			OtdrData measurement = this.Load(measurementStream);
			this.cidmConverter.SaveOpticalMeasurementJson(outputStream, measurement);
		}

		/// <summary>
		/// Converts an OTDR meansurement to a Cidm json stream.
		/// </summary>
        /// <param name="measurement">The OTDR measurement.</param>
		/// <param name="outputStream">The stream that will be used to store the results to.</param>
		public void ConvertMeasurementToCidm(OtdrData measurement, Stream outputStream)
		{
			if (this.cidmConverter == null)
			{
				this.cidmConverter = new Converter();
			}
			this.cidmConverter.SaveOpticalMeasurementJson(outputStream, measurement);
		}

		/// <summary>
		/// Converts a com object to a .NET object.
		/// </summary>
		/// <param name="comOtdrData">A com object: ConvertOtdrData.IOtdrData, ConvertOtdrData.ITrace, ConvertOtdrData.IAcquisitionData, ConvertOtdrData.IBidirectionalTrace, ConvertOtdrData.IEvent or ConvertOtdrData.ISubEvent</param>
		/// <returns>A .NET object : OtdrData, Trace, AcquisitionData, BidirectionalTrace, Event or SubEvent</returns>
		public static object ConvertComOtdrData(object /*ConvertOtdrData.IOtdrData, ConvertOtdrData.ITrace, ConvertOtdrData.IAcquisitionData, ConvertOtdrData.IBidirectionalTrace, ConvertOtdrData.IEvent or ConvertOtdrData.ISubEvent*/ comOtdrData)
		{
			// Each COM interface is tried in turn and the first match decides the conversion. An
			// object implementing none of them returns null rather than throwing.
			ConvertOtdrData.IOtdrData otdrData = comOtdrData as ConvertOtdrData.IOtdrData;
			if (otdrData != null)
			{
				return ConvertOtdrData.Convert(otdrData);
			}
			ConvertOtdrData.ITrace trace = comOtdrData as ConvertOtdrData.ITrace;
			if (trace != null)
			{
				// A trace converted on its own has no parent context, so null is passed for it.
				return ConvertOtdrData.Convert(trace, null);
			}
			ConvertOtdrData.IAcquisitionData acquisitionData = comOtdrData as ConvertOtdrData.IAcquisitionData;
			if (acquisitionData != null)
			{
				return ConvertOtdrData.Convert(acquisitionData);
			}
			ConvertOtdrData.IBidirectionalTrace bidirectionalTrace = comOtdrData as ConvertOtdrData.IBidirectionalTrace;
			if (bidirectionalTrace != null)
			{
				return ConvertOtdrData.Convert(bidirectionalTrace, null);
			}
			ConvertOtdrData.IEvent otdrEvent = comOtdrData as ConvertOtdrData.IEvent;
			if (otdrEvent != null)
			{
				return ConvertOtdrData.Convert(otdrEvent);
			}
			ConvertOtdrData.ISubEvent subEvent = comOtdrData as ConvertOtdrData.ISubEvent;
			if (subEvent != null)
			{
				return ConvertOtdrData.Convert(subEvent);
			}
			return null;
		}

		/// <summary>
		/// Converts an OTDR .NET object to a com object. 
		/// </summary>
		/// <param name="otdrData">Object whose type can be : OtdrData, Trace, AcquisitionData, BidirectionalTrace, Event or SubEvent</param>
		/// <returns>A com object : ConvertOtdrData.OtdrData, ConvertOtdrData.Trace, ConvertOtdrData.AcquisitionData, ConvertOtdrData.BidirectionalTrace, ConvertOtdrData.Event or ConvertOtdrData.SubEvent</returns>
		public static object ConvertOtdrDataToCom(object /*OtdrData, Trace, AcquisitionData, BidirectionalTrace, Event or SubEvent*/ otdrData)
		{
			// This mirrors ConvertComOtdrData in the other direction. An unrecognised type returns
			// null.
			OtdrData data = otdrData as OtdrData;
			if (data != null)
			{
				return ConvertOtdrData.Convert(data);
			}
			Trace trace = otdrData as Trace;
			if (trace != null)
			{
				return ConvertOtdrData.Convert(trace);
			}
			AcquisitionData acquisitionData = otdrData as AcquisitionData;
			if (acquisitionData != null)
			{
				return ConvertOtdrData.Convert(acquisitionData);
			}
			BidirectionalTrace bidirectionalTrace = otdrData as BidirectionalTrace;
			if (bidirectionalTrace != null)
			{
				return ConvertOtdrData.Convert(bidirectionalTrace);
			}
			Event otdrEvent = otdrData as Event;
			if (otdrEvent != null)
			{
				return ConvertOtdrData.Convert(otdrEvent);
			}
			SubEvent subEvent = otdrData as SubEvent;
			if (subEvent != null)
			{
				return ConvertOtdrData.Convert(subEvent);
			}
			return null;
		}
		
        /// <summary>
        /// This is the third loader, used only after the registry and Bellcore readers have both
        /// produced nothing. A COMException is swallowed and otdrData is left unchanged, so the
        /// caller sees null and moves on to the XML loader.
        /// </summary>
        private void LoadWithComFileConverter(string fileName, ref OtdrData otdrDataRet, ref FileFormat fileFormat)
        {
            try
            {
                // This is the fixed class id of the installed COM converter. If it is not
                // registered, activation fails and the method returns without a result.
                Type oTDRLabFileConverterType = Type.GetTypeFromCLSID(new Guid(0x98238C36, 0x3375, 0x4CE6, 0x80, 0x0d, 0x3c, 0x6a, 0x00, 0x9c, 0x50, 0xad));

                IOtdrFileConverter fileConverter = (IOtdrFileConverter)Activator.CreateInstance(oTDRLabFileConverterType);
                object fileObject = fileConverter.LoadFromFile(fileName);
                ConvertOtdrData.IOtdrData otdrData = (ConvertOtdrData.IOtdrData)fileObject;

                ESaveFormat saveFormat = fileConverter.Format;
                // Empty Bellcore strings are repaired on the COM object before conversion, so the
                // .NET model never receives them.
                if (saveFormat == ESaveFormat.Bellcore ||
                    saveFormat == ESaveFormat.Bellcore100 ||
                    saveFormat == ESaveFormat.BellcoreOthers)
                {
                    ConvertOtdrData.FixEmptyBellcoreString(otdrData);
                }

                otdrDataRet = ConvertOtdrData.Convert(otdrData);

                // Maps the COM converter's detected format onto FileFormat flags. Bellcore files
                // from other vendors combine Bellcore200 with Competitor, and every native variant
                // collapses to Dorlerex.
                switch (fileConverter.Format)
                {
                    case ESaveFormat.Bellcore100:
                        fileFormat = FileFormat.DorlerexBellcore100;
                        break;
                    case ESaveFormat.Bellcore:
                        fileFormat = FileFormat.DorlerexBellcore200;
                        break;
                    case ESaveFormat.BellcoreOthers:
                        fileFormat = FileFormat.Bellcore200 | FileFormat.Competitor;
                        break;
                    case ESaveFormat.Ftb400:
                    case ESaveFormat.Ftb100:
                    case ESaveFormat.Ftb300:
                    case ESaveFormat.OtdrDataFormat:
                        fileFormat = FileFormat.Dorlerex;
                        break;
                    default:
                        fileFormat = FileFormat.Unknown;
                        break;
                }
            }
            catch (COMException)
            {
            }
        }

        /// <summary>
        /// Gets or sets a boolean that indicates if the trace samples should be removed from 
        /// the Bellcore file in order to make it lighter.
        /// </summary>
        public bool ReduceBellcoreSize
        {
            get
            {
                return this.reduceBellcoreSize;
            }
            set
            {
                this.reduceBellcoreSize = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolean that indicates if the proprietary block should be ignored 
        /// when reading a Bellcore file.
        /// </summary>
        public bool ForgetProprietaryBlockInBellcore
        {
            get
            {
                return this.forgetProprietaryBlockInBellcore;
            }
            set
            {
                this.forgetProprietaryBlockInBellcore = value;
            }
        }
        /// <summary>
        /// Loads an OTDR measurement file into the object model.
        /// </summary>
        /// <param name="fileName">The name of the file to load.</param>
        /// <returns>The OTDR measurement</returns>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
        /// <exception cref="System.IO.FileNotFoundException">The file indicated by fileName does not exist.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">The directory indicated by fileName not found.</exception>
        /// <exception cref="System.NotSupportedException">The file is not a file, but contains reserved device names: CON, PRN, AUX, etc.</exception>
        /// <exception cref="System.IO.PathTooLongException">The full path must be less than 248 characters.</exception>
        /// <exception cref="UnsupportedTraceTypeException">
        /// A trace contained in the stream uses an unsupported trace type.
        /// </exception>
        /// <exception cref="UnknownFileTypeException">
        /// The file doesn't use a .NET xml serialisation.
        /// </exception>		
        public OtdrData Load(string fileName)
        {
            FileFormat fileFormat;
            return this.Load(fileName, out fileFormat);
        }

        /// <summary>
        /// Formats are tried from cheapest to most general: the native registry format, Bellcore,
        /// the COM converter, and XML last. Each stage runs only while otdrData is still null, and
        /// the XML stage throws if the file is not XML either, so a null result is never returned.
        /// </summary>
        public OtdrData Load(string fileName, out FileFormat fileFormat)
        {
            OtdrData otdrData = null;
            fileFormat = FileFormat.Unknown;

            // Premablja ovde kao pokusaj da brzo zavrsi load kod native OTDR File-ova
            otdrData = FileConverter.LoadRegFileFormat(fileName);
            if (otdrData != null)
            {
                fileFormat = FileFormat.Dorlerex;
            }

            if (otdrData == null)
            {
                try
                {
                    BellcoreFile bellcoreFile = new BellcoreFile();
                    if (this.forgetProprietaryBlockInBellcore)
                    {
                        // With the proprietary block ignored, the Bellcore reader reads the file
                        // as plain Bellcore.
                        bellcoreFile.AlwaysReadBellcore = true;
                    }
                    // An InvalidDataFormatException from the Bellcore reader means the file is not
                    // Bellcore, and the chain falls through to the next loader.
                    otdrData = bellcoreFile.Load(fileName, out fileFormat);
                }
                catch (Ralsanex.Kernos.InvalidDataFormatException)
                {
                }
            }

            // Nisu skroz ispravni svi Bellcore ili zahtevani file type je LCT
            if (otdrData == null)
            {
                try
                {
                    this.LoadWithComFileConverter(fileName, ref otdrData, ref fileFormat);

                    // Bidirectional traces
                    if (otdrData != null && otdrData.BidirectionalTraces.Count > 0)
                    {
                        // Za sad, fixujemo samo Bidirectional trace-ove sa dva single pulse trace-a
                        foreach (BidirectionalTrace bidirectionalTrace in otdrData.BidirectionalTraces)
                        {
                            SinglePulseTrace traceAB = bidirectionalTrace.TraceAB as SinglePulseTrace;
                            SinglePulseTrace traceBA = bidirectionalTrace.TraceBA as SinglePulseTrace;
                            // Only pairs where both directions are single-pulse traces are
                            // rebuilt, because sample indices can only be converted through a
                            // SinglePulseTrace.
                            if (traceAB != null && traceBA != null)
                            {
                                // Punimo pozicije i dodajemo CursorAIndex, CursorBIndex, SubCursorAIndex, 
                                // SubCursorBIndex, koji su 0 u datom formatu BellCore fajla
                                foreach (Event ev in bidirectionalTrace.EventTable)
                                {
                                    BidirectionalPhysicalEvent bidirectionalPhysicalEvent = ev as BidirectionalPhysicalEvent;
                                    if (bidirectionalPhysicalEvent != null)
                                    {
                                        PhysicalEvent peAB = bidirectionalPhysicalEvent.EventAB as PhysicalEvent;
                                        if (peAB != null)
                                        {
                                            // Positions and cursors are recalculated from the
                                            // sample indices of that direction's own trace, so the
                                            // AB and BA events each use their own sampling.
                                            peAB.Position = traceAB.ConvertSampleIndexToPosition(peAB.CursorAIndex);
                                            peAB.SubCursorA = traceAB.ConvertSampleIndexToPosition(peAB.SubCursorAIndex);
                                            peAB.CursorA = traceAB.ConvertSampleIndexToPosition(peAB.CursorAIndex);
                                            peAB.CursorB = traceAB.ConvertSampleIndexToPosition(peAB.CursorBIndex);
                                            peAB.SubCursorB = traceAB.ConvertSampleIndexToPosition(peAB.SubCursorBIndex);
                                        }
                                        PhysicalEvent peBA = bidirectionalPhysicalEvent.EventBA as PhysicalEvent;
                                        if (peBA != null)
                                        {
                                            peBA.Position = traceBA.ConvertSampleIndexToPosition(peBA.CursorAIndex);
                                            peBA.SubCursorA = traceBA.ConvertSampleIndexToPosition(peBA.SubCursorAIndex);
                                            peBA.CursorA = traceBA.ConvertSampleIndexToPosition(peBA.CursorAIndex);
                                            peBA.CursorB = traceBA.ConvertSampleIndexToPosition(peBA.CursorBIndex);
                                            peBA.SubCursorB = traceBA.ConvertSampleIndexToPosition(peBA.SubCursorBIndex);
                                        }
                                    }
                                    else
                                    {
                                        BidirectionalFiberSection bidirectionalFiberSection = ev as BidirectionalFiberSection;
                                        if (bidirectionalFiberSection != null)
                                        {
                                            FiberSection fsAB = bidirectionalFiberSection.EventAB as FiberSection;
                                            if (fsAB != null)
                                            {
                                                fsAB.Position = traceAB.ConvertSampleIndexToPosition(fsAB.CursorAIndex);
                                                fsAB.CursorA = traceAB.ConvertSampleIndexToPosition(fsAB.CursorAIndex);
                                                fsAB.CursorB = traceAB.ConvertSampleIndexToPosition(fsAB.CursorBIndex);
                                                // The section length is derived from the rebuilt
                                                // cursors. For example, CursorA 1200 m and CursorB
                                                // 3450 m give a Length of 2250 m.
                                                fsAB.Length = fsAB.CursorB - fsAB.CursorA;
                                            }
                                            FiberSection fsBA = bidirectionalFiberSection.EventBA as FiberSection;
                                            if (fsBA != null)
                                            {
                                                fsBA.Position = traceBA.ConvertSampleIndexToPosition(fsBA.CursorAIndex);
                                                fsBA.CursorA = traceBA.ConvertSampleIndexToPosition(fsBA.CursorAIndex);
                                                fsBA.CursorB = traceBA.ConvertSampleIndexToPosition(fsBA.CursorBIndex);
                                                fsBA.Length = fsBA.CursorB - fsBA.CursorA;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (FileNotFoundException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }

            if (otdrData == null)
            {
                // This is the last resort. A file that is not XML makes XmlLoadInternal throw
                // UnknownFileTypeException carrying the file name.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    otdrData = FileConverter.XmlLoadInternal(stream, fileName);
                }
                fileFormat = FileFormat.Dorlerex;
            }

            // BA positions are normalised for every format, including ones that were just rebuilt
            // from indices above. This has to happen before permissions are computed.
            for (int i = 0; i < otdrData.BidirectionalTraces.Count; i++)
            {
                FileConverter.FixBAPositions(otdrData.BidirectionalTraces[i]);
            }

            // Only the file overload adjusts permissions; Load(Stream) returns them as loaded.
            FileConverter.SetPermissions(otdrData);
            return otdrData;
        }

        /// <summary>
        /// Permissions are recomputed only for traces that currently grant something and have no
        /// unit model name. Traces with a model name keep their stored permissions.
        /// </summary>
        private static void SetPermissions(OtdrData otdrData)
        {
            foreach (Trace trace in otdrData.SinglePulseTraces)
            {
                if (trace != null && trace.Permissions != TracePermission.None)
                {
                    if (trace.UnitA == null || string.IsNullOrEmpty(trace.UnitA.ModelName))
                    {
                        TracePermission permissions = TracePermission.None;
                        // A trace with fewer than three events gets no permissions at all.
                        if (trace.EventTable.Count < 3)
                        {
                            // too few events for a proper trace
                            permissions = TracePermission.None;
                        }
                        else
                        {
                            permissions = TracePermission.None;
                            foreach (Event ev in trace.EventTable)
                            {
                                PhysicalEvent pe = ev as PhysicalEvent;
                                if (pe != null)
                                {
                                    // Rights are granted as soon as one physical event spans more
                                    // than one sample step. For example, CursorAIndex 100 with
                                    // CursorBIndex 101 does not count, but 100 with 105 does. If
                                    // every event is that narrow, the trace ends with None.
                                    if (pe.CursorAIndex != pe.CursorBIndex - 1)
                                    {
                                        permissions = TracePermission.AnalyzeEvents | TracePermission.DisplayMeasurementData | TracePermission.Save;
                                        break;
                                    }
                                }
                            }
                        }
                        trace.Permissions = permissions;
                    }
                }
            }
        }

        public OtdrData Load(Stream stream)
        {
            FileFormat fileFormat;
            return this.Load(stream, out fileFormat);
        }

        /// <summary>
        /// Loads an OTDR measurement stream into the object model.
        /// </summary>
        ///	<exception cref="UnknownFileTypeException">
        /// The stream doesn't use a .NET xml serialisation.
        /// </exception>
        public OtdrData Load(Stream stream, out FileFormat fileFormat)
        {
            OtdrData otdrData = null;
            fileFormat = FileFormat.Unknown;

            // The start position is remembered so each failed loader can rewind for the next one.
            // A non-seekable stream cannot be rewound, so later loaders continue from wherever the
            // previous one stopped.
            long position = 0;
            if (stream.CanSeek)
            {
                position = stream.Position;
            }

            // Premablja ovde kao pokusaj da brzo zavrsi load kod native OTDR File-ova
            otdrData = FileConverter.LoadRegFileFormat(stream);
            if (otdrData != null)
            {
                fileFormat = FileFormat.Dorlerex;
            }

            if (otdrData == null)
            {
                if (stream.CanSeek)
                {
                    stream.Position = position;
                }
                try
                {
                    BellcoreFile bellcoreFile = new BellcoreFile();
                    if (this.forgetProprietaryBlockInBellcore)
                    {
                        bellcoreFile.AlwaysReadBellcore = true;
                    }
                    // Streams skip the COM converter stage because it needs a file name.
                    otdrData = bellcoreFile.Load(stream, out fileFormat);
                }
                catch (Ralsanex.Kernos.InvalidDataFormatException)
                {
                }
            }

            if (otdrData == null)
            {
                if (stream.CanSeek)
                {
                    stream.Position = position;
                }
                otdrData = FileConverter.XmlLoadInternal(stream, null);
                fileFormat = FileFormat.Dorlerex;
            }

            for (int i = 0; i < otdrData.BidirectionalTraces.Count; i++)
            {
                FileConverter.FixBAPositions(otdrData.BidirectionalTraces[i]);
            }

            return otdrData;
        }

        public void Save(OtdrData otdrData, string fileName)
        {
            this.Save(otdrData, fileName, FileFormat.Dorlerex, false);
        }

        public void Save(OtdrData otdrData, string fileName, FileFormat fileFormat)
        {
            this.Save(otdrData, fileName, fileFormat, false);
        }

        public void Save(OtdrData otdrData, string fileName, FileFormat fileFormat, bool overwrite)
        {
            // Every save path requires the Dorlerex flag. The Bellcore bits then choose between
            // Bellcore output and the registry format, and anything without Dorlerex is rejected.
            if ((fileFormat & FileFormat.Dorlerex) == FileFormat.Dorlerex)
            {
                if ((fileFormat & FileFormat.Bellcore200) == FileFormat.Bellcore200 || (fileFormat & FileFormat.Bellcore100) == FileFormat.Bellcore100)
                {
                    BellcoreFile bcFile = new BellcoreFile();
                    // When set, trace samples are left out of the proprietary block to make the
                    // Bellcore file smaller.
                    bcFile.RemoveSamplesProprietaryBlock = this.reduceBellcoreSize;
                    bcFile.Save(otdrData, fileName, fileFormat, overwrite);
                }
                else
                {
                    SaveRegFileFormat(otdrData, fileName, overwrite);
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void Save(OtdrData otdrData, Stream stream)
        {
            this.Save(otdrData, stream, FileFormat.Dorlerex);
        }

        [ResourceExposure(ResourceScope.Machine)]
        [ResourceConsumption(ResourceScope.Machine)]
        public void Save(OtdrData otdrData, Stream stream, FileFormat fileFormat)
        {
            if ((fileFormat & FileFormat.Dorlerex) == FileFormat.Dorlerex)
            {
                if ((fileFormat & FileFormat.Bellcore200) == FileFormat.Bellcore200)
                {
                    BellcoreFile bcFile = new BellcoreFile();
                    bcFile.RemoveSamplesProprietaryBlock = this.reduceBellcoreSize;
                    bcFile.Save(otdrData, stream, fileFormat);
                }
                else if ((fileFormat & FileFormat.Bellcore100) == FileFormat.Bellcore100)
                {
                    // A Bellcore100 file can be written to a path but not to a stream.
                    throw new NotImplementedException();
                }
                else
                {
                    // Stream saves always include the preview folder, matching the file overload.
                    SaveRegFileFormat(otdrData, stream, true);
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static void CreateXmlSerializerThread()
        {
            XmlSerializer = CreateXmlSerializer();
        }		

        /// <summary>
        /// Serializer construction starts on a background thread only if neither the serializer nor
        /// a pending thread exists. Calling this more than once does no extra work.
        /// </summary>
        public static void PrepareXmlSerializer()
		{
            if (XmlSerializer == null && ThreadCreateXmlSerializer == null)
			{
				// Creating the xml serializer is slow. We create it in another parallel thread.
				ThreadCreateXmlSerializer = new System.Threading.Thread(CreateXmlSerializerThread);
				ThreadCreateXmlSerializer.IsBackground = true;
                ThreadCreateXmlSerializer.Start();
			}
		}
		
        [ResourceExposure(ResourceScope.Machine)]
        [ResourceConsumption(ResourceScope.Machine)]
		private static void FixBAPositions(BidirectionalTrace bidirectionalTrace)
		{
			// If no BA event has CursorA before CursorB, the BA positions are taken to be measured
			// from the far end. They are then mirrored against the BA span end. An empty event
			// list also leaves allZero true.
			bool allZero = true;
			for (int ibe = 0; ibe < bidirectionalTrace.BidirectionalPhysicalEvents.Count; ibe++)
			{
				// Every BA event is cast to PhysicalEvent, so any other event type throws
				// InvalidCastException here.
				PhysicalEvent physicalEvent = (PhysicalEvent)bidirectionalTrace.BidirectionalPhysicalEvents[ibe].EventBA;
				if (physicalEvent.CursorA < physicalEvent.CursorB)
				{
					allZero = false;
					break;
				}
			}
			if (allZero)
			{
				SinglePulseTrace singlePulseTraceBA = bidirectionalTrace.TraceBA as SinglePulseTrace;
				if (singlePulseTraceBA == null)
				{
					// Mirrored positions must be converted back to sample indices, which only a
					// SinglePulseTrace can do, so other trace types are left untouched.
					return;
				}
				PhysicalEvent spanEventBA = bidirectionalTrace.TraceBA.EventTable.SpanEndEvent;
				if (spanEventBA != null)
				{
					for (int ie = 0; ie < bidirectionalTrace.EventTable.Count; ie++)
					{
						BidirectionalPhysicalEvent bidirectionalPhysicalEvent = bidirectionalTrace.EventTable[ie] as BidirectionalPhysicalEvent;
						if (bidirectionalPhysicalEvent != null)
						{
							PhysicalEvent physicalEvent = (PhysicalEvent)bidirectionalPhysicalEvent.EventBA;
							// Each value becomes the span end minus itself. For example, with a
							// span end at 10000 m, a cursor at 2500 m becomes 7500 m.
							physicalEvent.CursorA = spanEventBA.Position - physicalEvent.CursorA;
							physicalEvent.CursorB = spanEventBA.Position - physicalEvent.CursorB;
							physicalEvent.SubCursorA = spanEventBA.Position - physicalEvent.SubCursorA;
							physicalEvent.SubCursorB = spanEventBA.Position - physicalEvent.SubCursorB;
							physicalEvent.Position = spanEventBA.Position - physicalEvent.Position;
							// Indices are recomputed from the mirrored positions so they stay
							// consistent with them.
							physicalEvent.CursorAIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(physicalEvent.CursorA);
							physicalEvent.CursorBIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(physicalEvent.CursorB);
							physicalEvent.SubCursorAIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(physicalEvent.SubCursorA);
							physicalEvent.SubCursorBIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(physicalEvent.SubCursorB);
						}
						else
						{
							BidirectionalFiberSection bidirectionalFiberSection = bidirectionalTrace.EventTable[ie] as BidirectionalFiberSection;
							if (bidirectionalFiberSection != null)
							{
								FiberSection fiberSection = (FiberSection)bidirectionalFiberSection.EventBA;
								fiberSection.CursorA = spanEventBA.Position - fiberSection.CursorA;
								fiberSection.CursorB = spanEventBA.Position - fiberSection.CursorB;
								fiberSection.Position = spanEventBA.Position - fiberSection.Position;
								fiberSection.CursorAIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(fiberSection.CursorA);
								fiberSection.CursorBIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(fiberSection.CursorB);
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Loads a file, interpretting it as a .NET xmlserialised OtdrData.
        /// </summary>
        /// <param name="fileName">The name of the file to load.</param>
        /// <returns>The OTDR measurement</returns>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
        /// <exception cref="System.IO.FileNotFoundException">The file indicated by fileName does not exist.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">The directory indicated by fileName not found.</exception>
        /// <exception cref="System.NotSupportedException">The file is not a file, but contains reserved device names: CON, PRN, AUX, etc.</exception>
        /// <exception cref="System.IO.PathTooLongException">The full path must be less than 248 characters.</exception>
        /// <exception cref="UnsupportedTraceTypeException">
        /// A trace contained in the stream uses an unsupported trace type.
        /// </exception>
        /// <exception cref="UnknownFileTypeException">
        /// The file doesn't use a .NET xml serialisation.
        /// </exception>		
			public static OtdrData XmlLoad(string fileName)
		{
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
                return FileConverter.XmlLoadInternal(stream, fileName);
			}
		}

        /// <summary>
        /// Loads a stream, interpretting it as a .NET xmlserialised OtdrData.
        /// </summary>
        /// <param name="stream">The stream to load.</param>
        /// <returns>The OTDR measurement</returns>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
        /// <exception cref="UnsupportedTraceTypeException">
        /// A trace contained in the stream uses an unsupported trace type.
        /// </exception>
        /// <exception cref="UnknownFileTypeException">
		/// The stream doesn't use a .NET xml serialisation.
        /// </exception>		
			public static OtdrData XmlLoad(Stream stream)
		{
			return FileConverter.XmlLoadInternal(stream, null);
		}

        [ResourceExposure(ResourceScope.Machine)]
        [ResourceConsumption(ResourceScope.Machine)]
        internal static OtdrData XmlLoadInternal(Stream stream, string fileName)
		{
			try
			{
                XmlSerializer deserializer = GetXmlSerializer();
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are prohibited and no resolver is set, so the document cannot pull in
                // external entities or files.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(stream, readerSettings))
                {
                    // The XmlSerializer wraps XML that fails to parse or map in an
                    // InvalidOperationException, which the catch block below turns into this
                    // component's exception types.
                    return (OtdrData)deserializer.Deserialize(reader);
                }
			}
			catch (InvalidOperationException)
			{
                // Stream loads have no name to report, so they raise InvalidDataFormatException.
                // File loads raise UnknownFileTypeException with the file name only, without the
                // path.
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new Ralsanex.Kernos.InvalidDataFormatException();
                }
                throw new UnknownFileTypeException(Path.GetFileName(fileName));
			}
		}

        /// <summary>
        /// Saves the the OTDR measurement to a file using .NET xmlserialosation.
        /// </summary>
        /// <param name="otdrData">The OTDR measurement</param>
        /// <param name="fileName">The name of the file to save.</param>
        /// <param name="overwrite">Determines if the file should be overwritten.</param>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
        /// <exception cref="System.ArgumentException">Placing a file in the "Program Files" directory.</exception>		
        /// <exception cref="System.IO.FileNotFoundException">The file indicated by fileName does not exist.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">The directory indicated by fileName not found.</exception>
        /// <exception cref="System.NotSupportedException">The file is not a file, but contains reserved device names: CON, PRN, AUX, etc.</exception>
        /// <exception cref="System.IO.PathTooLongException">The full path must be less than 248 characters.</exception>
        public static void XmlSave(OtdrData otdrData, string fileName, bool overwrite)
		{
            // The file is opened with FileShare.None, so other processes cannot open it until
            // serialization finishes.
            using (FileStream stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
			{
                XmlSerializer serializer = GetXmlSerializer();
				serializer.Serialize(stream, otdrData);
			}
		}

        /// <summary>
        /// Saves the the OTDR measurement to a stream using .NET xmlserialosation.
        /// </summary>
        /// <param name="otdrData">The OTDR measurement</param>
        /// <param name="stream">The stream to save.</param>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
        public static void XmlSave(OtdrData otdrData, Stream stream)
		{
            XmlSerializer serializer = GetXmlSerializer();
			serializer.Serialize(stream, otdrData);
		}

        /// <summary>
        /// If a background build is pending, this waits for it before using the shared serializer,
        /// so two serializers are not built at the same time by this path. If no build was ever
        /// started, one is built synchronously.
        /// </summary>
        private static XmlSerializer GetXmlSerializer()
        {
            System.Threading.Thread tmpThreadCreateXmlSerializer = FileConverter.ThreadCreateXmlSerializer;
            if (tmpThreadCreateXmlSerializer != null)
            {
                tmpThreadCreateXmlSerializer.Join();
                // The thread reference is cleared after the join so later calls do not join again.
                FileConverter.ThreadCreateXmlSerializer = null;
            }
            if (XmlSerializer == null)
            {
                XmlSerializer = CreateXmlSerializer();
            }
            return FileConverter.XmlSerializer;
        }

        [ResourceExposure(ResourceScope.Machine)]
        [ResourceConsumption(ResourceScope.Machine)]
        private static XmlSerializer CreateXmlSerializer()
        {
            XmlSerializer result;

            XmlAttributeOverrides attributeOverrides = new XmlAttributeOverrides();
            // Ignores field, so that ThresholdValue is serialised as that type
            XmlAttributes fieldAttributes = new XmlAttributes();
            fieldAttributes.XmlIgnore = true;
            // ThresholdValueType is excluded from XML so that ThresholdValue values are written
            // through their own type.
            attributeOverrides.Add(typeof(ThresholdValue), "ThresholdValueType", fieldAttributes);

            // Environment.CurrentDirectory is process-wide. It is switched to the temp folder only
            // while the serializer is built and is restored in finally, even if construction
            // throws.
            string startupDirectory = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = Path.GetTempPath();
                result = new XmlSerializer(typeof(OtdrData), attributeOverrides);
            }
            finally
            {
                Environment.CurrentDirectory = startupDirectory;
            }

            return result;
        }
        #region Registry
        /// <summary>
        /// Loads an Dorlerex PXIT file into the object model.
        /// </summary>
        /// <param name="fileName">The name of the PXIT file to load.</param>
        /// <returns>The OTDR measurement</returns>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
		internal static OtdrData LoadRegFileFormat(string fileName)
		{
			// The native file must contain an OtdrFile folder holding an OtdrData folder. Anything
			// else, or a malformed file, returns null so the caller can try the next format.
			OtdrData otdrData = null;

			try
			{
                Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat pxitFile = new Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat();
				pxitFile.Load(fileName);
				RegComponentFolder fileComponent;
				pxitFile.FileComponent.Read("OtdrFile", out fileComponent);
                if (fileComponent != null)
                {
                    fileComponent.Read("OtdrData", out fileComponent);
                }
                if (fileComponent == null)
                {
                    throw new Ralsanex.Kernos.InvalidDataFormatException();
                }
                // Any exception other than InvalidDataFormatException propagates to the caller
                // instead of leading to the next format.
                otdrData = ConvertOtdrDataReg.ConvertOtdrData(fileComponent);
			}
            catch (Ralsanex.Kernos.InvalidDataFormatException)
			{
			}
			return otdrData;
		}

        /// <summary>
        /// Loads an Dorlerex PXIT file into the object model.
        /// </summary>
        /// <param name="stream">The stream to load.</param>
        /// <returns>The OTDR measurement</returns>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
		internal static OtdrData LoadRegFileFormat(Stream stream)
		{
			// This stream overload follows the same rules as the file version: the
			// OtdrFile/OtdrData path is required, and null means the data is not in this format.
			OtdrData otdrData = null;
			if (otdrData == null)
			{
				try
				{
                    Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat pxitFile = new Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat();
					pxitFile.Load(stream);
					RegComponentFolder fileComponent;
					pxitFile.FileComponent.Read("OtdrFile", out fileComponent);
                    if (fileComponent != null)
                    {
                        fileComponent.Read("OtdrData", out fileComponent);
                    }
                    if (fileComponent == null)
                    {
                        throw new Ralsanex.Kernos.InvalidDataFormatException();
                    }
                    otdrData = ConvertOtdrDataReg.ConvertOtdrData(fileComponent);
				}
                catch (Ralsanex.Kernos.InvalidDataFormatException)
				{
				}
			}
			return otdrData;
		}

        /// <summary>
        /// Saves the OTDR measurement to an Dorlerex PXIT file.
        /// </summary>
        /// <param name="otdrData">The OTDR measurement</param>
        /// <param name="fileName">The name of the file to load.</param>
        /// <param name="overwrite">Determines if the file should be overwritten.</param>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
        /// <exception cref="System.ArgumentException">Placing a file in the "Program Files" directory.</exception>		
        /// <exception cref="System.IO.FileNotFoundException">The file indicated by fileName does not exist.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">The directory indicated by fileName not found.</exception>
        /// <exception cref="System.IO.PathTooLongException">The full path must be less than 248 characters.</exception>
		internal static void SaveRegFileFormat(OtdrData otdrData, string fileName, bool overwrite)
		{
            // File saves always create a preview folder, while the stream overload makes it
            // optional. OtdrData is written under OtdrFile, which is the path the loaders expect.
            Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat pxitFile = new Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat();
			pxitFile.PreviewFileComponent = new Ralsanex.Otdr.RegistryFileFormat.RegComponentFolder();
			pxitFile.FileComponent = new Ralsanex.Otdr.RegistryFileFormat.RegComponentFolder();
			RegComponentFolder folder = pxitFile.FileComponent.AddFolder("OtdrFile");
			ConvertOtdrDataReg.ConvertOtdrData(otdrData, folder, "OtdrData");
			pxitFile.Save(fileName, overwrite);
		}

        /// <summary>
        /// Saves the OTDR measurement to an Dorlerex PXIT file using an alrerady open file stream.
        /// </summary>
        /// <param name="otdrData">The OTDR measurement</param>
        /// <param name="stream">The stream where to save the measurement.</param>
        /// <exception cref="ArgumentNullException">Object "fileName" str(y) ne smije biti null.</exception>
        /// <exception cref="ArgumentException">Parametar "fileName" ne smije biti prazan string.</exception>
        /// <exception cref="System.Security.SecurityException">Mandatory code access security permissions are insufficient to load the data.</exception>
        /// <exception cref="System.ArgumentException">Placing a file in the "Program Files" directory.</exception>		
        /// <exception cref="System.IO.FileNotFoundException">The file indicated by fileName does not exist.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">The directory indicated by fileName not found.</exception>
        /// <exception cref="System.IO.PathTooLongException">The full path must be less than 248 characters.</exception>
		internal static void SaveRegFileFormat(OtdrData otdrData, Stream stream, bool saveWithPreview)
		{
            Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat pxitFile = new Ralsanex.Otdr.RegistryFileFormat.RegistryFileFormat();
            if (saveWithPreview)
            {
                pxitFile.PreviewFileComponent = new Ralsanex.Otdr.RegistryFileFormat.RegComponentFolder();
            }
			// The folder layout must match what LoadRegFileFormat reads back.
			pxitFile.FileComponent = new Ralsanex.Otdr.RegistryFileFormat.RegComponentFolder();
			RegComponentFolder folder = pxitFile.FileComponent.AddFolder("OtdrFile");
			ConvertOtdrDataReg.ConvertOtdrData(otdrData, folder, "OtdrData");
			pxitFile.Save(stream);
		}
        #endregion
        #region Private data
		private Converter cidmConverter;
		private static XmlSerializer XmlSerializer;
		private static System.Threading.Thread ThreadCreateXmlSerializer;
		private bool reduceBellcoreSize;
		private bool forgetProprietaryBlockInBellcore;
        #endregion
    }
    #endregion
}
