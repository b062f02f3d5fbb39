/*
 * An internal contract with one Unauthorized event that uses the plain EventHandler signature.
 */
using System;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    interface ICloudAccessibility
    {
        event EventHandler Unauthorized;
    }
}
