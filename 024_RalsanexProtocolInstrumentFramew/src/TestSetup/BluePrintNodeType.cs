namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Kind of a blueprint node.
    /// </summary>
    public enum BluePrintNodeType
    {
        /// <summary>
        /// A Termination node ends a branch of the blueprint.
        /// </summary>
        Termination,
        Body,

        /// <summary>
        /// The same two kinds under the names the features give their nodes: a termination is a
        /// leaf of the blueprint, a body holds the nodes of the features downstream.
        /// </summary>
        Component = Termination,
        Instrument = Termination,
        Configurable = Termination,
        Node = Body,
        Parent = Body,
        Selectable = Body,
        CoreDevice = Body,
        Configured = Body
    }
}
