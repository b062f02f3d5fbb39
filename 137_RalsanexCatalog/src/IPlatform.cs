using System;
using Ralsanex.Platform;
using Ralsanex.Platform.SoftwareOptions;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Series.
    /// </summary>
    public enum PlatformModel
    {
        /// <summary>
        /// Unsupported on PC (as of v5.0)
        /// </summary>
        Pc, 
        /// <summary>
        /// Ftb 500 series (as of v5.0)
        /// </summary>
        Ftb500, 
        /// <summary>
        /// Ftb 1 series
        /// </summary>
        Ftb1, 
        /// <summary>
        /// OV1000
        /// </summary>
        Max700,
        /// <summary>
        /// Ftb 200 V2 series (as of v5.0)
        /// </summary>
        Ftb200V2,
        /// <summary>
        /// OV1000 V2 series (as of 5.0)
        /// </summary>
        Ov1000V2,
        /// <summary>
        /// Ftb 2 series (as of v5.0)
        /// </summary>
        Ftb2,
        /// <summary>
        /// Ftb4 (as of v6.1)
        /// </summary>
        Ftb4,
        /// <summary>
        /// Ftb1-v2 (as of v7u0)
        /// </summary>
        Ftb1v2,
        /// <summary>
        /// Iqs600
        /// </summary>
        Iqs600,
        /// <summary>
        /// Ltb8 (as of v7u0)
        /// </summary>
        Ltb8,
        /// <summary>
        /// MXP (the iOLM catalog, 139, leaves its slot numbers as they are)
        /// </summary>
        MXP
    };

    /// <summary>
    /// IPlatform
    /// </summary>
    public interface IPlatform
    {
        /// <summary>
        /// Platform id.
        /// </summary>
        String Id { get; }
        
        /// <summary>
        /// Platform model.
        /// </summary>
        PlatformModel Model { get; }
        
        /// <summary>
        /// Model name (ex. "FTB-1750A").
        /// </summary>
        String ModelName { get; }

        /// <summary>
        /// Platform name.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Display name.
        /// </summary>
        String DisplayName { get; }

        /// <summary>
        /// Indicate if ProductLIne is FTB-2 family (2,4).
        /// </summary>
        bool IsFtb2Family { get; }

        /// <summary>
        /// Is the installed product a professional edition
        /// </summary>
        bool IsProEdition { get; }

        /// <summary>
        /// Platform unit serial number.
        /// </summary>
        String SerialNumber { get; }

        /// <summary>
        /// Platform slot cout.
        /// </summary>
        Int32 SlotCount { get; }

        /// <summary>
        /// indicate if power notification is enable
        /// </summary>
        bool HasPowerNotification { get; }

        /// <summary>
        /// indicate if the models supports Leds
        /// </summary>
        bool HasLeds { get; }

        /// <summary>
        /// indicate if the unit supports probe auto detect
        /// </summary>
        bool HasProbeAutoDetect { get; }

        /// <summary>
        /// indicate if the model supports keypad navigation
        /// </summary>
        bool SupportsKeypadNavigation { get; }

        /// <summary>
        /// Manufacturer.
        /// </summary>
        Manufacturer Manufacturer { get; }

        /// <summary>
        /// The Option Activation Tool path
        /// </summary>
        String OptionsActivationToolPath { get; }

        /// <summary>
        /// The Help file path
        /// </summary>
        String HelpFilePath { get; }
        
        /// <summary>
        /// Check whether the option is activated.
        /// </summary>
        Boolean IsOptionActivated(String serialNumber, String optionShortName);

        /// <summary>
        /// Check whether the option is activated.
        /// </summary>
        Boolean IsOptionActivated(ref OptionInformation[] options, String serialNumber, String optionShortName);

        /// <summary>
        /// Check whether the option is activated.
        /// </summary>
        Boolean IsOptionActivated(String serialNumber, String optionShortName, bool defaultStateIfNotFound);

        /// <summary>
        /// Check whether the option is activated.
        /// </summary>
        Boolean IsOptionActivated(ref OptionInformation[] options, String serialNumber, String optionShortName, bool defaultStateIfNotFound);

        ///<summary>
        /// Register/unregister platform specific accelerators
        /// </summary>
        void RegisterAccelerators(bool register);

    }
}
