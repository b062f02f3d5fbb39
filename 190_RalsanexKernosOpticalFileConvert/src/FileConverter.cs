/*
 * Reads and writes optical data files in several formats through converter subclasses that share
 * one Import/Export pair. FileReadWrite maps a FileType to a converter: Write exports with it, and
 * Reader imports with it into an OpticalDataWithType. That holder records which type succeeded and
 * collects the exceptions from failed attempts. Reading without a type tries native first, then a
 * type picked by file extension, then exfocd, pmdB and pmd in turn. It stops once a read succeeds.
 * An IOException stops the whole search instead of being recorded.
 */
#region Using

using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.FileConverter.Properties;

#endregion

namespace Ralsanex.Kernos.Optical.FileConverter
{
    /// <summary>
    /// Converts different files to and from OpticalData.
    /// </summary>
    internal abstract class FileConverter
    {
        /// <summary>
        /// The base Import returns null and the base Export does nothing. Reader counts any Import
        /// that does not throw as a success, so a null result would still set FileType.
        /// </summary>
        public virtual OpticalData Import(string fileName)
        {
            return null;
        }

        public virtual void Export(string fileName, OpticalData opticalData)
        {
        }
    }

    /// <summary>
    /// Converts a PMD B file.
    /// </summary>
    internal class PmdBConverter : FileConverter
    {
        public override OpticalData Import(string fileName)
        {
            return PmdBReader.ReadPmdB(fileName);
        }

        public override void Export(string fileName, OpticalData opticalData)
        {
            PmdBWriter.Write(fileName, opticalData);
        }
    }

    /// <summary>
    /// Converts the native file.
    /// </summary>
    internal class NativeConverter : FileConverter
    {
        public override OpticalData Import(string fileName)
        {
            // The cast below throws InvalidCastException if the loaded object is not OpticalData.
            // Reader records that as a failed native attempt and goes on to the next format.
            var serializer = new Kernos.Serialization.SerializeLightFile();
            return (OpticalData) serializer.Load(fileName);
        }

        public override void Export(string fileName, OpticalData opticalData)
        {
            var serializer = new Kernos.Serialization.SerializeLightFile();
            serializer.Save(fileName, opticalData, true);
        }
    }

    /// <summary>
    /// Converts the pmd.
    /// </summary>
    internal class PmdConverter : FileConverter
    {
        public override OpticalData Import(string fileName)
        {
            return PmdBReader.ReadPmd(fileName);
        }

        public override void Export(string fileName, OpticalData opticalData)
        {
            PmdBWriter.Write(fileName, opticalData);
        }
    }

    public class OpticalDataWithType
    {
        public OpticalDataWithType()
        {
            // FileType.unknown means no read has succeeded yet, and Reader keeps trying formats
            // only while it holds this value.
            fileType = FileType.unknown;
            opticalData = null;
            exception = new List<Exception>();
        }

        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        private OpticalData opticalData;

        public OpticalData OpticalData
        {
            get { return opticalData; }
            set { opticalData = value; }
        }


        private FileType fileType;

        public FileType FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }


        /// <summary>
        /// Only a getter is exposed, but the list itself stays mutable. Reader appends one entry
        /// per failed import, and earlier entries remain even after a later attempt succeeds.
        /// </summary>
        private List<Exception> exception;

