/*
 * Lists the command-building operations that DbPtrInjectionCtrl needs, so the controller depends
 * on this interface rather than on DbPtrInjectionBinaryFormatter directly.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh 
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;

    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly. Each method returns
    /// one ISerializedCommand for one setting or action.
    /// </summary>
    interface IDbPtrInjectionCommand 
    {
        /// <summary>
        /// Methods with a parameter put that value into the command, and the parameter type matches
        /// the controller property of the same name.
        /// </summary>
        ISerializedCommand CreatePointerSequenceCommand(PointerSequenceId pointerSequence);

        ISerializedCommand CreatePointerSequenceActionCommand(PointerAction pointerSequenceAction);

        ISerializedCommand CreatePtrSequenceGenerationStatusCommand(bool ptrSequenceGenerationStatus);

        ISerializedCommand CreateInitCoolDownGenerationStatusCommand(bool initCoolDownGenerationStatus);

        ISerializedCommand CreatePeriodicGenerationStatusCommand(bool periodicGenerationStatus);

        ISerializedCommand CreateT1Command(uint t1);

        ISerializedCommand CreateT2Command(uint t2);

        ISerializedCommand CreateT3Command(uint t3);

        ISerializedCommand CreateT4Command(uint t4);

        ISerializedCommand CreateT5Command(uint t5);

        ISerializedCommand CreateT6PeriodCommand(uint t6Period);

        ISerializedCommand CreateAmountOfPtrIncrementCommand(ushort amountOfPtrIncrement);

        ISerializedCommand CreateAmountOfPtrDecrementCommand(ushort amountOfPtrDecrement);

        ISerializedCommand CreateNewPtrValueCommand(ushort newPtrValue);

        ISerializedCommand CreateNewDataFlagStatusCommand(bool newDataFlagStatus);

        /// <summary>
        /// The last three methods take no argument and build commands that carry no value.
        /// </summary>
        ISerializedCommand CreateSendPointerIncrementCommand();

        ISerializedCommand CreateSendPointerDecrementCommand();

        ISerializedCommand CreateSendNewPointerValueCommand();

    }
}
