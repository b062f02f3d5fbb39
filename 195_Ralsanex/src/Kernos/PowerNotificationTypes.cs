using System;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Kinds of power broadcast a <see cref="PowerNotification"/> passes on.
    /// </summary>
    [Flags]
    public enum PowerNotificationTypes
    {
        /// <summary> The system is going to sleep. </summary>
        Power = 1,
        /// <summary> The system woke up. </summary>
        Resume = 2,
        /// <summary> Every kind. </summary>
        All = Power | Resume
    }
}
