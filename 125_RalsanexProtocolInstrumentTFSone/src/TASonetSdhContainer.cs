using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Holds the SONET/SDH test applications of one feature (section, line, high-order, low-order and TU-3 path,
    /// their overhead groups and TCM) and exposes the active ones by name. The applications of the direction
    /// the feature does not use arrive as null.
    /// </summary>
    internal class TASonetSdhContainer : TestAppContainer, ITASonetSdhContainer
    {
        public TASonetSdhContainer(
            TARsTx rsTx,
            TARsRx rsRx,
            TAMsTx msTx,
            TAMsRx msRx,
            TAFgLoTx loTx,
            TALoRx loRx,
            TALopOhGroup lopOhGroup,
            TAFgTu3Tx tu3Tx,
            TATu3Rx tu3Rx,
            TATu3OhGroup tu3OhGroup,
            TATcmLoTx tcmLoTx,
            TATcmLoRx tcmLoRx,
            TAFgHoTx hoTx,
            TAHoRx hoRx,
            TAHoOhGroup hoOhGroup,
            TATcmHoTx tcmHoTx,
            TATcmHoRx tcmHoRx,
            ITestFeature testFeature)
            : base(testFeature.Direction)
        {
            AddApplication(rsTx);
            AddApplication(rsRx);
            AddApplication(msTx);
            AddApplication(msRx);
            AddApplication(loTx);
            AddApplication(loRx);
            AddApplication(lopOhGroup);
            AddApplication(tu3Tx);
            AddApplication(tu3Rx);
            AddApplication(tu3OhGroup);
            AddApplication(tcmLoTx);
            AddApplication(tcmLoRx);
            AddApplication(hoTx);
            AddApplication(hoRx);
            AddApplication(hoOhGroup);
            AddApplication(tcmHoTx);
            AddApplication(tcmHoRx);
        }

        public TARsTx RsTx
        {
            get { return (TARsTx)GetActiveApplication(TARsTx.Name); }
        }

        public TARsRx RsRx
        {
            get { return (TARsRx)GetActiveApplication(TARsRx.Name); }
        }

        public TAMsTx MsTx
        {
            get { return (TAMsTx)GetActiveApplication(TAMsTx.Name); }
        }

        public TAMsRx MsRx
        {
            get { return (TAMsRx)GetActiveApplication(TAMsRx.Name); }
        }

        public TAFgLoTx LoTx
        {
            get { return (TAFgLoTx)GetActiveApplication(TAFgLoTx.Name); }
        }

        public TALoRx LoRx
        {
            get { return (TALoRx)GetActiveApplication(TALoRx.Name); }
        }

        public TALopOhGroup LopOhGroup
        {
            get { return (TALopOhGroup)GetActiveApplication(TALopOhGroup.Name); }
        }

        public TAFgTu3Tx Tu3Tx
        {
            get { return (TAFgTu3Tx)GetActiveApplication(TAFgTu3Tx.Name); }
        }

        public TATu3Rx Tu3Rx
        {
            get { return (TATu3Rx)GetActiveApplication(TATu3Rx.Name); }
        }

        public TATu3OhGroup Tu3OhGroup
        {
            get { return (TATu3OhGroup)GetActiveApplication(TATu3OhGroup.Name); }
        }

        public TATcmLoTx TcmLoTx
        {
            get { return (TATcmLoTx)GetActiveApplication(TATcmLoTx.Name); }
        }

        public TATcmLoRx TcmLoRx
        {
            get { return (TATcmLoRx)GetActiveApplication(TATcmLoRx.Name); }
        }

        public TAFgHoTx HoTx
        {
            get { return (TAFgHoTx)GetActiveApplication(TAFgHoTx.Name); }
        }

        public TAHoRx HoRx
        {
            get { return (TAHoRx)GetActiveApplication(TAHoRx.Name); }
        }

        public TAHoOhGroup HoOhGroup
        {
            get { return (TAHoOhGroup)GetActiveApplication(TAHoOhGroup.Name); }
        }

        public TATcmHoTx TcmHoTx
        {
            get { return (TATcmHoTx)GetActiveApplication(TATcmHoTx.Name); }
        }

        public TATcmHoRx TcmHoRx
        {
            get { return (TATcmHoRx)GetActiveApplication(TATcmHoRx.Name); }
        }
    }
}
