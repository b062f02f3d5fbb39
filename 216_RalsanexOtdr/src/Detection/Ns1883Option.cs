using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;
using Microsoft.Win32;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Represents the informations related to the Ns1883 option.
    /// </summary>
    [Serializable()]
    public class Ns1883Option : Ralsanex.Kernos.Platform.Option
    {
        /// <summary>
        /// Set once from the option bits at construction; UpdateStatus leaves it unchanged, so a
        /// new instance is needed to see a changed bit.
        /// </summary>
        private bool status;
        /// <summary>
        /// Not saved with the option, so it is null after deserialization and CloneReferenceMembers
        /// then has nothing to copy.
        /// </summary>
        [NonSerialized()]
        private object address;

        internal Ns1883Option ( object address, byte[] softwareOptions )
        {
            // Only kept here; this class never reads it back.
            this.address = address;
            // Bit 7 of the option bytes, which is bit 7 of byte 0; a null byte array counts as
            // activated.
            this.status =
                OptionsInformation.IsOptionActivatedBytes ( softwareOptions, OptionIndex );
        }

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="Ns1883Option"/> class from the specified <see
        /// cref="ISerializationInfo"/> or raises an exception.
        /// </summary>
        /// <param name="info">The <see cref="ISerializationInfo"/> from which a new instance of <see
        /// cref="Ns1883Option"/> is initialized.</param>
        /// <param name="context">The destination for this deserialization.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null (Nothing in Visual Basic)</exception>
        [CLSCompliant ( false )]
        protected Ns1883Option ( ISerializationInfo info, StreamingContext context ) : base ( info, context )
        {
            if ( info == null )
                throw new ArgumentNullException ( "info" );

            // A stream without the "status" entry leaves status at false instead of failing the
            // whole restore.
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
                return Resources.Ns1883OptionDescription;
            }
        }

        /// <summary>
        /// Gets the name of this option.
        /// </summary>
        public override string Name
        {
            get
            {
                return @"NS1883";
            }
        }

        /// <summary>
        /// Gets the identifier of this option.
        /// </summary>
        public override string ID
        {
            get
            {
                return @"NS1883";
            }
        }

        /// <summary>
        /// Gets the index of the option.
        /// </summary>
        public override int OptionIndex
        {
            get
            {

                // Bit position used for the status check and in the option string sent on
                // activation; changing it reads a different bit.
                return 7;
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
        /// Gets a boolean indicating if GUI visibility.
        /// </summary>
        public override bool Visible
        {
            get
            {
                bool ret = false;

                // Read registry to find kernos
                string productKeyName;
                // Visibility comes from the registry, not from the option bits; with no product
                // key found the option stays hidden.
                string productKeyPath = ProductIdentifier.FindProductKey ( @"OTDR", out productKeyName );

                RegistryKey localMachineRegistry = null;
                if ( !String.IsNullOrEmpty ( productKeyPath ) )
                    localMachineRegistry = Registry.LocalMachine.OpenSubKey ( productKeyPath );

                // On registry opened read configuration section
                if ( localMachineRegistry != null )
                {
                    String[] serialNumberSubKeys = localMachineRegistry.GetSubKeyNames ();

                    // Loop on Serial number
                    for ( int i = 0; i < serialNumberSubKeys.Length; i++ )
                    {
                        // Each subkey of the product key is checked for an "NS" subkey; subkeys
                        // without one are skipped.
                        using ( RegistryKey openRegistryKey = localMachineRegistry.OpenSubKey ( serialNumberSubKeys[ i ] + @"\NS" ) )
                        {
                            if ( openRegistryKey != null )
                            {
                                List<String> perfNames = new List<string> ( openRegistryKey.GetValueNames () );

                                // Only the presence of a value named "1883" matters, not its data;
                                // one match under any subkey makes the option visible.
                                if ( perfNames.Contains ( @"1883" ) )
                                    ret |= true;
                            }
                        }
                    }

                    localMachineRegistry.Close ();
                }

                return ret;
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
