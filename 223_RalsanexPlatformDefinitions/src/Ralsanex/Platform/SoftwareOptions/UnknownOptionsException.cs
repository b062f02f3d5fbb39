/*
 * A serializable exception that can carry the names of options that were not recognized. The list
 * is stored as given and exposed read-only through UnknownOptionNames. When a list is supplied
 * without a message, DefaultMessage is used. GetObjectData writes the list under the key
 * "UnknownOptionNames" and the protected constructor reads it back, so both must use that same
 * key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace Ralsanex.Platform.SoftwareOptions
{
    [Serializable]
    public class UnknownOptionsException : Exception
    {
        /// <summary>
        /// This field stays null for the three constructors that take no list. The caller's list
        /// reference is kept, not copied, so later changes to that list show through the property.
        /// </summary>
        private readonly IList<string> unknownOptionNames;
        public const string DefaultMessage = "One or more options are not supported on this unit.";

        //  Constructors for UnknownOptionsException
        public UnknownOptionsException()
        {
        }

        public UnknownOptionsException(string message)
            : base(message)
        {
        }

        public UnknownOptionsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public UnknownOptionsException(IList<string> unknownOptionNames)
            : base(DefaultMessage)
        {
            this.unknownOptionNames = unknownOptionNames;
        }

        public UnknownOptionsException(IList<string> unknownOptionNames, string message)
            : base(message)
        {
            this.unknownOptionNames = unknownOptionNames;
        }

        public UnknownOptionsException(IList<string> unknownOptionNames, Exception innerException)
            : base(DefaultMessage, innerException)
        {
            this.unknownOptionNames = unknownOptionNames;
        }

        public UnknownOptionsException(IList<string> unknownOptionNames, string message, Exception innerException)
            : base(message, innerException)
        {
            this.unknownOptionNames = unknownOptionNames;
        }


        protected UnknownOptionsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetValue throws if the entry is missing. A null list written by GetObjectData comes
            // back as null, and the cast passes it through unchanged.
            unknownOptionNames = (IList<string>) info.GetValue("UnknownOptionNames", typeof (IList<string>));
        }

        public IList<string> UnknownOptionNames
        {
            get { return unknownOptionNames; }
        }

        //  Override GetObjectData for serialization
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null info throws ArgumentNullException instead of being skipped. The list entry is
            // added before the base entries, which is harmless because entries are looked up by
            // name.
            if (info != null)
            {
                info.AddValue("UnknownOptionNames", unknownOptionNames);
                base.GetObjectData(info, context);
            }
            else
                throw new ArgumentNullException("info");
        }
    }
}
