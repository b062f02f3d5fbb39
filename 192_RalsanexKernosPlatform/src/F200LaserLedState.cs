/*
 * Enumeration of the two laser LED states, on and off.
 */
using System.Security.Principal;
using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Kernos.Platform
{
    public enum F200LaserLedState { LaserLedStateOn, LaserLedStateOff };
}
