/*
 * Describes one test point of a bidirectional job: a name, a string id, an optional result and a
 * map of identifier names to values. The named constructor creates a fresh point with a new GUID
 * id and no result. The copy constructor and Clone copy the id, so a copy keeps the source's
 * identity, but build a new result and a new dictionary so that the two points do not share them.
 * GetFilePath places the point's file in a given folder.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Ralsanex.Otdr.Globalization.Properties;

    [Serializable]
    [CLSCompliant(true)]
    public class BidirJobTestPoint
    {
        /// <summary>
        /// Leaves every property at null, including the identifier dictionary.
        /// </summary>
        public BidirJobTestPoint()
        {
        }

        public BidirJobTestPoint(string testName)
        {
            this.Id = Guid.NewGuid().ToString();
            this.TestName = testName;
            this.Result = null;
            this.IdentifiersValues = new Dictionary<string, string>();
        }

        public BidirJobTestPoint(BidirJobTestPoint tpToClone)
        {
            this.Clone(tpToClone, true);
        }

        public void Clone(BidirJobTestPoint tpToClone, bool cloneStatus)
        {
            this.Id = tpToClone.Id;
            this.TestName = tpToClone.TestName;
            // Result is replaced by a fresh object even when the source has none, so a cloned
            // point always ends with a non-null result; cloneStatus only decides whether the three
            // measure states are copied as well.
            this.Result = new BidirJobResult();
            if (tpToClone.Result != null)
            {
                this.Result.Clone(tpToClone.Result, cloneStatus);
            }
            this.IdentifiersValues = new Dictionary<string, string>(tpToClone.IdentifiersValues);
        }

        /// <summary>
        /// Gets or sets the optical fiber test point name.
        /// </summary>
        public string TestName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the test point guid.
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public BidirJobResult Result
        {
            get;
            set;
        }

        public Dictionary<string, string> IdentifiersValues
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a separate dictionary with the same pairs, so changing the copy leaves this
        /// point's identifiers untouched.
        /// </summary>
        public Dictionary<string, string> CopyIdentifiersValues()
        {
            return this.IdentifiersValues.ToDictionary(identifier => identifier.Key,
                                    identifier => identifier.Value);
        }

        public string GetFilePath(string jobSavePath)
        {
            // The file name is the test name followed by the bidirectional extension resource,
            // joined to the given folder.
            return Path.Combine(jobSavePath, this.TestName + Resources.INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT);
        }
    }
}
