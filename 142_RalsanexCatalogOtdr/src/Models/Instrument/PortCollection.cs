using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
    /// <summary>
    /// Collection of Port.
    /// </summary>
    [Serializable]
    public class PortCollection : Collection<Port>, ICloneable, ISerializableInfo
    {
        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public PortCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class and defines its content.
        /// </summary>
        /// <param name="list">Port list to copy.</param>
        public PortCollection(IList<Port> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected PortCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // Throws when the "items" entry is missing, because this constructor has no try/catch,
            // unlike the item constructors.
            var items = (Port[])info.GetValue("items", typeof(Port[]));
            this.Clear();
            foreach (var item in items)
            {
                this.Add(item);
            }
        }
        #endregion

        #region ISerializableInfo Member

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            var array = new Port[this.Count];
            this.CopyTo(array, 0);
            info.AddValue("items", array);
        }
        #endregion

        #region ICloneable Member

        public virtual object Clone()
        {
            PortCollection portCol = new PortCollection();
            foreach (Port port in this.Items)
            {
                // A null entry is copied as null and is not skipped.
                ICloneable tempPort = port;
                if (tempPort != null)
                {
                    portCol.Add((Port)tempPort.Clone());
                }
                else
                {
                    portCol.Add(port);
                }
            }
            return portCol;
        }
        #endregion

        #region Port & PortCollection.
        /// <summary>
        /// Find the first port that match with the portMode.
        /// Return null if none.
        /// </summary>
        /// <param name="portMode"></param>
        public Port FindByPortMode(PortMode portMode)
        {
            foreach (Port port in Items)
            {
                if (port.PortMode == portMode) return port;
            }
            return null;
        }

        /// <summary>
        /// Find the first wavelength info that match with the laser.
        /// Return null if none.
        /// </summary>
        /// <param name="laser"></param>
        public WavelengthInfo FindByLaser(Laser laser)
        {
            foreach (Port port in Items)
            {
                // Returns the first wavelength on any port with the same mode whose wavelength
                // matches within tolerance. The fiber code is not checked.
                if (port.PortMode == laser.PortMode)
                {
                    foreach (WavelengthInfo wInfo in port.Wavelengths)
                    {
                        if (Mathematics.DoubleCompare(wInfo.Wavelength, laser.Wavelength)) return wInfo;
                    }
                }
            }
            return null;
        }
        #endregion


        /// <summary>
        /// Returns the list of unique laser and the channels expaned, if any [since FTB400MONO], so that users can access 1Q in a more efficient way
        /// </summary>
        public List<WavelengthMinimumInfo> GetLaserOrSubLaserList()
        {
            var laserList = new List<WavelengthMinimumInfo>();
            foreach (Port port in Items)
            {
                foreach (WavelengthInfo portLambda in port.Wavelengths)
                {
                    bool hasInsertedChannels = false;
                    // Channels of non-tunable wavelengths are listed one by one. The first
                    // occurrence of each wavelength, within tolerance, wins and keeps that port's
                    // fiber code.
                    if (portLambda.IsTunable == false)
                    {
                        foreach (Ralsanex.Catalog.Otdr.Configurations.Channel channel in portLambda.Channels)
                        {
                            if (laserList.Where(item => Mathematics.DoubleCompare(item.Wavelength, channel.Wavelength)).Count() <= 0)
                            {
                                laserList.Add(new WavelengthMinimumInfo(channel.Wavelength, portLambda.FiberCode));
                                hasInsertedChannels = true;
                            }
                        }
                    }

                    // The base wavelength is added only when none of its channels was newly added
                    // and the wavelength is not already in the list.
                    if (hasInsertedChannels == false)
                        if (laserList.Where(item => Mathematics.DoubleCompare(item.Wavelength, portLambda.Wavelength)).Count() <= 0)
                            laserList.Add(new WavelengthMinimumInfo(portLambda.Wavelength, portLambda.FiberCode)); // must at least insert something!
                }
            }
            return laserList;
        }

        /// <summary>
        /// Get the list of laser by PortCollection.
        /// </summary>
        public List<Laser> GetLaserList()
        {
            var laserList = new List<Laser>();
            foreach (Port port in Items)
            {
                // Ports in SingleModeAndSingleModeLive mode contribute no lasers.
                if (port.PortMode != PortMode.SingleModeAndSingleModeLive)
                {
                    foreach (WavelengthInfo wInfo in port.Wavelengths)
                    {
                        var laser = new Laser(port.PortMode, wInfo.Wavelength);
                        // Duplicates are found through Laser.Equals, that is by same mode and
                        // tolerant wavelength.
                        if (!laserList.Contains(laser)) laserList.Add(laser);                        
                    }
                }
            }
            return laserList;
        }

        /// <summary>
        /// This function checks if it's possible to deactivate this wavelength. if this wavelength is the only activated wavelenght of a port, this function return false
        /// otherwise it return true.
        /// </summary>
        /// <param name="waveInfo"></param>
        public bool IsItPossibleToUnActivatedThisWavelength(WavelengthInfo waveInfo)
        {
            foreach (Port port in Items)
            {
                // Only the ports that hold waveInfo are checked.
                if (port.Wavelengths.Cast<WavelengthInfo>().Contains(waveInfo) && port.IsItPossibleToUnActivatedThisWavelength(waveInfo) == false) return false;
            }
            return true;
        }

        /// <summary>
        /// This function will enhance the selected wavelength, if the selected wavelength is not active then select the
        /// next active wavelength if it exist.
        /// </summary>
        public void EnsureThatTheSelectedWavelengthIsActivated()
        {
            foreach (Port port in Items)
            {
                port.EnsureThatTheSelectedWavelengthIsActivated();
            }
        }
    }
}
