namespace Ralsanex.ElvoNix.Pca.Interface {

    /// <summary>
    /// Class for helping to determine if the ElvoNix framework is available.
    /// </summary>
    internal static class ElvoNixEnvironmentHelper {

        /// <summary>
        /// Gets a value indicating whether this instance is installed.
        /// </summary>
        /// <value><c>true</c> if ElvoNix is install; otherwise, <c>false</c>.</value>
        internal static bool GetElvoNixEnvironment() {
            if (RegistryHelper.GetIsRegistered()) {
                return true;
            }
            else {
                return false;
            }
        }
    }
}
