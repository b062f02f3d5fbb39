namespace Ralsanex.CalvaVel.App.Providers.StompProvider;
/// <summary>
/// Builds and parses the STOMP text frames that are exchanged over the live websocket channel.
/// Frames are only created and serialized here, and sending is left to the websocket wrapper.
/// </summary>
public interface IStompProvider
{
    /// <summary>
    /// Generate CONNECT frame to aknowledge the beginning of the connection.
    /// </summary>
    /// <returns></returns>
    StompFrame GetConnectFrame();

    /// <summary>
    /// Generate DISCONNECT frame to aknowledge the ending of the connection.
    /// </summary>
    /// <returns></returns>
    StompFrame GetDisconnectFrame();

    /// <summary>
    /// Generate SUBSCRIBE frame with that will associate the subId with a
    /// queue on the recieving end. All messages received on the queue from
    /// then on will be redirected to this subscriber.
    /// </summary>
    /// <param name="subId"></param>
    /// <param name="queueName"></param>
    /// <returns></returns>
    StompFrame GetSubscribeFrame(string subId, string queueName);

    /// <summary>
    /// Generate UNSUBSCRIBE frame to aknowledge the end of the subId's
    /// subscription to the associated queue.
    /// </summary>
    /// <param name="subId"></param>
    /// <returns></returns>
    StompFrame GetUnsubscribeFrame(string subId);

    /// <summary>
    /// Produces a serialized STOMP frame from what is passed. This may be used
    /// to generate the payload used to send messages to the instance's
    /// websocket.
    /// </summary>
    /// <param name="frame"></param>
    /// <returns></returns>
    string SerializeFrame(StompFrame frame);

    /// <summary>
    /// Attempts to deserialize a given string to a <see cref="StompFrame"/>.
    /// Returns null on failure.
    /// </summary>
    /// <param name="frameData"></param>
    /// <returns></returns>
    StompFrame? DeserializeFrame(string frameData);
}
