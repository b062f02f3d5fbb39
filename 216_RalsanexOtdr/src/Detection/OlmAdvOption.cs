using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Represents the informations related to the IADV option.
    /// </summary>
    [Serializable()]
    public class OlmAdvOption : Ralsanex.Kernos.Platform.Option
    {
        /// <summary>
        /// Set once from the option bits at construction; UpdateStatus leaves it unchanged.
        /// </summary>
        private bool status;
        /// <summary>
        /// Not saved with the option, so it is null after deserialization.
        /// </summary>
        [NonSerialized()]
        private object address;

        internal OlmAdvOption ( object address, byte[] softwareOptions )
        {
            this.address = address;
            // Bit 4 of byte 0 in the option bytes; a null byte array counts as activated.
            this.status =
                OptionsInformation.IsOptionActivatedBytes ( softwareOptions, OptionIndex );
        }

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmAdvOption"/> class from the specified <see
        /// cref="ISerializationInfo"/> or raises an exception.
        /// </summary>
        /// <param name="info">The <see cref="ISerializationInfo"/> from which a new instance of <see
        /// cref="OlmAdvOption"/> is initialized.</param>
        /// <param name="context">The destination for this deserialization.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null (Nothing in Visual Basic)</exception>
        [CLSCompliant ( false )]
        protected OlmAdvOption ( ISerializationInfo info, StreamingContext context ) : base ( info, context )
        {
            if ( info == null )
                throw new ArgumentNullException ( "info" );

            // A stream without the "status" entry leaves status at false instead of failing the
            // restore.
            try
            {
                status = info.GetBoolean ( "status" );
            }
            catch ( SerializationException )
            {
            }
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="ISerializationInfo"/> with information about
        /// the current instance.
        /// </summary>
        /// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null (Nothing in Visual Basic)</exception>
        [CLSCompliant ( false )]
        public override void GetObjectData ( ISerializationInfo info, StreamingContext context )
        {
            base.GetObjectData ( info, context );

            info.AddValue ( "status", status );
        }

        #endregion

        protected override void CloneReferenceMembers ()
        {
            base.CloneReferenceMembers ();

            // Only copied when it is cloneable; otherwise the clone shares the same address
            // object.
            ICloneable a = address as ICloneable;
            if ( a != null )
                address = a.Clone ();
        }

        /// <summary>
        /// Gets the description of this option.
        /// </summary>
        public override string Description
        {
            get
            {
                return Resources.OlmAdvOptionDescription;
            }
        }

        /// <summary>
        /// Gets the name of this option.
        /// </summary>
        public override string Name
        {
            get
            {
                return @"IADV";
            }
        }

        /// <summary>
        /// Gets the identifier of this option.
        /// </summary>
        public override string ID
        {
            get
            {
                return @"IADV";
            }
        }

        /// <summary>
        /// Gets the index of the option.
        /// </summary>
        public override int OptionIndex
        {
            get
            {

                // Bit position used for the status check and in the activation option string;
                // changing it reads a different bit.
                return 4;
            }
        }

        /// <summary>
        /// Gets a boolean indicating if the option is activated.
        /// </summary>
        public override bool Status
        {
            get
            {
                return status;
            }
        }

        /// <summary>
        /// Updates the status of this Option.
        /// </summary>
        public override void UpdateStatus ()
        {
        }
    }
}