        public List<Exception> Exception
        {
            get { return exception; }
        }
    }

    public static class FileReadWrite
    {
        /// <summary>
        /// Reads fileName and returns OpticalData OpticalDataWithType.OpticalData != null.
        /// </summary>
        public static OpticalDataWithType Read(string fileName)
        {
            // With no type given, the format is detected by trial; check FileType on the result to
            // see which format succeeded.
            return Reader(new OpticalDataWithType {FileName = fileName});
        }

        /// <summary>
        /// Reads fileName in OpticalDataWithType.FileType given fileType.
        /// </summary>
        public static OpticalDataWithType Read(string fileName, FileType fileType)
        {
            return Reader(fileType, new OpticalDataWithType {FileName = fileName});
        }

        /// <summary>
        /// Writes an OpticalData object to an external file.
        /// </summary>
        public static void Write(string fileName, OpticalData opticalData, FileType fileType)
        {
            FileConverter myconverter = null;
            switch (fileType)
            {
                case FileType.unknown:
                    // Writing needs an explicit format and never falls back to detection, so
                    // unknown and any type not listed below both throw.
                    throw new ApplicationException(String.Format(Resources.Unsuportedtype, fileType.ToString()));
                case FileType.exfocd:
                    myconverter = new CD5800Converter();
                    break;
                case FileType.pmd:
                    myconverter = new PmdConverter();
                    break;
                case FileType.pmdB:
                    myconverter = new PmdBConverter();
                    break;
                case FileType.native:
                    myconverter = new NativeConverter();
                    break;
                default:
                    throw new ApplicationException(String.Format(Resources.Unsuportedtype, fileType.ToString()));
            }
            if (myconverter != null)
            {
                myconverter.Export(fileName, opticalData);
            }
        }

        private static OpticalDataWithType Reader(OpticalDataWithType opticalDataWithType)
        {
            // Path.GetExtension keeps the dot, and the comparisons below use exact, case-sensitive
            // string equality. So "scan.pmd" gives ".pmd", while "scan.PMD" matches nothing and
            // falls through to the fixed fallback order.
            var extensionLow = Path.GetExtension(opticalDataWithType.FileName);
            // Native is tried first for every file, whatever its extension.
            opticalDataWithType = Reader(FileType.native, opticalDataWithType);
            if (opticalDataWithType.FileType == FileType.unknown)
            {
                if (extensionLow == ".pmd")
                {
                    opticalDataWithType = Reader(FileType.pmd, opticalDataWithType);
                }
                if (extensionLow == ".pmdB")
                {
                    opticalDataWithType = Reader(FileType.pmdB, opticalDataWithType);
                }
                if (extensionLow == ".cdpmd")
                {
                    opticalDataWithType = Reader(FileType.native, opticalDataWithType);
                }
                if (extensionLow == ".exfocd")
                {
                    opticalDataWithType = Reader(FileType.exfocd, opticalDataWithType);
                }
            }
            // These fallbacks run whenever the attempts so far have failed, so the format picked
            // by extension may be tried twice. For example, a ".pmd" file that is really pmdB
            // fails native, then pmd, then exfocd, and then succeeds as pmdB. It ends with
            // FileType pmdB and three exceptions in the list.
            if (opticalDataWithType.FileType == FileType.unknown)
            {
                opticalDataWithType = Reader(FileType.exfocd, opticalDataWithType);
            }
            if (opticalDataWithType.FileType == FileType.unknown)
            {
                opticalDataWithType = Reader(FileType.pmdB, opticalDataWithType);
            }
            if (opticalDataWithType.FileType == FileType.unknown)
            {
                opticalDataWithType = Reader(FileType.pmd, opticalDataWithType);
            }
            return opticalDataWithType;
        }

        public static OpticalDataWithType Reader(FileType fileType,
                                                 OpticalDataWithType opticalDataWithType)
        {
            FileConverter myconverter = null;
            switch (fileType)
            {
                case FileType.unknown:
                    // For unknown, the search above fills in the holder. The converter then stays
                    // null, so the import block below is skipped and the result is returned as it
                    // is.
                    opticalDataWithType = Reader(opticalDataWithType);
                    break;
                case FileType.exfocd:
                    myconverter = new CD5800Converter();
                    break;
                case FileType.pmd:
                    myconverter = new PmdConverter();
                    break;
                case FileType.pmdB:
                    myconverter = new PmdBConverter();
                    break;
                case FileType.native:
                    myconverter = new NativeConverter();
                    break;
                default:
                    throw new ApplicationException(String.Format(Resources.Unsuportedtype, fileType.ToString()));
            }
            if (myconverter != null)
            {
                try
                {
                    // The same holder object is updated in place on each attempt, so FileName
                    // stays fixed while the data and type change.
                    opticalDataWithType.OpticalData = myconverter.Import(opticalDataWithType.FileName);
                    opticalDataWithType.FileType = fileType;
                }
                catch (IOException e)
                {
                    // File access errors propagate to the caller, including out of the search
                    // above, rather than being treated as a wrong format.
                    throw e;
                }
                catch (Exception e)
                {
                    // Resetting to unknown and clearing the data lets the search go on to the next
                    // candidate format, and it leaves no partial result behind.
                    opticalDataWithType.FileType = FileType.unknown;
                    opticalDataWithType.OpticalData = null;
                    opticalDataWithType.Exception.Add(e);
                }
            }
            return opticalDataWithType;
        }
    }
}
