namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Collections.Generic;
    using Ralsanex.Kernos;  
     
    /// <summary>     
    /// Holds the public interface for the preference model.    
    /// </summary> 
    internal interface IAppPreferenceModel
    { 
        /// <summary>      
        /// Gets or sets a value indicating whether enable file saving      
        /// </summary>   
        bool EnableFile { get; set; }

        /// <summary>   
        /// Gets or sets a value indicating whether enable report saving     
        /// </summary>      
        bool EnableReportSaving { get; set; }

        /// <summary>      
        /// Gets or sets a value indicating whether enable sound notifications      
        /// </summary>   
        bool EnableSoundNotifications { get; set; }

        /// <summary>  
        /// Gets or sets the Job Id Order
        /// </summary>    
        int JobIdOrder { get; set; }

        /// <summary>   
        /// Gets or sets a value indicating whether job Id is visible or not      
        /// </summary>  
        bool JobIDVisible { get; set; }
         
        /// <summary>     
        /// Gets or sets identifier order  
        /// </summary>      
        int IdentifiersOrder { get; set; }

        /// <summary>  
        /// Gets or sets a value indicating whether identifier is visible      
        /// </summary>
        bool IdentifiersVisible { get; set; }

        /// <summary>       
        /// Gets or sets wavelength order      
        /// </summary>      
        int WavelengthsOrder { get; set; }

        /// <summary>        
        /// Gets or sets a value indicating whether wavelenght visible is visible      
        /// </summary>    
        bool WavelengthsVisible { get; set; }

        /// <summary>       
        /// Gets or sets file save path     
        /// </summary>     
        string FileSavePath { get; set; }

        /// <summary>     
        /// Gets or sets job id     
        /// </summary>        
        string JobId { get; set; }

        /// <summary>        
        /// Gets or sets company       
        /// </summary>      
        string Company { get; set; }

        /// <summary>   
        /// Gets or sets customer       
        /// </summary>    
        string Customer { get; set; }

        /// <summary>        
        /// Gets or sets operator for the device      
        /// </summary>     
        string Operator { get; set; }

        /// <summary>        
        /// Gets or sets user comments      
        /// </summary>     
        string Comments { get; set; }

        /// <summary>       
        /// Gets or sets list of preferences     
        /// </summary>      
        List<PreferenceIdentifiers> PreferenceIdentifiers { get; set; }

        /// <summary>        
        /// Gets or sets distance unit     
        /// </summary>      
        Unit DistanceUnit { get; set; }

        /// <summary>       
        /// Gets the preference setup path     
        /// </summary>      
        /// <returns>Full default preference setup path</returns>
        string GetPreferenceSetupPath();

        /// <summary>     
        /// Saves the preference setup     
        /// </summary>       
        /// <returns>True for success. False for failure.</returns> 
        bool SavePreferenceSetup();

        /// <summary>
        /// This method is used to set the data
        /// </summary>
        void SetData();

        /// <summary>       
        /// Saves the setup for preferences      
        /// </summary>       
        /// <returns>True for success. False for failure.</returns>  
        bool SavePreferenceIdentifier();

        /// <summary>
        /// Gets or Sets Extended Features
        /// </summary>
        bool EnableExportSOR { get; set; }
        
        /// <summary>
        /// Gets or Sets OTDR Graph feature
        /// </summary>
        bool EnableOtdrGraphic { get; set; }
    }
}
