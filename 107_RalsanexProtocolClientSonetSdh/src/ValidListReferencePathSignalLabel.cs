using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// List of references of path signal label in sonetsdh module
    /// </summary>
    internal class ValidListReferencePathSignalLabel: ValidListReference<Instrument.TFSonetSdhTypes.PathSignalLabel>
    {
        /// <summary>
        /// Constructor according to the sonetsdh mode
        /// </summary>
        /// <param name="sonetSdhMode">Mode of the tester</param>
        public ValidListReferencePathSignalLabel(SonetSdhMode sonetSdhMode)
            : base()
        {
            // The wording depends on the mode. Any mode other than Sonet or Sdh matches neither
            // branch and leaves the list empty.
            if (sonetSdhMode.Equals(SonetSdhMode.Sonet))
            {
                // Entries go in ascending order of the code suffix in each resource name, from
                // 0x00 up to 0xFF. Keep new entries in that order.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.SonetReserved1, Properties.LanguageResources.SonetTxHOP_C2_0x00);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Equipped, Properties.LanguageResources.SonetTxHOP_C2_0x01);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.BulkVtStructure, Properties.LanguageResources.SonetTxHOP_C2_0x02);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Tug, Properties.LanguageResources.SonetTxHOP_C2_0x03);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.NonSpecific, Properties.LanguageResources.SonetTxHOP_C2_0x04);
                // Reserved entries use mode-specific enum values (SonetReserved5/6 here,
                // SdhReserved5/6 in the other branch). The other entries share enum values across
                // both modes.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.SonetReserved5, Properties.LanguageResources.SonetTxHOP_C2_0x05);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.SonetReserved6, Properties.LanguageResources.SonetTxHOP_C2_0x06);
                // The codes jump from 0x06 to 0x12. Nothing between them is offered.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ATM, Properties.LanguageResources.SonetTxHOP_C2_0x12);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.DqDbPuJ1Payload, Properties.LanguageResources.SonetTxHOP_C2_0x13);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Only8BitsTransport, Properties.LanguageResources.SonetTxHOP_C2_0x14);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ScrambledDriLc, Properties.LanguageResources.SonetTxHOP_C2_0x15);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.CemMac, Properties.LanguageResources.SonetTxHOP_C2_0x16);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Smt, Properties.LanguageResources.SonetTxHOP_C2_0x17);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.MultiService, Properties.LanguageResources.SonetTxHOP_C2_0x18);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ImplementationIdentifier, Properties.LanguageResources.SonetTxHOP_C2_0x19);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.GfpExtensionHeader, Properties.LanguageResources.SonetTxHOP_C2_0x1A);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Gfp, Properties.LanguageResources.SonetTxHOP_C2_0x1B);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.DxiDsuEtfPlcp, Properties.LanguageResources.SonetTxHOP_C2_0x1C);
                // After 0x20 the next code offered is 0xCF.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Hdlc, Properties.LanguageResources.SonetTxHOP_C2_0x20);
                // From 0xE1 on, most entries are ProprietaryUse*, each paired with its own code
                // resource.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.LockedModePdi, Properties.LanguageResources.SonetTxHOP_C2_0xCF);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseFeZc, Properties.LanguageResources.SonetTxHOP_C2_0xE1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseHolTransport, Properties.LanguageResources.SonetTxHOP_C2_0xE2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortGbe, Properties.LanguageResources.SonetTxHOP_C2_0xE3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseHolTransportAndPortGbe, Properties.LanguageResources.SonetTxHOP_C2_0xE4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortTbV5WaveEdgeC2E5, Properties.LanguageResources.SonetTxHOP_C2_0xE5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePhxMonarch, Properties.LanguageResources.SonetTxHOP_C2_0xE6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortTbV5WaveEdgeC2E7, Properties.LanguageResources.SonetTxHOP_C2_0xE7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseCanada, Properties.LanguageResources.SonetTxHOP_C2_0xE8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Shunt, Properties.LanguageResources.SonetTxHOP_C2_0xE9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUserHolTransportFeVideoOarcAndDragon, Properties.LanguageResources.SonetTxHOP_C2_0xEA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUserHolTransportINetenseAndPortGbe, Properties.LanguageResources.SonetTxHOP_C2_0xEB);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortGbeE2, Properties.LanguageResources.SonetTxHOP_C2_0xEC);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseBreezcomm, Properties.LanguageResources.SonetTxHOP_C2_0xED);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortGbeEe, Properties.LanguageResources.SonetTxHOP_C2_0xEE);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortTbV5WaveEdgeC2Ef, Properties.LanguageResources.SonetTxHOP_C2_0xEF);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseRedBackRn483C2F0, Properties.LanguageResources.SonetTxHOP_C2_0xF0);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseRedBackRn483C2F1, Properties.LanguageResources.SonetTxHOP_C2_0xF1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePmc, Properties.LanguageResources.SonetTxHOP_C2_0xF2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseAdvaMetNetwork, Properties.LanguageResources.SonetTxHOP_C2_0xF3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseGridConnect, Properties.LanguageResources.SonetTxHOP_C2_0xF4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseSiemensLamina, Properties.LanguageResources.SonetTxHOP_C2_0xF5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseAtLink, Properties.LanguageResources.SonetTxHOP_C2_0xF6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseCostWatchProCesaProCorioProTransourcesStar, Properties.LanguageResources.SonetTxHOP_C2_0xF7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseGdm, Properties.LanguageResources.SonetTxHOP_C2_0xF8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseNokiaC2F9, Properties.LanguageResources.SonetTxHOP_C2_0xF9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseAcss, Properties.LanguageResources.SonetTxHOP_C2_0xFA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseCima, Properties.LanguageResources.SonetTxHOP_C2_0xFB);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseSiemensMarlin, Properties.LanguageResources.SonetTxHOP_C2_0xFC);
                // The code 0xFD is skipped. This entry is 0xFE and the next is 0xFF.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseDsp, Properties.LanguageResources.SonetTxHOP_C2_0xFE);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Unequipped, Properties.LanguageResources.SonetTxHOP_C2_0xFF);
            }
            else if (sonetSdhMode.Equals(SonetSdhMode.Sdh))
            {
                // This branch mirrors the Sonet branch entry for entry, using Sdh resource names.
                // Any addition or removal there must be repeated here, or the two modes will offer
                // different choices.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.SdhReserved1, Properties.LanguageResources.SdhTxHOP_C2_0x00);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Equipped, Properties.LanguageResources.SdhTxHOP_C2_0x01);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.BulkVtStructure, Properties.LanguageResources.SdhTxHOP_C2_0x02);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Tug, Properties.LanguageResources.SdhTxHOP_C2_0x03);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.NonSpecific, Properties.LanguageResources.SdhTxHOP_C2_0x04);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.SdhReserved5, Properties.LanguageResources.SdhTxHOP_C2_0x05);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.SdhReserved6, Properties.LanguageResources.SdhTxHOP_C2_0x06);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ATM, Properties.LanguageResources.SdhTxHOP_C2_0x12);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.DqDbPuJ1Payload, Properties.LanguageResources.SdhTxHOP_C2_0x13);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Only8BitsTransport, Properties.LanguageResources.SdhTxHOP_C2_0x14);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ScrambledDriLc, Properties.LanguageResources.SdhTxHOP_C2_0x15);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.CemMac, Properties.LanguageResources.SdhTxHOP_C2_0x16);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Smt, Properties.LanguageResources.SdhTxHOP_C2_0x17);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.MultiService, Properties.LanguageResources.SdhTxHOP_C2_0x18);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ImplementationIdentifier, Properties.LanguageResources.SdhTxHOP_C2_0x19);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.GfpExtensionHeader, Properties.LanguageResources.SdhTxHOP_C2_0x1A);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Gfp, Properties.LanguageResources.SdhTxHOP_C2_0x1B);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.DxiDsuEtfPlcp, Properties.LanguageResources.SdhTxHOP_C2_0x1C);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Hdlc, Properties.LanguageResources.SdhTxHOP_C2_0x20);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.LockedModePdi, Properties.LanguageResources.SdhTxHOP_C2_0xCF);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseFeZc, Properties.LanguageResources.SdhTxHOP_C2_0xE1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseHolTransport, Properties.LanguageResources.SdhTxHOP_C2_0xE2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortGbe, Properties.LanguageResources.SdhTxHOP_C2_0xE3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseHolTransportAndPortGbe, Properties.LanguageResources.SdhTxHOP_C2_0xE4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortTbV5WaveEdgeC2E5, Properties.LanguageResources.SdhTxHOP_C2_0xE5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePhxMonarch, Properties.LanguageResources.SdhTxHOP_C2_0xE6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortTbV5WaveEdgeC2E7, Properties.LanguageResources.SdhTxHOP_C2_0xE7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseCanada, Properties.LanguageResources.SdhTxHOP_C2_0xE8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Shunt, Properties.LanguageResources.SdhTxHOP_C2_0xE9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUserHolTransportFeVideoOarcAndDragon, Properties.LanguageResources.SdhTxHOP_C2_0xEA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUserHolTransportINetenseAndPortGbe, Properties.LanguageResources.SdhTxHOP_C2_0xEB);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortGbeE2, Properties.LanguageResources.SdhTxHOP_C2_0xEC);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseBreezcomm, Properties.LanguageResources.SdhTxHOP_C2_0xED);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortGbeEe, Properties.LanguageResources.SdhTxHOP_C2_0xEE);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePortTbV5WaveEdgeC2Ef, Properties.LanguageResources.SdhTxHOP_C2_0xEF);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseRedBackRn483C2F0, Properties.LanguageResources.SdhTxHOP_C2_0xF0);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseRedBackRn483C2F1, Properties.LanguageResources.SdhTxHOP_C2_0xF1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUsePmc, Properties.LanguageResources.SdhTxHOP_C2_0xF2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseAdvaMetNetwork, Properties.LanguageResources.SdhTxHOP_C2_0xF3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseGridConnect, Properties.LanguageResources.SdhTxHOP_C2_0xF4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseSiemensLamina, Properties.LanguageResources.SdhTxHOP_C2_0xF5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseAtLink, Properties.LanguageResources.SdhTxHOP_C2_0xF6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseCostWatchProCesaProCorioProTransourcesStar, Properties.LanguageResources.SdhTxHOP_C2_0xF7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseGdm, Properties.LanguageResources.SdhTxHOP_C2_0xF8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseNokiaC2F9, Properties.LanguageResources.SdhTxHOP_C2_0xF9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseAcss, Properties.LanguageResources.SdhTxHOP_C2_0xFA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseCima, Properties.LanguageResources.SdhTxHOP_C2_0xFB);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseSiemensMarlin, Properties.LanguageResources.SdhTxHOP_C2_0xFC);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.ProprietaryUseDsp, Properties.LanguageResources.SdhTxHOP_C2_0xFE);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel.Unequipped, Properties.LanguageResources.SdhTxHOP_C2_0xFF);
            }
        }
    }
}
