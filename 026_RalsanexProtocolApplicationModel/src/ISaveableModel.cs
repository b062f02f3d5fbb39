using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface ISaveableModel
	{

		// Methods
		// =======

        void Save(IDbObject dbObject);

	}

}
