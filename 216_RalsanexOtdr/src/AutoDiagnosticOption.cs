/*
 * Represents one module option whose activation state is read from hardware, cached in a field,
 * and carried through serialization and cloning. Status reflects the module only after
 * UpdateStatus runs. That method powers the module on if needed, checks an identification EEPROM
 * flag, queries the native layer by card, link, unit and slot, and then restores the module's
 * previous power state.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr.Properties;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Encapsulates the Auto Diagnostic option.
    /// </summary>
    [Serializable]
    public class AutoDiagnosticOption : Option
    {
        /// <summary>
        /// Cached activation result, set only by UpdateStatus or by deserialization; false
        /// otherwise.
        /// </summary>
        bool status;
        Address address;

        /// <summary>
        /// Constructs new AutoDiagnosticOption.
        /// </summary>
        /// <param name="address">An Address or IAddress serving as the
        /// module's communication address.</param>
        public AutoDiagnosticOption(object address) : base()
        {
            // The as cast yields null for any argument that is not an Address.
            this.address = address as Address;
        }

        [CLSCompliant(false)]
        protected AutoDiagnosticOption(
            ISerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null) throw new ArgumentNullException("info");
            // A SerializationException on either read is swallowed, so whichever of address and
            // status was not yet read keeps its default; a failed Address read also leaves status
            // false.
            try
            {
                address = (Address)info.GetValue(
                    "Address", typeof(Address));
                status = (bool)info.GetValue(
                    "Status", typeof(bool));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Address", address);
            info.AddValue("Status", status);
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // When Address implements ICloneable, the clone holds the object returned by Clone
            // rather than the original's reference.
            ICloneable iclone = address as ICloneable;
            if (iclone != null)
                address = (Address)iclone.Clone();
        }

        public override string Description
        {
            get
            {
                return Resources.AutoDiagnosticOptionDescription;
            }
        }

        public override string Name
        {
            get
            {
                return "AD";
            }
        }

        public override string ID
        {
            get { return "AD"; }
        }

        /// <summary>
        /// Index 0 is passed to the native query in UpdateStatus and is written into the activation
        /// key that OptionsInformation.Activate builds.
        /// </summary>
        public override int OptionIndex
        {
            get { return 0; }
        }

        public override bool Status
        {
            get
            {
                return status;
            }
        }

        public override void UpdateStatus()
        {
            using (Module mod = new Module(address))
            {
                // The prior power state is recorded so the module is switched back off afterwards
                // if it was off when the method began.
                bool opWasOn = mod.PowerState;
                if (!mod.PowerState)
                    mod.PowerState = true;

                // The native query runs only when additional-information byte 29 equals 1; any
                // other value reports the option as inactive without calling it.
                if (mod.IdentificationEeprom.AdditionalInformation[29] == 1)
                {
                    bool state;
                    SafeNativeMethods.pft_IsOptionActivated(address.Card,
                        address.Link, address.Unit, address.Slot,
                        OptionIndex, out state);
                    status = state;
                }

                else
                {
                    status = false;
                }

                if (!opWasOn)
                    mod.PowerState = false;
            }
        }
    }
}
