/*
 * Builds a fixed reference list that pairs each SdtTriggerType value offered here with a display
 * text from LanguageResources. All pairing happens in the constructor through repeated calls to
 * the inherited Add method of ValidListReference<SdtTriggerType>, so a new instance already holds
 * every entry once construction finishes, and this class adds nothing later. Many texts are shared
 * by several enum values, so the text alone does not identify an entry; the enum value does. The
 * section comments only group the calls and have no effect on the result.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;

    using Ralsanex.Protocol.Client.Telecom.Properties;

    /// <summary>
    /// Has no access modifier, so as a top-level class it is internal to its assembly. It declares
    /// no fields or other members of its own; all content comes from the constructor, and lookup or
    /// enumeration relies on whatever the base ValidListReference&lt;SdtTriggerType&gt; provides.
    /// </summary>
    class ValidListReferenceSdtTriggerType : ValidListReference<SdtTriggerType>
    {
        /// <summary>
        /// Initializes the list with all valid values.
        /// </summary>
        public ValidListReferenceSdtTriggerType()
        {
            Add(SdtTriggerType.None, LanguageResources.None); // When using the order list in a filter it is necessary to specify the value none
           
            // Fibre Channel
            Add(SdtTriggerType.LosO, LanguageResources.Los);
            Add(SdtTriggerType.LosE, LanguageResources.Los);

            // Ethernet
            Add(SdtTriggerType.Cv, LanguageResources.Cv);
            Add(SdtTriggerType.Exz, LanguageResources.Exz);

            // Port 9 SOC
            Add(SdtTriggerType.RsLof, LanguageResources.Lof);
            Add(SdtTriggerType.RsSef, LanguageResources.Sef);
            Add(SdtTriggerType.RsTim, LanguageResources.Tim);

            // CPRI
            Add(SdtTriggerType.RsB1, LanguageResources.B1);
            Add(SdtTriggerType.RsFas, LanguageResources.Fas);

            // SDH STM-1
            Add(SdtTriggerType.MsAis, LanguageResources.Ais);
            Add(SdtTriggerType.MsRdi, LanguageResources.Rdi);

            // SDH STM-4
            Add(SdtTriggerType.MsB2, LanguageResources.B2);
            Add(SdtTriggerType.MsRei, LanguageResources.Rei);

            // SDH STM-64
            Add(SdtTriggerType.HopAis, LanguageResources.Ais);
            Add(SdtTriggerType.HopRdi, LanguageResources.Rdi);
            Add(SdtTriggerType.HopErdiPsd, LanguageResources.ErdiPsd);
            Add(SdtTriggerType.HopErdiPcd, LanguageResources.ErdiPcd);
            Add(SdtTriggerType.HopErdiPpd, LanguageResources.ErdiPpd);
            Add(SdtTriggerType.HopLom, LanguageResources.Lom);
            Add(SdtTriggerType.HopLop, LanguageResources.Lop);
            Add(SdtTriggerType.HopTim, LanguageResources.Tim);
            Add(SdtTriggerType.HopPlm, LanguageResources.Plm);
            Add(SdtTriggerType.HopPdi, LanguageResources.Pdi);
            Add(SdtTriggerType.HopUneq, LanguageResources.Uneq);

            // HopB3 and HopRei sit after a blank line, apart from the other Hop members; the
            // spacing is layout only. The same split recurs in the Lop, Tu3, Otu, Odu and OduTcm
            // blocks.
            Add(SdtTriggerType.HopB3, LanguageResources.B3);
            Add(SdtTriggerType.HopRei, LanguageResources.Rei);

            // SDH STM-256
            Add(SdtTriggerType.LopAis, LanguageResources.Ais);
            Add(SdtTriggerType.LopRdi, LanguageResources.Rdi);
            Add(SdtTriggerType.LopErdiVsd, LanguageResources.ErdiVsd);
            Add(SdtTriggerType.LopErdiVcd, LanguageResources.ErdiVcd);
            Add(SdtTriggerType.LopErdiVpd, LanguageResources.ErdiVpd);
            Add(SdtTriggerType.LopRfi, LanguageResources.Rfi);
            Add(SdtTriggerType.LopLop, LanguageResources.Lop);
            Add(SdtTriggerType.LopTim, LanguageResources.Tim);
            Add(SdtTriggerType.LopPlm, LanguageResources.Plm);
            Add(SdtTriggerType.LopUneq, LanguageResources.Uneq);

            // The Lop block uses the Bip2 text where the Hop and Tu3 blocks use B3.
            Add(SdtTriggerType.LopBip2, LanguageResources.Bip2);
            Add(SdtTriggerType.LopRei, LanguageResources.Rei);

            // SDH STM-16
            Add(SdtTriggerType.Tu3Ais, LanguageResources.Ais);
            Add(SdtTriggerType.Tu3Rdi, LanguageResources.Rdi);
            Add(SdtTriggerType.Tu3ErdiPsd, LanguageResources.ErdiPsd);
            Add(SdtTriggerType.Tu3ErdiPcd, LanguageResources.ErdiPcd);
            Add(SdtTriggerType.Tu3ErdiPpd, LanguageResources.ErdiPpd);
            Add(SdtTriggerType.Tu3Lom, LanguageResources.Lom);
            Add(SdtTriggerType.Tu3Lop, LanguageResources.Lop);
            Add(SdtTriggerType.Tu3Tim, LanguageResources.Tim);
            Add(SdtTriggerType.Tu3Plm, LanguageResources.Plm);
            Add(SdtTriggerType.Tu3Pdi, LanguageResources.Pdi);
            Add(SdtTriggerType.Tu3Uneq, LanguageResources.Uneq);

            Add(SdtTriggerType.Tu3B3, LanguageResources.B3);
            Add(SdtTriggerType.Tu3Rei, LanguageResources.Rei);

            // PDH
            Add(SdtTriggerType.E4Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E4Rai, LanguageResources.Rai);
            Add(SdtTriggerType.E4Lof, LanguageResources.Lof);
            // E4Fas in the general PDH block and E3Fas in the E1 block are distinct enum values
            // that show the same Fas text.
            Add(SdtTriggerType.E4Fas, LanguageResources.Fas);

            // PDH E1
            Add(SdtTriggerType.E3Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E3Rai, LanguageResources.Rai);
            Add(SdtTriggerType.E3Lof, LanguageResources.Lof);
            Add(SdtTriggerType.E3Fas, LanguageResources.Fas);

            // PDH E2
            Add(SdtTriggerType.E2Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E2Rai, LanguageResources.Rai);
            Add(SdtTriggerType.E2Lof, LanguageResources.Lof);
            Add(SdtTriggerType.E2Fas, LanguageResources.Fas);

            // PDH E3
            Add(SdtTriggerType.E1Ais, LanguageResources.Ais);
            Add(SdtTriggerType.E1Rai, LanguageResources.Rai);
            Add(SdtTriggerType.E1Lof, LanguageResources.Lof);
            // E1RaiMf and E1LosMf carry no E3 prefix, but they are listed under E3.
            Add(SdtTriggerType.E1RaiMf, LanguageResources.RaiMf);
            Add(SdtTriggerType.E1LosMf, LanguageResources.LoMf);
            // BTS
            Add(SdtTriggerType.E1Ts16Ais, LanguageResources.Ts16Ais);
            Add(SdtTriggerType.E1Ebit, LanguageResources.Ebit);
            Add(SdtTriggerType.E1Crc4, LanguageResources.Crc4);
            Add(SdtTriggerType.E1Fas, LanguageResources.Fas);


            // PDH E4
            Add(SdtTriggerType.Ds3Ais, LanguageResources.Ais);
            Add(SdtTriggerType.Ds3Rdi, LanguageResources.Rdi);
            Add(SdtTriggerType.Ds3Oof, LanguageResources.Oof);
            Add(SdtTriggerType.Ds3Idle, LanguageResources.Idle);
            Add(SdtTriggerType.Ds3Cbit, LanguageResources.Cbit);
            Add(SdtTriggerType.Ds3Fbit, LanguageResources.Fbit);
            Add(SdtTriggerType.Ds3Pbit, LanguageResources.Pbit);
            Add(SdtTriggerType.Ds3Febe, LanguageResources.Febe);

            // PDH DS3
            Add(SdtTriggerType.Ds1Ais, LanguageResources.Ais);
            Add(SdtTriggerType.Ds1Rai, LanguageResources.Rai);
            Add(SdtTriggerType.Ds1Oof, LanguageResources.Oof);
            Add(SdtTriggerType.Ds1Fbit, LanguageResources.Fbit);
            Add(SdtTriggerType.Ds1Crc6, LanguageResources.Crc6);

            // OTU-4
            Add(SdtTriggerType.PatternNoTraffic, LanguageResources.NoTraffic);
            Add(SdtTriggerType.PatternLss, LanguageResources.PatternLss);
            Add(SdtTriggerType.PatternBitError, LanguageResources.BitError);

            // OTN
            Add(SdtTriggerType.WisSef, LanguageResources.Sef);
            Add(SdtTriggerType.WisLof, LanguageResources.Lof);
            Add(SdtTriggerType.WisWld, LanguageResources.Wld);
            Add(SdtTriggerType.WisAisl, LanguageResources.Aisl);
            Add(SdtTriggerType.WisRdil, LanguageResources.Rdil);
            Add(SdtTriggerType.WisLopp, LanguageResources.Lopp);
            Add(SdtTriggerType.WisAisp, LanguageResources.Aisp);
            Add(SdtTriggerType.WisPlmp, LanguageResources.Plmp);
            Add(SdtTriggerType.WisLcdp, LanguageResources.Lcdp);
            Add(SdtTriggerType.WisUneqp, LanguageResources.Uneqp);
            Add(SdtTriggerType.WisRdip, LanguageResources.Rdip);
            Add(SdtTriggerType.WisErdipsd, LanguageResources.ErdiPsd);
            Add(SdtTriggerType.WisErdipcd, LanguageResources.ErdiPcd);
            Add(SdtTriggerType.WisErdippd, LanguageResources.ErdiPpd);
            Add(SdtTriggerType.WisB1, LanguageResources.B1);
            Add(SdtTriggerType.WisB2, LanguageResources.B2);
            Add(SdtTriggerType.WisB3, LanguageResources.B3);
            // WisReil and WisReip map to Reil and Reip, so the label tells the two REI
            // members apart.
            Add(SdtTriggerType.WisReil, LanguageResources.Reil);
            Add(SdtTriggerType.WisReip, LanguageResources.Reip);

            // SON
            Add(SdtTriggerType.PcsLinkDown, LanguageResources.LinkDown);
            Add(SdtTriggerType.PcsLocalFault, LanguageResources.LocalFault);
            Add(SdtTriggerType.PcsRemoteFault, LanguageResources.RemoteFault);
            Add(SdtTriggerType.PcsBlock, LanguageResources.Block);

            // MAC
            Add(SdtTriggerType.MacBadFcs, LanguageResources.MacBadFcs);
            Add(SdtTriggerType.MacUndersize, LanguageResources.MacUndersize);
            Add(SdtTriggerType.MacOversize, LanguageResources.MacOversize);
            Add(SdtTriggerType.MacRunt, LanguageResources.MacRunt);
            Add(SdtTriggerType.MacJabber, LanguageResources.MacJabber);

            // SDH Ope1B
            Add(SdtTriggerType.HopTcmLtc, LanguageResources.TcmLtc);
            Add(SdtTriggerType.HopTcmUneq, LanguageResources.TcmUneq);
            Add(SdtTriggerType.HopTcmIais, LanguageResources.TcmIais);
            Add(SdtTriggerType.HopTcmRdi, LanguageResources.TcmRdi);
            Add(SdtTriggerType.HopTcmOdi, LanguageResources.TcmOdi);
            Add(SdtTriggerType.HopTcmTim, LanguageResources.TcmTim);
            Add(SdtTriggerType.HopTcmIec, LanguageResources.TcmIec);
            Add(SdtTriggerType.HopTcmRei, LanguageResources.TcmRei);
            Add(SdtTriggerType.HopTcmOei, LanguageResources.TcmOei);
            Add(SdtTriggerType.HopTcmViol, LanguageResources.TcmViol);
            Add(SdtTriggerType.HopTcmBip, LanguageResources.TcmBip);

            // SDH Ope1P
            Add(SdtTriggerType.LopTcmLtc, LanguageResources.TcmLtc);
            Add(SdtTriggerType.LopTcmUneq, LanguageResources.TcmUneq);
            Add(SdtTriggerType.LopTcmIais, LanguageResources.TcmIais);
            Add(SdtTriggerType.LopTcmRdi, LanguageResources.TcmRdi);
            Add(SdtTriggerType.LopTcmOdi, LanguageResources.TcmOdi);
            Add(SdtTriggerType.LopTcmTim, LanguageResources.TcmTim);
            Add(SdtTriggerType.LopTcmIec, LanguageResources.TcmIec);
            Add(SdtTriggerType.LopTcmRei, LanguageResources.TcmRei);
            Add(SdtTriggerType.LopTcmOei, LanguageResources.TcmOei);
            Add(SdtTriggerType.LopTcmViol, LanguageResources.TcmViol);
            Add(SdtTriggerType.LopTcmBip, LanguageResources.TcmBip);

            // SDH Lcr
            Add(SdtTriggerType.Tu3TcmLtc, LanguageResources.Ltc);
            Add(SdtTriggerType.Tu3TcmUneq, LanguageResources.Uneq);
            Add(SdtTriggerType.Tu3TcmIais, LanguageResources.Iais);
            Add(SdtTriggerType.Tu3TcmRdi, LanguageResources.Rdi);
            Add(SdtTriggerType.Tu3TcmOdi, LanguageResources.Odi);
            Add(SdtTriggerType.Tu3TcmTim, LanguageResources.Tim);
            Add(SdtTriggerType.Tu3TcmIec, LanguageResources.Iec);
            Add(SdtTriggerType.Tu3TcmRei, LanguageResources.Rei);
            Add(SdtTriggerType.Tu3TcmOei, LanguageResources.Oei);
            Add(SdtTriggerType.Tu3TcmViol, LanguageResources.Viol);
            Add(SdtTriggerType.Tu3TcmBip, LanguageResources.Bip);


            // SDH Lle
            Add(SdtTriggerType.OtuAis, LanguageResources.Ais);
            Add(SdtTriggerType.OtuTim, LanguageResources.Tim);
            Add(SdtTriggerType.OtuBdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OtuLof, LanguageResources.Lof);
            Add(SdtTriggerType.OtuOof, LanguageResources.Oof);
            Add(SdtTriggerType.OtuLom, LanguageResources.Lom);
            Add(SdtTriggerType.OtuOom, LanguageResources.Oom);
            Add(SdtTriggerType.OtuBiae, LanguageResources.Biae);
            Add(SdtTriggerType.OtuIae, LanguageResources.Iae);

            // OtuBip8 and OtuBei use the same Bip8 and Bei texts that the Odu block and each
            // OduTcm block also use.
            Add(SdtTriggerType.OtuBip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OtuBei, LanguageResources.Bei);
            // OtuFas shows the Fas text, while OtuMfas shows the Mfas text.
            Add(SdtTriggerType.OtuFas, LanguageResources.Fas);
            Add(SdtTriggerType.OtuMfas, LanguageResources.Mfas);

            // SDH OtuLle
            Add(SdtTriggerType.OduAis, LanguageResources.Ais);
            Add(SdtTriggerType.OduTim, LanguageResources.Tim);
            Add(SdtTriggerType.OduBdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduLck, LanguageResources.Lck);
            Add(SdtTriggerType.OduOci, LanguageResources.Oci);
            Add(SdtTriggerType.OduFsf, LanguageResources.Fsf);
            Add(SdtTriggerType.OduBsf, LanguageResources.Bsf);
            Add(SdtTriggerType.OduFsd, LanguageResources.Fsd);
            Add(SdtTriggerType.OduBsd, LanguageResources.Bsd);
            Add(SdtTriggerType.OduLoflom, LanguageResources.Loflom);

            Add(SdtTriggerType.OduBip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduBei, LanguageResources.Bei);

            // SDH OduLle
            Add(SdtTriggerType.OduTcm1Tim, LanguageResources.Tim);
            Add(SdtTriggerType.OduTcm1Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduTcm1Ltc, LanguageResources.Ltc);
            Add(SdtTriggerType.OduTcm1Iae, LanguageResources.Iae);
            Add(SdtTriggerType.OduTcm1Biae, LanguageResources.Biae);

            Add(SdtTriggerType.OduTcm1Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduTcm1Bei, LanguageResources.Bei);

            // Tcm Ncm
            Add(SdtTriggerType.OduTcm2Tim, LanguageResources.Tim);
            Add(SdtTriggerType.OduTcm2Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduTcm2Ltc, LanguageResources.Ltc);
            Add(SdtTriggerType.OduTcm2Iae, LanguageResources.Iae);
            Add(SdtTriggerType.OduTcm2Biae, LanguageResources.Biae);

            Add(SdtTriggerType.OduTcm2Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduTcm2Bei, LanguageResources.Bei);

            // OduTcm3 through OduTcm6 have no heading of their own and repeat the OduTcm1 pattern,
            // text for text.
            Add(SdtTriggerType.OduTcm3Tim, LanguageResources.Tim);
            Add(SdtTriggerType.OduTcm3Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduTcm3Ltc, LanguageResources.Ltc);
            Add(SdtTriggerType.OduTcm3Iae, LanguageResources.Iae);
            Add(SdtTriggerType.OduTcm3Biae, LanguageResources.Biae);

            Add(SdtTriggerType.OduTcm3Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduTcm3Bei, LanguageResources.Bei);

            Add(SdtTriggerType.OduTcm4Tim, LanguageResources.Tim);
            Add(SdtTriggerType.OduTcm4Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduTcm4Ltc, LanguageResources.Ltc);
            Add(SdtTriggerType.OduTcm4Iae, LanguageResources.Iae);
            Add(SdtTriggerType.OduTcm4Biae, LanguageResources.Biae);

            Add(SdtTriggerType.OduTcm4Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduTcm4Bei, LanguageResources.Bei);

            Add(SdtTriggerType.OduTcm5Tim, LanguageResources.Tim);
            Add(SdtTriggerType.OduTcm5Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduTcm5Ltc, LanguageResources.Ltc);
            Add(SdtTriggerType.OduTcm5Iae, LanguageResources.Iae);
            Add(SdtTriggerType.OduTcm5Biae, LanguageResources.Biae);

            Add(SdtTriggerType.OduTcm5Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduTcm5Bei, LanguageResources.Bei);

            Add(SdtTriggerType.OduTcm6Tim, LanguageResources.Tim);
            Add(SdtTriggerType.OduTcm6Bdi, LanguageResources.Bdi);
            Add(SdtTriggerType.OduTcm6Ltc, LanguageResources.Ltc);
            Add(SdtTriggerType.OduTcm6Iae, LanguageResources.Iae);
            Add(SdtTriggerType.OduTcm6Biae, LanguageResources.Biae);

            Add(SdtTriggerType.OduTcm6Bip8, LanguageResources.Bip8);
            Add(SdtTriggerType.OduTcm6Bei, LanguageResources.Bei);

            // Fault Detector
            Add(SdtTriggerType.OpuAis, LanguageResources.Ais);
            Add(SdtTriggerType.OpuPlm, LanguageResources.Plm);
            Add(SdtTriggerType.OpuMsim, LanguageResources.Msim);
            Add(SdtTriggerType.OpuCsf, LanguageResources.Csf);

            // Error Checker       
            Add(SdtTriggerType.FecCorr, LanguageResources.FecCorr);
            Add(SdtTriggerType.FecUncorr, LanguageResources.FecUncorr);
            Add(SdtTriggerType.FecSym, LanguageResources.FecSym);
            Add(SdtTriggerType.FecBe, LanguageResources.FecBe);

        }  
    
       
    }

}
