using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface ISaveableModel : IDisposable
	{

		// Methods
		// =======

        void Save(IDbObject dbObject);

	}

}
