/*
 * Organization identified by an id and a display name, both starting as empty strings rather than
 * null.
 */
using System;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    public sealed class Organization
    {
        internal Organization()
        {
            DisplayName = String.Empty;
            OrganizationId = String.Empty;
        }

        internal string DisplayName { get; set; }

        internal string OrganizationId { get; set; }
    }
}
