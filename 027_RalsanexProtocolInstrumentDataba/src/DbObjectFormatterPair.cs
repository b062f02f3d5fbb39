/*
 * Bundles the binary and text formatters for one object type and rejects null for either at
 * construction. Both properties are read-only from outside.
 */
using Ralsanex.Kernos.Framework.Core;
using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Represent a pair of formatters: The binary version and the text version
    /// </summary>
    public class DbObjectFormatterPair
    {
        public IDbObjectBinaryFormatter BinaryFormatter { get; private set; }
        public IDbObjectTextFormatter TextFormatter { get; private set; }

        public DbObjectFormatterPair(IDbObjectBinaryFormatter binaryFormatter, IDbObjectTextFormatter textFormatter)
        {
            // Guard.ThrowIfTrue is given an ArgumentNullException naming the missing formatter.
            Guard.ThrowIfTrue(binaryFormatter == null, new ArgumentNullException("binaryFormatter"));
            Guard.ThrowIfTrue(textFormatter == null, new ArgumentNullException("textFormatter"));

            BinaryFormatter = binaryFormatter;
            TextFormatter = textFormatter;
        }
    }
}
