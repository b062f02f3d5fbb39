using System;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    /// <summary>
    /// Stands for an exception the peer sent with a type code this side does not know; only its
    /// message text is kept.
    /// </summary>
    [Serializable]
    public class GenericException : Exception
    {
        public GenericException(string message)
            : base(message)
        {
        }
    }
}
