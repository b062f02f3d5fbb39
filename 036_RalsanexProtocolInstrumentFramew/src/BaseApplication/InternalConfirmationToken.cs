/*
 * An empty database object that only marks a type implementing IInternalConfirmationToken.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
	[Serializable]
	public class InternalConfirmationToken : DbObject, IInternalConfirmationToken
	{
		public InternalConfirmationToken()
		{
		}
	}
}
