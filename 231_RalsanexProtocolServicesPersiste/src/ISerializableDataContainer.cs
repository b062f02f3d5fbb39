using System;

namespace Ralsanex.Protocol.Services.Persistency
{
	//hand written serialization interface
	//to provide uniform serialization interface
	//user can implement their Serlializable and Deserializable functions
	//The MSE-Serializable interface provide all the functions needed but hard to implement
    public interface ISerializableDataContainer
	{
		
        ///Serialize -- derived classes implement their own specific Serialize.  
        ///The only thing the interface needs is a success/failure indicator
        ///NOTE: returning false is problematic; it raises the issue of what to do with the current sream item.
        ///Basically, this is an optional extension; that is, BE should work properly, even if serialization functions
        ///are supplied as no-ops which just return TRUE.
        bool Serialize(DataModelWriter dataModel);
        
        /// <summary>
        /// The meaning of the returned ushort is left to implementers; the interface gives none.
        /// </summary>
        ushort Deserialize(DataModelReader dataModel);

	}
    
    
}
