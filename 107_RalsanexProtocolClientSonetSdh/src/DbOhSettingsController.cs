/*
 * Keeps an editable overhead-settings model: at default its receive and transmit timeslots,
 * direction and viewed byte detail index are all marked unavailable. Each configure or set call
 * then fills one field, marks it editable and raises one change notification. The timeslot setters
 * check against the Min and Max stored by the matching Configure call.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class DbOhSettingsController : DbObjectController<IDbOhSettings, DbOhSettings>, IDbOhSettingsProcessor
    {
        public DbOhSettingsController(        IDbObjectID                        modelID
                                      ,       IDbObjectBinaryFormatter<DbOhSettings> binaryFormatter
                                      ,       IDbObjectPersistencyDescription     persistencyDescription 
                                      ,       IClientDbManager                    clientDbManager 
                                     ) :
            base(modelID, binaryFormatter, persistencyDescription, clientDbManager)
        {
        }


        /// <summary>
        /// Only the object as a whole starts editable. Each field stays unavailable until its
        /// configure or set method runs.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.RxTimeslot.State = DataState.Unavailable;
            Model.TxTimeslot.State = DataState.Unavailable;
            Model.SdhDirection.State = DataState.Unavailable;
            Model.ViewedByteDetailIndex.State = DataState.Unavailable;
            Model.State = ObjectState.Editable;
        }

        public void SetTxTimeslot(int timeslot)
        {
            // The range check is inclusive at both ends. For example, after ConfigureTxTimeslot(1,
            // 3), a value of 3 passes and 4 goes to Guard.Throw.
            if (timeslot < Model.TxTimeslot.Min || timeslot > Model.TxTimeslot.Max)
            {
                Guard.Throw(new Exception("Invalid timeslot number."));
            }

            Model.TxTimeslot.Value = timeslot;
            RaiseObjectChanged();
        }

        /// <summary>
        /// Configuring replaces the range and resets the value to min, so a timeslot chosen earlier
        /// is dropped. Listeners get one notification after all four updates.
        /// </summary>
        public void ConfigureTxTimeslot(int min, int max)
        {
            Model.TxTimeslot.Max = max;
            Model.TxTimeslot.Min = min;
            Model.TxTimeslot.State = DataState.Editable;
            Model.TxTimeslot.Value = min;
            RaiseObjectChanged();
        }

        public void SetRxTimeslot(int timeslot)
        {
            if (timeslot < Model.RxTimeslot.Min || timeslot > Model.RxTimeslot.Max)
            {
                Guard.Throw(new Exception("Invalid timeslot number."));
            }

            Model.RxTimeslot.Value = timeslot;
            RaiseObjectChanged();
        }

        /// <summary>
        /// Mirrors ConfigureTxTimeslot for the receive side, including the reset of the value to
        /// min.
        /// </summary>
        public void ConfigureRxTimeslot(int min, int max)
        {
            Model.RxTimeslot.Min = min;
            Model.RxTimeslot.Max = max;
            Model.RxTimeslot.State = DataState.Editable;
            Model.RxTimeslot.Value = min;
            RaiseObjectChanged();
        }

        /// <summary>
        /// Direction and index take any value without a range check, and the field becomes editable
        /// on first use.
        /// </summary>
        public void SetSdhDirection(Direction direction)
        {
            Model.SdhDirection.Value = direction;
            Model.SdhDirection.State = DataState.Editable;
            RaiseObjectChanged();
        }

        public void SetViewedByteDetailIndex(int index)
        {
            Model.ViewedByteDetailIndex.Value = index;
            Model.ViewedByteDetailIndex.State = DataState.Editable;
            RaiseObjectChanged();
        }
    }
}
