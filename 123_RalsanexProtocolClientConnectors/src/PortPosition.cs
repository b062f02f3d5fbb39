namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Main and Auxiliary apply to PDH test sets, Port1 and Port2 apply to PDH NIM test sets, and
    /// Unknown is the default value.
    /// </summary>
    public enum PortPosition
    {
        /// <summary>
        /// UNKNOWN:  Port position not known for PDH TestSet
        /// </summary>
        Unknown,

        /// <summary>
        /// MAIN:  Main port of a PDH TestSet
        /// </summary>
        Main,   


        /// <summary>
        /// AUXILIARY:  Auxiliary port of a PDH TestSet
        /// </summary>
        Auxiliary, 

        /// <summary>
        /// PORT1:  First port of a PDH NIM TestSet
        /// </summary>
        Port1,

        /// <summary>
        /// PORT2:  Second port of a PDH NIM TestSet
        /// </summary>
        Port2
    }
}
