/*
 * Holds a block of seven strings: supplier name, mainframe id and serial number, optical module id
 * and serial number, software revision and a free-text extra field. Read and Write move these
 * fields in one fixed order, each as a length-prefixed BinaryReader/BinaryWriter string. The base
 * block's start and end handling frames them on both paths.
 */
using System;
using Ralsanex.Otdr.Exceptions;

namespace Ralsanex.Otdr.Bellcore
{
    public class SuppliersParametersBlock : BaseBlock
    {
        /// <summary>
        /// The reader constructor readies the block for Read, and the writer constructor below
        /// readies it for Write; both hand Id to the base as the block name.
        /// </summary>
        public SuppliersParametersBlock( System.IO.BinaryReader binaryReader ) : base( binaryReader, Id )
        {
        }

        public SuppliersParametersBlock( System.IO.BinaryWriter binaryWriter ) : base( binaryWriter, Id )
        {
        }

        /// <summary>
        /// Being a static field, Id is set before either constructor reads it.
        /// </summary>
        public static string Id = "SupParams";

        private string supplierName;
        public string SupplierName
        {
            get
            {
                return supplierName;
            }
            set
            {
                supplierName = value;
            }
        }

        private string otdrMainFrameId;
        public string OtdrMainFrameId
        {
            get
            {
                return otdrMainFrameId;
            }
            set
            {
                otdrMainFrameId = value;
            }
        }

        private string otdrMainFrameSerialNumber;
        public string OtdrMainFrameSerialNumber
        {
            get
            {
                return otdrMainFrameSerialNumber;
            }
            set
            {
                otdrMainFrameSerialNumber = value;
            }
        }

        private string opticalModuleId;
        public string OpticalModuleId
        {
            get
            {
                return opticalModuleId;
            }
            set
            {
                opticalModuleId = value;
            }
        }

        private string opticalSerialNumber;
        public string OpticalSerialNumber
        {
            get
            {
                return opticalSerialNumber;
            }
            set
            {
                opticalSerialNumber = value;
            }
        }

        private string softwareRevision;
        public string SoftwareRevision
        {
            get
            {
                return softwareRevision;
            }
            set
            {
                softwareRevision = value;
            }
        }

        private string other;
        public string Other
        {
            get
            {
                return other;
            }
            set
            {
                other = value;
            }
        }

        public override void Read()
        {
            // The position saved here, before the id is read, is what SeekEndBlock later uses to
            // put the reader at the block's end, however many bytes the strings took.
            Int64 endBlockPosition = SaveStartPosition();
            ReadBlockId();

            // Each string's byte count comes from its own length prefix in the stream, not a fixed
            // width, and this order must match Write.
            supplierName = binaryReader.ReadString();
            otdrMainFrameId = binaryReader.ReadString();
            otdrMainFrameSerialNumber = binaryReader.ReadString();
            opticalModuleId = binaryReader.ReadString();
            opticalSerialNumber = binaryReader.ReadString();
            softwareRevision = binaryReader.ReadString();
            other = binaryReader.ReadString();

            // Steps to end of block (incase message string goes over size)
            SeekEndBlock( endBlockPosition );
        }

        public override void Write()
        {
            // base.Write runs first, and the block id is written only when Version is 200 or more,
            // so lower versions get the fields right after the base output.
            base.Write();
            if( Version >= 200 )
            {
                binaryWriter.Write(BlockId);
            }

            // Same field order as Read; each field must be non-null here, because
            // BinaryWriter.Write(string) throws ArgumentNullException on null.
            binaryWriter.Write( supplierName );
            binaryWriter.Write( otdrMainFrameId );
            binaryWriter.Write( otdrMainFrameSerialNumber );
            binaryWriter.Write( opticalModuleId );
            binaryWriter.Write( opticalSerialNumber );
            binaryWriter.Write( softwareRevision );
            binaryWriter.Write( other );
            
            WriteEnd();
        }
    }
}
