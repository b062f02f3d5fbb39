namespace Ralsanex.Kernos
{
    using System;
    using Ralsanex.Kernos.Properties;
    
    /// <summary>
    /// Provides access to predefined exception messages stored in the resources.
    /// </summary>
    internal static class ExceptionMessage
    {
        #region Public Functions

        /// <summary>
        /// Returns null when no resource with this name exists.
        /// </summary>
        public static String GetString(String name)
        {

            return Resources.ResourceManager.GetString(name);
        }
        #endregion
    }
}
