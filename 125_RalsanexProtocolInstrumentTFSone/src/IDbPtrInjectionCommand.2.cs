using System;


using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using DbClientServices = Ralsanex.Protocol.Instrument.Database; 
using TestSetupClientServices = Ralsanex.Protocol.Instrument.Def.Interop.ClientServices.TestSetup; 
 
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using DbExtendedTypes = Ralsanex.Protocol.Instrument.DatabaseTypes.ExtendedTypes; 
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
 

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Database commands for injection objects on pointers.
    /// </summary>
    public interface IDbPtrInjectionCommand
    {
     /// <summary>
     /// Sets the pointer sequence object.
     /// </summary>
     /// <param name="pointerSequence"> The pointer sequence object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Pointer Sequence Command.
     /// </returns>   
     ISerializedCommand CreatePointerSequenceCommand(       PointerSequenceId pointerSequence );
     /// <summary>
     /// Sets the Pointer Sequence Action object.
     /// </summary>
     /// <param name="pointerSequenceAction"> The Pointer Sequence Action object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Pointer Sequence Action Command.
     /// </returns>   
     ISerializedCommand CreatePointerSequenceActionCommand(       PointerAction pointerSequenceAction );
     /// <summary>
     /// Sets the if pointer injection sequence is active object.
     /// </summary>
     /// <param name="ptrSequenceGenerationStatus"> The if pointer injection sequence is active object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Ptr Sequence Generation Status Command.
     /// </returns>   
     ISerializedCommand CreatePtrSequenceGenerationStatusCommand(       bool ptrSequenceGenerationStatus );
     /// <summary>
     /// Sets the Init Cool Down Generation Status object.
     /// </summary>
     /// <param name="initCoolDownGenerationStatus"> The Init Cool Down Generation Status object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Init Cool Down Generation Status Command.
     /// </returns>   
     ISerializedCommand CreateInitCoolDownGenerationStatusCommand(       bool initCoolDownGenerationStatus );
     /// <summary>
     /// Sets the if Periodic Generation is ON  object.
     /// </summary>
     /// <param name="periodicGenerationStatus"> The if Periodic Generation is ON  object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Periodic Generation Status Command.
     /// </returns>   
     ISerializedCommand CreatePeriodicGenerationStatusCommand(       bool periodicGenerationStatus );
     /// <summary>
     /// Sets the T1 object.
     /// </summary>
     /// <param name="t1"> The T1 object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for T1 Command.
     /// </returns>   
     ISerializedCommand CreateT1Command(       UInt32 t1 );
     /// <summary>
     /// Sets the T2 object.
     /// </summary>
     /// <param name="t2"> The T2 object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for T2 Command.
     /// </returns>   
     ISerializedCommand CreateT2Command(       UInt32 t2 );
     /// <summary>
     /// Sets the T3 object.
     /// </summary>
     /// <param name="t3"> The T3 object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for T3 Command.
     /// </returns>   
     ISerializedCommand CreateT3Command(       UInt32 t3 );
     /// <summary>
     /// Sets the T4 object.
     /// </summary>
     /// <param name="t4"> The T4 object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for T4 Command.
     /// </returns>   
     ISerializedCommand CreateT4Command(       UInt32 t4 );
     /// <summary>
     /// Sets the T5 object.
     /// </summary>
     /// <param name="t5"> The T5 object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for T5 Command.
     /// </returns>   
     ISerializedCommand CreateT5Command(       UInt32 t5 );
     /// <summary>
     /// Sets the T6 period object.
     /// </summary>
     /// <param name="t6Period"> The T6 period object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for T6 Period Command.
     /// </returns>   
     ISerializedCommand CreateT6PeriodCommand(       UInt32 t6Period );
     /// <summary>
     /// Sets the Amount of pointers to increment object.
     /// </summary>
     /// <param name="amountOfPtrIncrement"> The Amount of pointers to increment object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Amount Of Ptr Increment Command.
     /// </returns>   
     ISerializedCommand CreateAmountOfPtrIncrementCommand(       UInt16 amountOfPtrIncrement );
     /// <summary>
     /// Sets the Amount of pointers to decrement object.
     /// </summary>
     /// <param name="amountOfPtrDecrement"> The Amount of pointers to decrement object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Amount Of Ptr Decrement Command.
     /// </returns>   
     ISerializedCommand CreateAmountOfPtrDecrementCommand(       UInt16 amountOfPtrDecrement );
     /// <summary>
     /// Sets the New ptr value object.
     /// </summary>
     /// <param name="newPtrValue"> The New ptr value object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for New Ptr Value Command.
     /// </returns>   
     ISerializedCommand CreateNewPtrValueCommand(       UInt16 newPtrValue );
     /// <summary>
     /// Sets the New Data Flag status object.
     /// </summary>
     /// <param name="newDataFlagStatus"> The New Data Flag status object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for New Data Flag Status Command.
     /// </returns>   
     ISerializedCommand CreateNewDataFlagStatusCommand(       bool newDataFlagStatus );
     /// <summary>
     /// Sends an pointer increment.
     /// </summary>
     /// <returns>
     /// The serialized command for Send Pointer Increment Command.
     /// </returns>   
     ISerializedCommand CreateSendPointerIncrementCommand();
     /// <summary>
     /// Sends an pointer decrement.
     /// </summary>
     /// <returns>
     /// The serialized command for Send Pointer Decrement Command.
     /// </returns>   
     ISerializedCommand CreateSendPointerDecrementCommand();
     /// <summary>
     /// Sends an new pointer value.
     /// </summary>
     /// <returns>
     /// The serialized command for Send New Pointer Value Command.
     /// </returns>   
     ISerializedCommand CreateSendNewPointerValueCommand();
    }
}
