using System;
using System.Linq;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Kernos.Optical;

using Ralsanex.Catalog.Otdr.Configurations;

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
    /// <summary>
    /// This class is used to represent the properties of a port.
    /// </summary>
    [Serializable]
    public class Port : ISerializableInfo, ICloneable
    {
        #region Events.
        /// <summary>
        /// Fired when the selected wavelength of the module has changed.
        /// </summary>
        public event EventHandler<EventArgs> SelectedWavelengthChanged;
        #endregion

        #region Fields.
        /// <summary>
        /// NaN means no wavelength has been selected yet, so lookups by the selected wavelength
        /// find nothing until one is set.
        /// </summary>
        private double selectedWavelength = System.Double.NaN;
        private FiberCode selectedWavelengthFiberCode = FiberCode.Unknown;
        private double lastSelectedWavelengthByUser;
        private FiberCode lastSelectedWavelengthFiberCodeByUser;
        private WavelengthCollection wavelengths;
        private int number;
        private PortMode portMode;
        /// <summary>
        /// This fiber code is reported only while the port has no wavelengths, and it is not
        /// serialized.
        /// </summary>
        private FiberCode tempFiberCodeWithoutWavelength;
        #endregion

        #region Constructors.
        /// <summary>
        /// Initializes a new instance of the class and defines its type and fiber code.
        /// </summary>
        public Port(int number, PortMode portMode, FiberCode fiberCode)
        {
            this.number = number;
            this.portMode = portMode;
            this.tempFiberCodeWithoutWavelength = fiberCode;
            this.wavelengths = new WavelengthCollection();
        }

        /// <summary>
        /// Initializes a new instance of the class with a serialization info and a stream context.
        /// </summary>
        /// <param name="info">The info to use.</param>
        /// <param name="context">The context to use.</param>
        [CLSCompliant(false)]
        protected Port(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            try
            {
                this.number = info.GetInt32("number");
                this.portMode = (PortMode)info.GetInt32("portMode");
                // The last user selection is not serialized and defaults to 0 after
                // deserialization. An exception part-way through leaves the later fields at their
                // defaults, including a null wavelengths collection.
                this.selectedWavelength = info.GetDouble("selectedWavelength");
                this.selectedWavelengthFiberCode = (FiberCode)info.GetInt32("selectedWavelengthFiberCode");
                this.wavelengths = (WavelengthCollection)info.GetValue("wavelengths", typeof (WavelengthCollection));                
            }
            catch (SerializationException)
            {
            }
        }
        #endregion

        #region Cloning & Serialization Methods.
        /// <summary>
        /// Serializes object data.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue("number", this.number);
            info.AddValue("portMode", (int)this.portMode);
            info.AddValue("selectedWavelength", this.selectedWavelength);
            info.AddValue("selectedWavelengthFiberCode", (int)this.selectedWavelengthFiberCode);
            info.AddValue("wavelengths", this.wavelengths);
        }
        #endregion


        #region Public methods for wavelengths.
        /// <summary>
        /// Check if the wavelength is equal to another. This method does not take into account the fields LastSelectedWavelengthByUser and LastSelectedWavelengthFiberCodeByUser.
        /// </summary>
        /// <param name="port"></param>
        public bool IsEqualsExceptUserPreference(Port port)
        {
            // Compares the derived FiberCode, which comes from the first wavelength when there is
            // one.
            return (this.PortMode == port.PortMode) && (this.Number == port.Number)
                && (this.FiberCode == port.FiberCode)
                && this.Wavelengths.IsEqualsExceptUserPreference(port.Wavelengths);
        }

        /// <summary>
        /// Check if the wavelength is equal to another except user prefrernece and wavelengths.
        /// </summary>
        /// <param name="port"></param>
        public bool IsEqualsExceptUserPreferenceAndWavelengths(Port port)
        {
            return (this.PortMode == port.PortMode) && (this.Number == port.Number)
                && (this.FiberCode == port.FiberCode);
        }


        #endregion

        #region Clone.
        /// <summary>
        /// Creates and returns a copy of this port.
        /// </summary>
        public virtual object Clone()
        {
            Port port = (Port)this.MemberwiseClone();
            port.CloneReferenceMembers();

            return port;
        }
        #endregion

        #region Properties.

        /// <summary>
        /// Gets the index of the module port. The first port of a module have an index equal to one.
        /// </summary>
        public int Number
        {
            get { return this.number; }
        }

        /// <summary>
        /// This method will set the selected wavelength.
        /// If isSelectedByUser equals to true then LastSelectedWavelengthByUser and LastSelectedWavelengthFiberCodeByUser are set to wavelength parameter and fiberCode parameter.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <param name="fiberCode"></param>
        /// <param name="isSelectedByUser"> Set it to true if the wavlength and fiberCode are set by a direct action of the user.</param>
        public void SetSelectedWavelength(double wavelength, FiberCode fiberCode, bool isSelectedByUser)
        {
            // Only direct user actions update the remembered user choice. Other selections change
            // just the current selection.
            if (isSelectedByUser)
            {
                this.lastSelectedWavelengthByUser = wavelength;
                this.lastSelectedWavelengthFiberCodeByUser = fiberCode;
            }
            this.selectedWavelength = wavelength;
            this.selectedWavelengthFiberCode = fiberCode;
            // The change event is raised on every call, even when the value is unchanged.
            this.OnSelectedWavelengthChanged();
        }

        /// <summary>
        /// This function checks if it's possible to deactivate this wavelength. if this wavelength is the only activated wavelenght, this function return false
        /// otherwise it return true.
        /// </summary>
        /// <param name="waveInfo"></param>
        public bool IsItPossibleToUnActivatedThisWavelength(WavelengthInfo waveInfo)
        {
            // Identity is by reference, so an equal but different WavelengthInfo object still
            // counts as another activated wavelength.
            return this.wavelengths.Any(wav => wav.IsActivated && !ReferenceEquals(wav, waveInfo));
        }

        /// <summary>
        /// This function will enhance the selected wavelength, if the selected wavelength is not active then select the
        /// next active wavelength if it exist.
        /// </summary>
        public void EnsureThatTheSelectedWavelengthIsActivated()
        {
            // When the selected wavelength is not in the collection, SelectedWavelengthInfo is
            // null and an activated wavelength is searched for if the collection is not empty.
            if (SelectedWavelengthInfo == null ? this.Wavelengths.Count > 0 : SelectedWavelengthInfo.IsActivated == false)
            {
                int id = this.SelectedWavelengthIndex;
                int OnceTurnDone = 0;
                // Scans forward from the wavelength after the current one and wraps to zero at the
                // end, so the first activated wavelength after the current one is chosen.
                for (int i = id+1; i != id; i++)
                {
                    if(i == this.Wavelengths.Count)
                    {
                        // The wrap counter stops the scan when the wavelengths are exhausted
                        // without reaching the starting index.
                        if (OnceTurnDone > 1) break;
                        OnceTurnDone++;
                        i = 0;
                    }
                    WavelengthInfo wavelengthInfo = this.Wavelengths[i];
                    if (wavelengthInfo.IsActivated)
                    {
                        // The automatic choice is recorded as a user selection.
                        this.SetSelectedWavelength(wavelengthInfo.Wavelength, wavelengthInfo.FiberCode, true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the last selected Wavelength of the selected port.
        /// </summary>
        public double SelectedWavelength
        {
            get { return this.selectedWavelength; }
        }

        /// <summary>
        /// Gets the last selected wavelength of the selected port if SelectedChannel is empty
        /// otherwise it return the last wavelength selected of the SelectedChannel of the laser wavelength
        /// </summary>
        public double SelectedWavelengthOrChannel
        {
            get
            {
                WavelengthInfo selectedWavelengthInfo = this.SelectedWavelengthInfo;
                // Returns the selected wavelength when no WavelengthInfo matches it.
                if (selectedWavelengthInfo == null || selectedWavelengthInfo.SelectedChannel == null)
                {
                    return this.selectedWavelength;
                }
                return selectedWavelengthInfo.SelectedChannel.Wavelength;
            }
        }

        /// <summary>
        /// Gets the last selected Wavelength of the selected port by the user.
        /// </summary>
        public double LastSelectedWavelengthByUser
        {
            get { return this.lastSelectedWavelengthByUser; }
        }

        /// <summary>
        /// Gets the last selected FiberCode of the selected port by the user.
        /// </summary>
        public FiberCode LastSelectedWavelengthFiberCodeByUser
        {
            get { return lastSelectedWavelengthFiberCodeByUser; }
        }

        /// <summary>
        /// Index of the selected wavelength into the wavelengths list.
        /// </summary>
        public int SelectedWavelengthIndex
        {
            get 
            {
                for (int i = 0; i < this.wavelengths.Count; i++)
                {
                    // Both wavelength (within tolerance) and fiber code must match, so the same
                    // wavelength on two fiber codes is told apart. Returns -1 when nothing
                    // matches.
                    if ((Mathematics.DoubleCompare(selectedWavelength, this.wavelengths[i].Wavelength))
                        &&(this.selectedWavelengthFiberCode == this.wavelengths[i].FiberCode)) return i;
                }
                return -1;
            }
        }

        /// <summary>
        /// Gets the fiber code of this OTDR module.
        /// </summary>
        public FiberCode FiberCode
        {
            get
            { 
                FiberCode tempFiberCode = FiberCode.Unknown;
                if (this.wavelengths.Count > 0)
                {
                    // The port's fiber code is taken from the first wavelength only.
                    tempFiberCode = this.wavelengths[0].FiberCode;
                }
                else
                {
                    return this.tempFiberCodeWithoutWavelength;
                }
                return tempFiberCode;
            }
        }

        /// <summary>
        /// Raises the SelectedWavelengthChanged event.
        /// </summary>
        protected virtual void OnSelectedWavelengthChanged()
        {
            // The event is raised with null arguments instead of EventArgs.Empty.
            if (SelectedWavelengthChanged != null) SelectedWavelengthChanged(this, null);
        }

        /// <summary>
        /// Gets the next selected WavelengthInfo that match selectedWavelength property.
        /// Return null if none.
        /// </summary>
        public WavelengthInfo SelectedWavelengthInfo
        {
            get
            {
                // Matches by wavelength only, unlike SelectedWavelengthIndex, which also checks
                // the fiber code.
                return this.wavelengths.FindByWavelength(this.selectedWavelength);
            }
        }

        /// <summary>
        /// Gets or sets the wavelengths of this module.
        /// </summary>
        public WavelengthCollection Wavelengths
        {
            get { return this.wavelengths; }
            set { this.wavelengths = value; }
        }        

        /// <summary>
        /// Gets the port mode of this module.
        /// </summary>
        public PortMode PortMode
        {
            get { return this.portMode; }
        }

        #endregion

        #region Implementation of ICloneable
        protected virtual void CloneReferenceMembers()
        {
            // The event handler list copied by MemberwiseClone is cleared, so the clone starts
            // with no subscribers.
            this.SelectedWavelengthChanged = null;
            ICloneable tempWavelengths = this.wavelengths;
            if (tempWavelengths != null)
            {
                this.wavelengths = (WavelengthCollection)tempWavelengths.Clone();
            }
        }
        #endregion
    }
}
