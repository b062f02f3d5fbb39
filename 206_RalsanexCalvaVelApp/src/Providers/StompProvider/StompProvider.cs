using System.Text;

namespace Ralsanex.CalvaVel.App.Providers.StompProvider;

/// <summary>
/// Represents a STOMP protocol frame
/// </summary>
public class StompFrame
{
	public string Command { get; }
	public string Body { get; }
	public Dictionary<string, string> Headers { get; }
	
	public StompFrame(string command, Dictionary<string, string> headers, string body)
	{
		Command = command;
		// Null headers or body become empty values, so serialization never meets null.
		Headers = headers ?? new Dictionary<string, string>();
		Body = body ?? string.Empty;
	}
}

/// <summary>
/// Provides STOMP protocol frame creation and serialization
/// </summary>
public class StompProvider : IStompProvider
{
	/// <summary>
	/// Creates a STOMP CONNECT frame
	/// </summary>
	public StompFrame GetConnectFrame()
	{
		return new StompFrame("CONNECT", new Dictionary<string, string> { { "accept-version", "1.0,1.1,1.2" } }, string.Empty);
	}

	/// <summary>
	/// Creates a STOMP DISCONNECT frame
	/// </summary>
	public StompFrame GetDisconnectFrame()
	{
		return new StompFrame("DISCONNECT", new Dictionary<string, string>(), string.Empty);
	}

	/// <summary>
	/// Creates a STOMP SUBSCRIBE frame
	/// </summary>
	public StompFrame GetSubscribeFrame(string subId, string queueName)
	{
		return new StompFrame("SUBSCRIBE", new Dictionary<string, string> { { "id", subId }, { "destination", queueName } }, string.Empty);
	}

	/// <summary>
	/// Creates a STOMP UNSUBSCRIBE frame
	/// </summary>
	public StompFrame GetUnsubscribeFrame(string subId)
	{
		return new StompFrame("UNSUBSCRIBE", new Dictionary<string, string> { { "id", subId } }, string.Empty);
	}

	/// <summary>
	/// Serializes a STOMP frame to string
	/// </summary>
	public string SerializeFrame(StompFrame frame)
	{
		StringBuilder sb = new StringBuilder();
		
		// Command line
		sb.Append(frame.Command);
		sb.Append('\n');
		
		// Headers
		foreach (KeyValuePair<string, string> kvp in frame.Headers)
		{
			sb.Append($"{kvp.Key}:{kvp.Value}\n");
		}
		
		// Empty line separating headers from body
		sb.Append('\n');
		
		// Body
		if (!string.IsNullOrEmpty(frame.Body))
		{
			// The body is written as is; a NUL inside it would end the frame early for the
			// receiver.
			sb.Append(frame.Body);
		}
		
		// NULL terminator
		sb.Append('\0');
		
		return sb.ToString();
	}

	/// <summary>
	/// Deserializes a STOMP frame from string
	/// </summary>
	public StompFrame DeserializeFrame(string frameData)
	{
		if (string.IsNullOrEmpty(frameData))
		{
			// Empty or null input yields null, not a frame, so callers must check for null.
			return null;
		}
		
		System.IO.StringReader reader = new System.IO.StringReader(frameData);
		
		// Read command
		string command = reader.ReadLine();
		
		// Read headers
		Dictionary<string, string> headers = new Dictionary<string, string>();
		string line;
		
		// Header reading stops at the first empty line, which marks the start of the body; a null
		// from ReadLine also ends the loop.
		while (!string.IsNullOrEmpty(line = reader.ReadLine()))
		{
			string[] headerParts = line.Split(':', 2);
			// A line without ':' is dropped; the name ends at the first ':' and the value keeps
			// any further ':'.
			if (headerParts.Length == 2)
			{
				// A repeated header name keeps the last value seen.
				headers[headerParts[0].Trim()] = headerParts[1].Trim();
			}
		}
		
		// Read body
		string body = reader.ReadToEnd();
		
		// Remove trailing NULL character if present
		body = body.TrimEnd('\0', '\n', '\r');
		
		return new StompFrame(command, headers, body);
	}
}
