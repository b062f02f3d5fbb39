/*
 * Holds two string constants naming the local-to-remote and remote-to-local directions.
 */
using System;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    public sealed class ESAMDirection
    {

        public const String LOCAL_TO_REMOTE = "Local to remote";
        public const String REMOTE_TO_LOCAL = "Remote to local";
    }
}
