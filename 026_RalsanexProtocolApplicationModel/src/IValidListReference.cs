using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface IValidListReference<DataType>
	{

		// Properties
		// ==========

		IEnumerable<KeyValuePair<DataType, string>> ReferenceList { get; }

		// Methods
		// =======

        string GetString(DataType data);

	}

}
