using System;
using Ralsanex.Otdr.SignalProcessing.Properties;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Thrown when a single mode trace is compared with a multimode one.
    /// </summary>
    [Serializable]
    public class MonomodeWithMultimodeNotAllowedException : Exception
    {
        public MonomodeWithMultimodeNotAllowedException()
            : base(Resources.MonomodeWithMultimodeNotAllowedExceptionMessage)
        {
        }
    }
}
