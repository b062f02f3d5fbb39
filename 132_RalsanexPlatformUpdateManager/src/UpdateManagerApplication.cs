namespace Ralsanex.Platform.UpdateManager
{
    #region Using Directives

    #region Standard .NET

    using System.Collections.Generic;

    #endregion

    #region Third-Party

    #endregion

    #region Ralsanex

    using Ralsanex.Kernos.UI.Framework;

    #endregion

    #endregion

    /// <summary>
    /// Update Manager Application implementation
    /// </summary>
    public class UpdateManagerApplication : ApplicationExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref=" UpdateManagerApplication" /> class.
        /// </summary>
        public UpdateManagerApplication()
        {
        }

        /// <summary>
        /// Gets the identifier of the extension
        /// </summary>
        public override ApplicationExtensionID ID
        {
            // A new ID is built on every read, always from the same fixed string, so every read
            // gives the same identifier text.
            get
            {
                return new ApplicationExtensionID("UpdateManagerApplication");
            }
        }

        /// <summary>
        /// Gets applications as a list that is imported
        /// </summary>
        public override IList<ApplicationExtensionID> Dependencies
        {
            get
            {
                // There are no dependencies. A new empty list is returned on each read, so a
                // caller that adds to it changes nothing here.
                return new List<ApplicationExtensionID>();
            }
        }
    }
}
