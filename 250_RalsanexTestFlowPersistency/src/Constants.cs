/*
 * Shared constants for the text format of dates stored in SQLite, the local job database names,
 * and the iOLM test identifiers.
 */
namespace Ralsanex.TestFlow.Persistency
{
    class Constants
    {
        #region Const values

        /// <summary>
        /// Seven fractional-second digits; T and Z are literal characters, so formatting does not
        /// convert to UTC.
        /// </summary>
        public const string SqLiteDateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fffffff'Z'"; // ISO Format

        public const string LocalFolder = @"Local";
        public const string JobDatabaseName = @"Job.db";

        #endregion

        #region TestIdentifierSpecialColumns
        public const string IOLM_TEST = "iOLM";
        public const string IOLM_TEST_SUB_TYPE_BIDIR = @"Bidir";
        #endregion
    }
}
