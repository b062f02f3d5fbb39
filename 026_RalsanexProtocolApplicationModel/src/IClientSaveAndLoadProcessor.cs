using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
	/// <summary>
	/// Services used to save and load from and to client objects.
	/// This API must never be used directly, see the IDbSaveAndLoadProcessor.
	/// </summary>
	public interface IClientSaveAndLoadProcessor : IDbObjectProcessor
	{
		/// <summary>
		/// Save.
		/// </summary>
		void Save(AttributeWriter writer);

		/// <summary>
		/// Load.
		/// </summary>
		void Load(AttributeReader reader);
	}
}
