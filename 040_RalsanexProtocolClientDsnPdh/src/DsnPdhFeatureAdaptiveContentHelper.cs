/*
 * Copies a changed mapping, and the setup's position container with it, from a setup data model
 * into adaptive content, returning whether anything was copied.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public static class DsnPdhFeatureAdaptiveContentHelper
	{
		public static bool OnDsnPdhSetupChanged(IDbObject datamodel, IDsnPdhAdaptiveContent dsnPdhAC)
		{
			var dsnPdhSetup = datamodel as IDbDsnPdhSetup;
			// The datamodel must be an IDbDsnPdhSetup, or the cast yields null and this access
			// throws.
			if (dsnPdhAC.Mapping != ((IDbData<DsnPdhMapping>)dsnPdhSetup.Mapping).Value)
			{
				dsnPdhAC.Mapping = ((IDbData<DsnPdhMapping>)dsnPdhSetup.Mapping).Value;
				dsnPdhAC.DsnPdhPositionContainer = dsnPdhSetup.Position.Value;
				return true;
			}
			return false;
		}
	}
}
