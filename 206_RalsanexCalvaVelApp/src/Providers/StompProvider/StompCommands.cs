/*
 * Holds the STOMP command names as string constants, written in upper case as the STOMP protocol
 * spells its command words.
 */
namespace Ralsanex.CalvaVel.App.Providers.StompProvider;

/// <summary>
/// STOMP commands supported by FMS API
/// </summary>
public static class StompCommands
{
    public const string Connect = "CONNECT";
    /// <summary>
    /// Sent by the server in reply to a CONNECT frame.
    /// </summary>
    public const string Connected = "CONNECTED";
    public const string Subscribe = "SUBSCRIBE";
    public const string Unsubscribe = "UNSUBSCRIBE";
    public const string Disconnect = "DISCONNECT";
    public const string Message = "MESSAGE";
    public const string Error = "ERROR";
}
