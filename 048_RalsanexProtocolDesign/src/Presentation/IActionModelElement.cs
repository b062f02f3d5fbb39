namespace Ralsanex.Protocol.Design.Presentation
{        
    /// <summary>
    /// models a Presentation control with an behaviour
    /// </summary>
    public interface IActionModelElement : IModelElement
    {
        /// <summary>
        /// trigger the action on the remote side
        /// </summary>
        void SendAction();

        /// <summary>
        /// trigger an action with parameter on the remote side
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="valueToSend">the parameter which will be send</param>
        void SendAction<T>(T valueToSend);
    }
}
