/*
 * Sends a serialized command over COM, inside a scoped trace under the Commands category. The
 * destination's TestRelativeName becomes the command name and is passed with the raw bytes and the
 * serialization configuration given at construction.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	internal sealed class DbCommander : IDbCommander
	{
		private IComDbCommander m_comDbCommander;
		private ComSerializationConfiguration m_serializationConfiguration;

		internal DbCommander(IComDbCommander comDbCommander, ComSerializationConfiguration serializationConfiguration)
		{
			Guard.ThrowIfParamNull(comDbCommander, "comDbCommander");
			Guard.ThrowIfParamNull(serializationConfiguration, "serializationConfiguration");

			m_comDbCommander = comDbCommander;
			m_serializationConfiguration = serializationConfiguration;
		}

		#region IDbCommander Members

		public void SendCommand(ISerializedCommand serializedCommand)
		{
			try
			{
				string commandName = serializedCommand.DestinationID.TestRelativeName;
				using (SwServices.Trace.TraceEntry.ScopedTrace("Invoking IComDbCommander from DOTNET", "", SwServices.Trace.TraceCategory.Commands))
				{
					m_comDbCommander.SendCommand(commandName, serializedCommand.Data, m_serializationConfiguration);
				}
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				throw ComExceptionConverter.Convert(e);
			}
		}
	
		#endregion
	}
}
