namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;

    using Ralsanex.Protocol.Client.Telecom.Properties;

    /// <summary>
    /// Valid-value list for capture trigger events, keyed by SdtTriggerType, with one translated
    /// label per entry. Many labels repeat across technologies (Ais, Rdi, Tim, Bip8 and others), so
    /// the enum value, not the label, tells entries apart. Any code that finds an entry by its text
    /// can match the wrong technology.
    /// </summary>
    class ValidListReferenceSdtTriggerType : ValidListReference<SdtTriggerType>
    {
        /// <summary>
        /// Initializes the list with all valid values.
        /// </summary>
        public ValidListReferenceSdtTriggerType()
        {
            // None stays the first entry, ahead of all technology groups.
            Add(SdtTriggerType.None, LanguageResources.None); // When using the order list in a filter it is necessary to specify the value none
           
            // Fibre Channel
            Add(SdtTriggerType.FcLos, LanguageResources.Los);
            Add(SdtTriggerType.FcLol, LanguageResources.Los);

            // Ethernet
            Add(SdtTriggerType.EthCv, LanguageResources.Cv);
            // Each technology block lists its alarms first and its error counters after, and later
            // blocks follow the same layout.
            Add(SdtTriggerType.EthExz, LanguageResources.Exz);

            // Port 9 SOC
            Add(SdtTriggerType.FalfaOTNLOF_BOC, LanguageResources.Lof);
            Add(SdtTriggerType.FalfaOTNSEF_BOC, LanguageResources.Sef);
            Add(SdtTriggerType.FalfaOTNILT_BOC, LanguageResources.Tim);

            // CPRI
            Add(SdtTriggerType.CpriB1, LanguageResources.B1);
            Add(SdtTriggerType.CpriFas, LanguageResources.Fas);

            // SDH STM-1
            Add(SdtTriggerType.SdhAis, LanguageResources.Ais);
            Add(SdtTriggerType.SdhRdi, LanguageResources.Rdi);

            // SDH STM-4
            Add(SdtTriggerType.Stm4B2, LanguageResources.B2);
            Add(SdtTriggerType.Stm4Rei, LanguageResources.Rei);

            // SDH STM-64
            Add(SdtTriggerType.Stm64Ais_UI, LanguageResources.Ais);
            Add(SdtTriggerType.Stm64Rdi_UI, LanguageResources.Rdi);
            Add(SdtTriggerType.ERdiPsdUI, LanguageResources.ErdiPsd);
            Add(SdtTriggerType.ERdiPcdUI, LanguageResources.ErdiPcd);
            Add(SdtTriggerType.ERdiPpdUI, LanguageResources.ErdiPpd);
            Add(SdtTriggerType.Stm64Lom_UI, LanguageResources.Lom);
            Add(SdtTriggerType.Stm64Lop_UI, LanguageResources.Lop);
            Add(SdtTriggerType.Stm64Tim_UI, LanguageResources.Tim);
            Add(SdtTriggerType.Stm64Plm_UI, LanguageResources.Plm);
            Add(SdtTriggerType.Stm64Pdi_UI, LanguageResources.Pdi);
            Add(SdtTriggerType.Stm64Uneq_UI, LanguageResources.Uneq);

            // The bit-error and remote-error entries come after the alarm entries for the same
            // rate.
            Add(SdtTriggerType.Stm64B3_UI, LanguageResources.B3);
            Add(SdtTriggerType.Stm64Rei_UI, LanguageResources.Rei);

            // SDH STM-256
            Add(SdtTriggerType.Sdh256Ais_UI, LanguageResources.Ais);
            Add(SdtTriggerType.Sdh256Rdi_UI, LanguageResources.Rdi);
            Add(SdtTriggerType.ERdiVsdUI, LanguageResources.ErdiVsd);
            Add(SdtTriggerType.ERdiVcdUI, LanguageResources.ErdiVcd);
            Add(SdtTriggerType.ERdiVpdUI, LanguageResources.ErdiVpd);
            Add(SdtTriggerType.Sdh256Rfi_UI, LanguageResources.Rfi);
            Add(SdtTriggerType.Sdh256Lop_UI, LanguageResources.Lop);
            Add(SdtTriggerType.Sdh256Tim_UI, LanguageResources.Tim);
            Add(SdtTriggerType.Sdh256Plm_UI, LanguageResources.Plm);
            Add(SdtTriggerType.Sdh256Uneq_UI, LanguageResources.Uneq);

            // STM-256 uses the Bip2 label for its B2 member, whereas the STM-4 and OTN B2 entries
            // use the B2 label.
            Add(SdtTriggerType.Stm256B2_UI, LanguageResources.Bip2);
            Add(SdtTriggerType.Stm256Rei_UI, LanguageResources.Rei);

            // SDH STM-16
            Add(SdtTriggerType.Stm16Ais, LanguageResources.Ais);
            Add(SdtTriggerType.Stm16Rdi, LanguageResources.Rdi);
            Add(SdtTriggerType.Stm16ERdiPsd, LanguageResources.ErdiPsd);
            Add(SdtTriggerType.Stm16ERdiPcd, LanguageResources.ErdiPcd);
            Add(SdtTriggerType.Stm16ERdiPpd, LanguageResources.ErdiPpd);
            Add(SdtTriggerType.Stm16Lom, LanguageResources.Lom);
            Add(SdtTriggerType.Stm16Lop, LanguageResources.Lop);
            Add(SdtTriggerType.Stm16Tim, LanguageResources.Tim);
            Add(SdtTriggerType.Stm16Plm, LanguageResources.Plm);
            Add(SdtTriggerType.Stm16Pdi, LanguageResources.Pdi);
            Add(SdtTriggerType.Stm16Uneq, LanguageResources.Uneq);

            Add(SdtTriggerType.Stm16B3, LanguageResources.B3);
            Add(SdtTriggerType.Stm16Rei, LanguageResources.Rei);

            // PDH
            Add(SdtTriggerType.PdhAis, LanguageResources.Ais);
            Add(SdtTriggerType.PdhRdi, LanguageResources.Rai);
            Add(SdtTriggerType.PdhLof, LanguageResources.Lof);
            // E1Fas in the general PDH block and E1Fas_PE in the E1 block are distinct enum values
            // that show the same Fas text.
            Add(SdtTriggerType.E1Fas, LanguageResources.Fas);

            // PDH E1
            Add(SdtTriggerType.E1Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E1Rai, LanguageResources.Rai);
            Add(SdtTriggerType.E1Lof, LanguageResources.Lof);
            Add(SdtTriggerType.E1Fas_PE, LanguageResources.Fas);

            // PDH E2
            Add(SdtTriggerType.E2Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E2Rai, LanguageResources.Rai);
            Add(SdtTriggerType.E2Lof, LanguageResources.Lof);
            Add(SdtTriggerType.E2Fas_PE, LanguageResources.Fas);

            // PDH E3
            Add(SdtTriggerType.E3Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E3Rai, LanguageResources.Rai);
            Add(SdtTriggerType.E3Lof, LanguageResources.Lof);
            // RaiMF and LoMF carry no E3 prefix, but they are listed under E3.
            Add(SdtTriggerType.RaiMF, LanguageResources.RaiMf);
            Add(SdtTriggerType.LoMF, LanguageResources.LoMf);
            // BTS
            Add(SdtTriggerType.Ts16Ais, LanguageResources.Ts16Ais);
            Add(SdtTriggerType.E3Ebit, LanguageResources.Ebit);
            Add(SdtTriggerType.E3Crc4, LanguageResources.Crc4);
            Add(SdtTriggerType.E3Fas_BTS, LanguageResources.Fas);


            // PDH E4
            Add(SdtTriggerType.E4Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E4Rdi, LanguageResources.Rdi);
            Add(SdtTriggerType.E4Oof, LanguageResources.Oof);
            Add(SdtTriggerType.E4Idle, LanguageResources.Idle);
            Add(SdtTriggerType.E4Cbit, LanguageResources.Cbit);
            Add(SdtTriggerType.E4Fbit, LanguageResources.Fbit);
            Add(SdtTriggerType.E4Pbit, LanguageResources.Pbit);
            Add(SdtTriggerType.E4Febe, LanguageResources.Febe);

            // PDH DS3
            Add(SdtTriggerType.DS3Ais, LanguageResources.Ais);
            Add(SdtTriggerType.DS3Rai, LanguageResources.Rai);
            Add(SdtTriggerType.DS3Oof, LanguageResources.Oof);
            Add(SdtTriggerType.DS3Fbit_BTS, LanguageResources.Fbit);
            Add(SdtTriggerType.DS3Crc6, LanguageResources.Crc6);

            // OTU-4
            Add(SdtTriggerType.OutOfMframeLss, LanguageResources.NoTraffic);
            Add(SdtTriggerType.PatternLss, LanguageResources.PatternLss);
            Add(SdtTriggerType.BitErrorOTU4, LanguageResources.BitError);

            // OTN
            Add(SdtTriggerType.FalfaOTNSEF, LanguageResources.Sef);
            Add(SdtTriggerType.FalfaOTNLOF, LanguageResources.Lof);
            Add(SdtTriggerType.FalfaOTNWLD, LanguageResources.Wld);
            Add(SdtTriggerType.FalfaOTNAISL, LanguageResources.Aisl);
            Add(SdtTriggerType.FalfaOTNRDIL, LanguageResources.Rdil);
            Add(SdtTriggerType.FalfaOTNLOPP, LanguageResources.Lopp);
            Add(SdtTriggerType.FalfaOTNAISP, LanguageResources.Aisp);
            Add(SdtTriggerType.FalfaOTNPLMP, LanguageResources.Plmp);
            Add(SdtTriggerType.FalfaOTNLCDP, LanguageResources.Lcdp);
            Add(SdtTriggerType.FalfaOTNUNEQP, LanguageResources.Uneqp);
            Add(SdtTriggerType.FalfaOTNRDIP, LanguageResources.Rdip);
            Add(SdtTriggerType.FalfaOTNERDIPSD, LanguageResources.ErdiPsd);
            Add(SdtTriggerType.FalfaOTNERDIPCD, LanguageResources.ErdiPcd);
            Add(SdtTriggerType.FalfaOTNERDIPPD, LanguageResources.ErdiPpd);
            Add(SdtTriggerType.FalfaOTNB1, LanguageResources.B1);
            Add(SdtTriggerType.FalfaOTNB2, LanguageResources.B2);
            Add(SdtTriggerType.FalfaOTNB3, LanguageResources.B3);
            // FalfaOTNREI and FalfaOTNMFREI map to Reil and Reip, so the label tells the two REI
            // members apart.
            Add(SdtTriggerType.FalfaOTNREI, LanguageResources.Reil);
            Add(SdtTriggerType.FalfaOTNMFREI, LanguageResources.Reip);

            // SON
            Add(SdtTriggerType.SonLinkDown, LanguageResources.LinkDown);
            Add(SdtTriggerType.SonLocalFault, LanguageResources.LocalFault);
            Add(SdtTriggerType.SonRemoteFault, LanguageResources.RemoteFault);
            Add(SdtTriggerType.SonBlock, LanguageResources.Block);

            // MAC
            Add(SdtTriggerType.MacBadFcs, LanguageResources.MacBadFcs);
            Add(SdtTriggerType.MacUndersize, LanguageResources.MacUndersize);
            Add(SdtTriggerType.MacOversize, LanguageResources.MacOversize);
            Add(SdtTriggerType.MacRunt, LanguageResources.MacRunt);
            Add(SdtTriggerType.MacJabber, LanguageResources.MacJabber);

            // SDH Ope1B
            Add(SdtTriggerType.Stm4Tcm1Ltc, LanguageResources.TcmLtc);
            Add(SdtTriggerType.Stm4Ope1BTcm1Uneq, LanguageResources.TcmUneq);
            Add(SdtTriggerType.Stm4Tcm1Iais, LanguageResources.TcmIais);
            Add(SdtTriggerType.Stm4Tcm1Rdi, LanguageResources.TcmRdi);
            Add(SdtTriggerType.Stm4Tcm1Odi, LanguageResources.TcmOdi);
            Add(SdtTriggerType.Stm4Tcm1Tim, LanguageResources.TcmTim);
            Add(SdtTriggerType.Stm4Tcm1Iec, LanguageResources.TcmIec);
            Add(SdtTriggerType.Stm4Tcm1Rei, LanguageResources.TcmRei);
            Add(SdtTriggerType.Stm4Tcm1Oei, LanguageResources.TcmOei);
            Add(SdtTriggerType.Stm4Tcm1Viol, LanguageResources.TcmViol);
            Add(SdtTriggerType.Stm4Tcm1Bip, LanguageResources.TcmBip);

            // SDH Ope1P
            Add(SdtTriggerType.Stm16Tcm1Ltc, LanguageResources.TcmLtc);
            Add(SdtTriggerType.Stm16Ope1PTcm1Uneq, LanguageResources.TcmUneq);
            Add(SdtTriggerType.Stm16Tcm1Iais, LanguageResources.TcmIais);
            Add(SdtTriggerType.Stm16Tcm1Rdi, LanguageResources.TcmRdi);
            Add(SdtTriggerType.Stm16Tcm1Odi, LanguageResources.TcmOdi);
            Add(SdtTriggerType.Stm16Tcm1Tim, LanguageResources.TcmTim);
            Add(SdtTriggerType.Stm16Tcm1Iec, LanguageResources.TcmIec);
            Add(SdtTriggerType.Stm16Tcm1Rei, LanguageResources.TcmRei);
            Add(SdtTriggerType.Stm16Tcm1Oei, LanguageResources.TcmOei);
            Add(SdtTriggerType.Stm16Tcm1Viol, LanguageResources.TcmViol);
            Add(SdtTriggerType.Stm16Tcm1Bip, LanguageResources.TcmBip);

            // SDH Lcr
            Add(SdtTriggerType.Stm64Tcm1Ltc, LanguageResources.Ltc);
            Add(SdtTriggerType.Stm64Tcm1Uneq, LanguageResources.Uneq);
            Add(SdtTriggerType.Stm64Tcm1Iais, LanguageResources.Iais);
            Add(SdtTriggerType.Stm64Tcm1Rdi, LanguageResources.Rdi);
            Add(SdtTriggerType.Stm64Tcm1Odi, LanguageResources.Odi);
            Add(SdtTriggerType.Stm64Tcm1Tim, LanguageResources.Tim);
            Add(SdtTriggerType.Stm64Tcm1Iec, LanguageResources.Iec);
            Add(SdtTriggerType.Stm64Tcm1Rei, LanguageResources.Rei);
            Add(SdtTriggerType.Stm64Tcm1Oei, LanguageResources.Oei);
            Add(SdtTriggerType.Stm64Tcm1Viol, LanguageResources.Viol);
            Add(SdtTriggerType.Stm64Tcm1Bip, LanguageResources.Bip);


            // SDH Lle
            Add(SdtTriggerType.OTUkSection_SM_AIS_Auto, LanguageResources.Ais);
            Add(SdtTriggerType.OTUkSectionSection_SM_TIM_Auto, LanguageResources.Tim);
            Add(SdtTriggerType.OTUkSectionSection_SM_BDI_Auto, LanguageResources.Bdi);
            Add(SdtTriggerType.OTUkSectionSection_SM_LOF_Auto, LanguageResources.Lof);
            Add(SdtTriggerType.OTUkSectionSection_SM_OOF_Auto, LanguageResources.Oof);
            Add(SdtTriggerType.OTUkSectionSection_SM_LOM_Auto, LanguageResources.Lom);
            Add(SdtTriggerType.OTUkSectionSection_SM_OOM_Auto, LanguageResources.Oom);
            Add(SdtTriggerType.OTUkSectionSection_SM_BIAE_Auto, LanguageResources.Biae);
            Add(SdtTriggerType.OTUkSectionSection_SM_IAE_Auto, LanguageResources.Iae);

            Add(SdtTriggerType.OTUkSectionSection_SM_BIP8_Auto, LanguageResources.Bip8);
            Add(SdtTriggerType.OTUkSectionSection_SM_BEI_Auto, LanguageResources.Bei);
            // MFAS shows the Fas text, while MultiframeAlignmentSignalFailure shows the Mfas text.
            Add(SdtTriggerType.MFAS, LanguageResources.Fas);
            Add(SdtTriggerType.MultiframeAlignmentSignalFailure, LanguageResources.Mfas);

            // SDH OtuLle
            Add(SdtTriggerType.OtuAis, LanguageResources.Ais);
            Add(SdtTriggerType.OtuTim, LanguageResources.Tim);
            Add(SdtTriggerType.OtuBdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OtuLck, LanguageResources.Lck);
            Add(SdtTriggerType.OtuOci, LanguageResources.Oci);
            Add(SdtTriggerType.OtuFsf, LanguageResources.Fsf);
            Add(SdtTriggerType.OtuBsf, LanguageResources.Bsf);
            Add(SdtTriggerType.OtuFsd, LanguageResources.Fsd);
            Add(SdtTriggerType.OtuBsd, LanguageResources.Bsd);
            Add(SdtTriggerType.OtuLoflom, LanguageResources.Loflom);

            Add(SdtTriggerType.OtuBip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OtuBei, LanguageResources.Bei);

            // SDH OduLle
            Add(SdtTriggerType.OduAis, LanguageResources.Tim);
            Add(SdtTriggerType.OduBdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduLtc, LanguageResources.Ltc);
            Add(SdtTriggerType.OduIae, LanguageResources.Iae);
            Add(SdtTriggerType.OduBiae, LanguageResources.Biae);

            Add(SdtTriggerType.OduBip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduBei, LanguageResources.Bei);

            // Tcm Ncm
            Add(SdtTriggerType.TcmLtc, LanguageResources.Tim);
            Add(SdtTriggerType.TcmBdi, LanguageResources.Bdi);
            Add(SdtTriggerType.TcmAis, LanguageResources.Ltc);
            Add(SdtTriggerType.TcmIae, LanguageResources.Iae);
            Add(SdtTriggerType.TcmBiae, LanguageResources.Biae);

            Add(SdtTriggerType.TcmBip8, LanguageResources.Bip8);
            Add(SdtTriggerType.TcmBei, LanguageResources.Bei);

            Add(SdtTriggerType.Tcm2Ltc, LanguageResources.Tim);
            Add(SdtTriggerType.Tcm2Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.Tcm2Ais, LanguageResources.Ltc);
            Add(SdtTriggerType.Tcm2Iae, LanguageResources.Iae);
            Add(SdtTriggerType.Tcm2Biae, LanguageResources.Biae);

            Add(SdtTriggerType.Tcm2Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.Tcm2Bei, LanguageResources.Bei);

            Add(SdtTriggerType.Tcm3Ltc, LanguageResources.Tim);
            Add(SdtTriggerType.Tcm3Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.Tcm3Ais, LanguageResources.Ltc);
            Add(SdtTriggerType.Tcm3Iae, LanguageResources.Iae);
            Add(SdtTriggerType.Tcm3Biae, LanguageResources.Biae);

            Add(SdtTriggerType.Tcm3Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.Tcm3Bei, LanguageResources.Bei);

            Add(SdtTriggerType.Tcm4Ltc, LanguageResources.Tim);
            Add(SdtTriggerType.Tcm4Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.Tcm4Ais, LanguageResources.Ltc);
            Add(SdtTriggerType.Tcm4Iae, LanguageResources.Iae);
            Add(SdtTriggerType.Tcm4Biae, LanguageResources.Biae);

            Add(SdtTriggerType.Tcm4Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.Tcm4Bei, LanguageResources.Bei);

            Add(SdtTriggerType.Tcm5Ltc, LanguageResources.Tim);
            Add(SdtTriggerType.Tcm5Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.Tcm5Ais, LanguageResources.Ltc);
            Add(SdtTriggerType.Tcm5Iae, LanguageResources.Iae);
            Add(SdtTriggerType.Tcm5Biae, LanguageResources.Biae);

            Add(SdtTriggerType.Tcm5Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.Tcm5Bei, LanguageResources.Bei);

            // Fault Detector
            Add(SdtTriggerType.FaultDetector, LanguageResources.Ais);
            Add(SdtTriggerType.PayloadStatusSignal, LanguageResources.Plm);
            Add(SdtTriggerType.ClientSignalMismatch, LanguageResources.Msim);
            Add(SdtTriggerType.ClientSignalFailure, LanguageResources.Csf);

            // Error Checker       
            Add(SdtTriggerType.ErrorCheckerFecCorrected, LanguageResources.FecCorr);
            Add(SdtTriggerType.ErrorCheckerFecUCorrected, LanguageResources.FecUncorr);
            Add(SdtTriggerType.ErrorCheckerFecSymbolErrorsCorr, LanguageResources.FecSym);
            Add(SdtTriggerType.ErrorCheckerFecBitErroCorr, LanguageResources.FecBe);

        }  
    
       
    }

}
