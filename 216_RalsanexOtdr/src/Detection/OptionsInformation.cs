using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Deals with the alterations made to our products.
    /// </summary>
    [Serializable()]
    public class OptionsInformation : Ralsanex.Kernos.Platform.OptionsInformation
    {
        /// <summary>
        /// Card 100 is treated as the emulator, so only a real hardware bus address gives true.
        /// </summary>
        private static void CheckRalleLixAddress ( object address, ref bool retRalleLixAddress )
        {
            retRalleLixAddress = false;

            Address addressRalleLix = address as Address;
            if ( addressRalleLix != null && addressRalleLix.Card != 100 ) // 100 = Emulator
            {
                retRalleLixAddress = true;
            }
        }

        /// <summary>
        /// The out value is only set for a real hardware bus address; otherwise the caller's value,
        /// null in Activate, stays unchanged.
        /// </summary>
        private static void CheckNormaliseRalleLixEeprom ( object address, ref object retRalleLixAddress )
        {
            Address addressRalleLix = address as Address;
            if ( addressRalleLix != null && addressRalleLix.Card != 100 ) // 100 = Emulator
            {
                retRalleLixAddress = addressRalleLix;

                using ( Module module = new Module ( addressRalleLix ) )
                {
                    // The power state is saved first so the module can be switched back off
                    // afterwards if it started unpowered.
                    Boolean powerState = module.PowerState;
                    if ( !module.PowerState )
                        module.PowerState = true;

                    // Write eeprom
                    IdentificationEeprom eeprom = module.IdentificationEeprom;
                    // The EEPROM is only written when byte 29 is still zero, so modules already
                    // set up are left as they are.
                    if ( eeprom != null && eeprom.AdditionalInformation[ 29 ] == 0 )
                    {
                        // FixID
                        eeprom.AdditionalInformation[ 29 ] |= 0x01;   // hw-options (activated by default)
                        // Clears the eight bytes from index 33 to 40.
                        Array.Clear ( eeprom.AdditionalInformation, 33, 8 );   // sw-options (hw-test n/a)
                        // The changed copy must be assigned back to the module to be stored.
                        module.IdentificationEeprom = eeprom;
                    }

                    if ( !powerState )
                        module.PowerState = false;
                }
            }
        }

        /// <summary>
        /// The address must be a bus Address; the cast throws for any other type.
        /// </summary>
        private static void ActivateOptionRalleLix ( object address, string keyFilePath, string validOptionsString, ref bool ret )
        {
            ret = true;
            Address addressRalleLix = (Address) address;
            // The option string is plain ASCII, so UTF-8 gives the same bytes.
            byte[] asciiOptions = System.Text.Encoding.UTF8.GetBytes ( validOptionsString );
            SafeNativeMethods.pft_EResult ralleLixStatus = SafeNativeMethods.pft_ActivateOption ( addressRalleLix.Card, addressRalleLix.Link, addressRalleLix.Unit, addressRalleLix.Slot, keyFilePath, asciiOptions );
            // Both success codes count as activated; every other result gives false.
            ret = ((ralleLixStatus == SafeNativeMethods.pft_EResult.pft_SOsuccess) || (ralleLixStatus == SafeNativeMethods.pft_EResult.pft_success));
        }

        public OptionsInformation ( object address, byte[] softwareOptions )
        {
            // Roll back of option N on the OTDR because option N is not compatible with DLComm SBox
            bool allow = true; // true: OK

            bool ralleLixAddress = false;
            CheckRalleLixAddress ( address, ref ralleLixAddress );
            // On a real hardware bus address the event characterization option is left out of the
            // list.
            if ( ralleLixAddress )
            {
                allow = false;
            }

            if ( allow )
                Options.Add ( new EventCharacterizationOption ( address, softwareOptions ) );

            // This order decides the order of the entries in the option string built by Activate.
            Options.Add ( new OlmOption ( address, softwareOptions ) );
            Options.Add ( new OtdrOption ( address, softwareOptions ) );
            Options.Add ( new OlmAdvOption ( address, softwareOptions ) );
            Options.Add ( new OlmCertificationOption ( address, softwareOptions ) );
            Options.Add ( new OlmProOption ( address, softwareOptions ) );
            Options.Add ( new QuadOption ( address, softwareOptions ) );
            Options.Add ( new Cwdm8wOption ( address, softwareOptions ) );
            Options.Add ( new Cwdm18wOption ( address, softwareOptions ) );
            Options.Add ( new Cwdm10wOption ( address, softwareOptions ) );
            Options.Add ( new Cwdm1310wOption ( address, softwareOptions ) );
            Options.Add ( new OlmLoopOption ( address, softwareOptions ) );
            // The OCC option is wrapped, so it is saved with its type name and rebuilt as its
            // typed form on restore.
            Options.Add ( new Option ( new OccOption ( address, softwareOptions ) ) );
        }

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsInformation"/> class from the specified <see
        /// cref="ISerializationInfo"/> or raises an exception.
        /// </summary>
        /// <param name="info">The <see cref="ISerializationInfo"/> from which a new instance of <see
        /// cref="OptionsInformation"/> is initialized.</param>
        /// <param name="context">The destination for this deserialization.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null (Nothing in Visual Basic)</exception>
        [CLSCompliant ( false )]
        protected OptionsInformation ( ISerializationInfo info, StreamingContext context ) : base ( info, context )
        {
            if ( info == null )
                throw new ArgumentNullException ( "info" );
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
        }

        #endregion

        public override bool Activate ( String keyFilePath, object address )
        {
            object ralleLixAddress = null;
            // The EEPROM is set up before activation, even when activation later goes through the
            // framework method.
            CheckNormaliseRalleLixEeprom ( address, ref ralleLixAddress );

            // Build the option string from the options list.
            String validOptionsString = String.Empty;
            // Builds "ID@index" entries joined by commas, for example "IOLM@2,OTDR@3".
            for ( int i = 0; i < Options.Count; i++ )
            {
                validOptionsString += Options[ i ].ID;
                validOptionsString += "@";
                validOptionsString += Options[ i ].OptionIndex.ToString ();

                if ( i != Options.Count - 1 )
                    validOptionsString += ",";
            }

            bool ret = false;

            // A null address always returns false without touching any hardware.
            if ( address != null )
            {
                // Search RalsanexFramework method
                try
                {
                    Type type = typeof ( Ralsanex.Kernos.Platform.OptionsInformation );
                    // The framework method is looked up by reflection so the code also runs on
                    // framework builds without it.
                    System.Reflection.MethodInfo method = type.GetMethod ( "ActivateOption", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, null, new[] 
                    {
                        typeof ( Object ),
                        typeof ( String ),
                        typeof ( String )
                    }, null );

                    if ( method != null )
                    {
                        ret = (bool)method.Invoke ( null, new[] { address, keyFilePath, validOptionsString } );
                    }
                    else
                    {
                        // Without the framework method, activation only goes through the bus call
                        // for a real hardware address; the emulator returns false.
                        if ( ralleLixAddress != null )
                        {
                            ActivateOptionRalleLix ( ralleLixAddress, keyFilePath, validOptionsString, ref ret );
                        }
                    }
                }
                catch
                {
                }
            }

            return ret;
        }

        internal static bool IsOptionActivatedBytes ( byte[] softwareOptions, int optionIndex )
        {
            bool ret = false;
            if ( softwareOptions != null )
            {
                // Index 17 gives byte 2 and bit 1; indices past the end of the array give false.
                int auxInt32 = optionIndex / 8;   // byte containing the bit
                if ( auxInt32 < softwareOptions.Length )
                {
                    ret = ( ( softwareOptions[ auxInt32 ] & ( 1 << ( optionIndex % 8 ) ) ) != 0 );   // mask on the specific bit position
                }
            }
            else
            {
                // A null array counts as every option activated.
                ret = true;
            }
            return ret;
        }
    }
}
