using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Olm.Models
{
    public static class CustomIDClassExtension
    {
        /// <summary>
        /// Determines whether the specified custom identifier collection is equal.
        /// </summary>
        /// <param name="originalCustomIdCollection">The original custom identifier collection.</param>
        /// <param name="customIdCollection">The custom identifier collection.</param>
        /// <returns>
        ///   <c>true</c> if the specified original custom identifier collection is euqal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEquals(this CustomIDCollection originalCustomIdCollection, CustomIDCollection customIdCollection)
        {
            if (originalCustomIdCollection == null || customIdCollection == null) {
                return false;
            }
            if (originalCustomIdCollection.Count == 0 || customIdCollection.Count == 0) {
                return false;
            }
            if (originalCustomIdCollection.Count != customIdCollection.Count) {
                return false;
            }
            for (int i = 0; i < originalCustomIdCollection.Count; i++) {
                if (!AreEquals(originalCustomIdCollection[i], customIdCollection[i])) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Determines whether the specified custom identifier is equal.
        /// </summary>
        /// <param name="originalCustomId">The original custom identifier.</param>
        /// <param name="customId">The custom identifier.</param>
        /// <returns>
        ///   <c>true</c> if the specified original custom identifier is equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEquals(this CustomID originalCustomId, CustomID customId)
        {
            if (originalCustomId == null || customId == null) {
                return false;
            }
            if (string.CompareOrdinal(originalCustomId.Value, customId.Value) != 0) {
                return false;
            }
            if (originalCustomId.Level != customId.Level) {
                return false;
            }
            if (string.CompareOrdinal(originalCustomId.Name, customId.Name) != 0) {
                return false;
            }

            return true;
        }
    }
}
