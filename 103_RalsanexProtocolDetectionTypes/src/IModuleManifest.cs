using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos;
using System.Drawing;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.DetectionTypes
{
    /// <summary>
    /// Identity, physical layout, power needs and instrument class of one detected module.
    /// </summary>
    public interface IModuleManifest
    {
        /// <summary>
        /// Gets the module address.
        /// </summary>
        /// <value>The address.</value>
        object Address
        {
            get;
        }

        /// <summary>
        /// Gets the module casing.
        /// </summary>
        /// <value>The casing.</value>
        ModuleCasing Casing
        {
            get;
        }

        /// <summary>
        /// Gets the connector position.
        /// </summary>
        /// <value>The connector position.</value>
        int ConnectorPosition
        {
            get;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description
        {
            get;
        }

        /// <summary>
        /// Gets the development phase.
        /// </summary>
        /// <value>The development phase.</value>
        DevelopmentPhase DevelopmentPhase
        {
            get;
        }

        /// <summary>
        /// Gets the hardware version.
        /// </summary>
        /// <value>The hardware version.</value>
        byte HardwareVersion
        {
            get;
        }

        /// <summary>
        /// Gets the web URL where the module's help information is maintained.
        /// </summary>
        /// <value>The help URL.</value>
        string HelpUrl
        {
            get;
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        Icon Icon
        {
            get;
        }

        /// <summary>
        /// Gets the module ID.
        /// </summary>
        /// <value>The ID.</value>
        int Id
        {
            get;
        }

        /// <summary>
        /// Gets the name of the assembly containing <see cref="InstrumentClassName"/>.
        /// </summary>
        /// <value>The name of the instrument assembly.</value>
        string InstrumentAssemblyName
        {
            get;
        }

        /// <summary>
        /// Gets the name of the instrument class.
        /// </summary>
        /// <value>The name of the instrument class.</value>
        string InstrumentClassName
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the module should keep running on
        /// application exit. If false, the module should be released on a
        /// normal application closure initiated by the user.
        /// </summary>
        /// <value><c>true</c> if [keep running]; otherwise, <c>false</c>.</value>
        bool KeepRunning
        {
            get;
        }

        /// <summary>
        /// Gets the name of the model.
        /// </summary>
        /// <value>The name of the model.</value>
        string ModelName
        {
            get;
        }

        /// <summary>
        /// Gets the model number.
        /// </summary>
        /// <value>The model number.</value>
        int ModelNumber
        {
            get;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name
        {
            get;
        }

        /// <summary>
        /// Gets the non standard product number.
        /// </summary>
        /// <value>The non standard product number.</value>
        int NonStandardProductNumber
        {
            get;
        }

        /// <summary>
        /// Gets the options information.
        /// </summary>
        /// <value>The options information.</value>
        OptionsInformation OptionsInformation
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether instances created from this manifest
        /// support remote operation.
        /// </summary>
        /// <value><c>true</c> if remotable; otherwise, <c>false</c>.</value>
        bool Remotable
        {
            get;
        }

        /// <summary>
        /// Gets the required initial power line3.3V in ampere.
        /// </summary>
        /// <value>The required initial power line3.3V.</value>
        [Unit(Kernos.Unit.A)]
        double RequiredInitialPowerLine3_3V
        {
            get;
        }

        /// <summary>
        /// Gets the required initial power line5V in ampere.
        /// </summary>
        /// <value>The required initial power line5V.</value>
        [Unit(Kernos.Unit.A)]
        double RequiredInitialPowerLine5V
        {
            get;
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        string SerialNumber
        {
            get;
        }

        /// <summary>
        /// Gets the slot count.
        /// </summary>
        /// <value>The slot count.</value>
        int SlotCount
        {
            get;
        }
    }
}
