/*
 * Returns string resources for external public keys, internal keys and their associations with
 * licensing system versions, read straight from the generated resource class. Only the key name
 * prefix is checked before it is returned.
 */
namespace Ralsanex.Kernos.Licensing.Cryptography.Resources
{
    internal static class LicenseResources
    {
        public static string GetExternalPublicKeysResource()
        {
            return Resources.Properties.Resources.ExternalPublicKeys;
        }

        public static string GetInternalKeysResource()
        {
            return Resources.Properties.Resources.InternalKeys;
        }

        public static string GetLicensingSystemVersionExternalPublicKeysAssociationResource()
        {
            return Resources.Properties.Resources.LicensingSystemVersionExternalPublicKeysAssociation;
        }

        public static string GetLicensingSystemVersionInternalKeyAssociationResource()
        {
            return Resources.Properties.Resources.LicensingSystemVersionInternalKeyAssociation;
        }

        /// <summary>
        /// The checks run on every call and nothing is cached. Underscore is tested first, so a
        /// prefix containing both an underscore and a space fails with the underscore message.
        /// </summary>
        public static string GetKeyStandardNamePrefix()
        {
            var resource = Resources.Properties.Resources.KeyStandardNamePrefix;
            if (resource.IndexOf("_") >= 0)
                throw new System.ApplicationException("Prefix key name should not content '_'.");
            if (resource.IndexOf(" ") >= 0)
                throw new System.ApplicationException("Prefix key name should not content ' '.");

            return resource;
        }
    }
}
