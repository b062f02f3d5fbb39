namespace PlatformOptionsInformation
{
    using System;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.IO.RalleLix;
    using Ralsanex.Kernos.Platform;
    using System.ComponentModel;

    using PlatformOptionsInformation.Properties;

    using A = System.ArgumentNullException;
    using S = global::System.Runtime.Serialization;

    /// <summary>
    /// Platform-wide option: it holds no module address, so its activation is looked up by option
    /// index alone.
    /// </summary>
    public class ProbeOption : Option
    {

        /// <summary>
        /// Cached activation state; it stays false until UpdateStatus is first called.
        /// </summary>
        private bool status;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeOption"/> class.
        /// </summary>
        /// 
        public ProbeOption()
        {
        }

        /// <summary>
        /// Specifies context information about an option.
        /// </summary>
        /// <returns> 
        /// Returns a description of the option.  
        /// </returns>
        /// 
        public override String Description
        {
            get
            {
                return Properties.Resource.ProbeDescription;
            }
        }


        /// <summary>
        /// Specifies the terminology for the option.
        /// </summary>
        /// <returns> 
        /// Returns a name for the option. 
        /// </returns>
        public override String Name
        {
            get
            {
                return "FPS";
            }
        }

        /// <summary>
        /// Specifies the ID for the option.
        /// </summary>
        /// <returns> 
        /// Returns the string value of the option.  
        /// </returns>
        /// 
        public override String ID
        {
            get
            {
                return "FPS";
            }
        }

        /// <summary>
        /// Specifies the option index for the option.
        /// </summary>
        /// <returns> 
        /// Returns  an option index of the option.
        /// </returns>
        /// 
        public override Int32 OptionIndex
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Provides a means to get if a platform option is activated.
        /// </summary>
        /// <returns>
        /// Returns true if the option is activated otherwise false.
        /// </returns> 
        /// 
        public override Boolean Status
        {
            // Returns the cached value only. Call UpdateStatus to query the platform again.
            get
            {
                return this.status;
            }
        }

        public override void UpdateStatus()
        {
            bool nStatus;
            // OptionIndex (0) is the only input that identifies the option here, so changing it
            // changes which option is reported.
            SafeNativeMethods.pft_IsPlatformOptionActivated(this.OptionIndex, out nStatus);
            this.status = nStatus;
        }

    }    
}
