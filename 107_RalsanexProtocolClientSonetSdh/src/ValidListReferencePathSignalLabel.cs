/*
 * Builds the list of path signal label choices offered for the tester's current mode, pairing each
 * allowed `PathSignalLabel` enum member with a localized display text. The constructor reads the
 * mode once and fills the inherited collection through `Add`, so the result is fixed at
 * construction and a new instance is needed if the mode changes. The Sonet and Sdh branches add
 * the same 50 members in the same order; only the resource texts differ (`SonetTxHOP_C2_*` versus
 * `SdhTxHOP_C2_*`). The offered set is a sparse pick of hexadecimal-named members, so a member
 * left out here is never offered through this list.
 */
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
            // The mode is tested with `Equals` against two named values only. For any other mode
            // value, neither branch runs and this constructor adds no entries, so callers see
            // whatever the base constructor left in the list. A new mode would need its own branch
            // here and in `ValidListReferenceVtSignalLabel`.
            if (sonetSdhMode.Equals(SonetSdhMode.Sonet))
            {
                // Each call pairs one enum member with its display text. The resource name repeats
                // the member's suffix, so `_0x00` goes with `SonetTxHOP_C2_0x00`, and a new entry
                // should keep that pairing so the text shown matches the value chosen.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x00, Properties.LanguageResources.SonetTxHOP_C2_0x00);
                // Entries are added in ascending hexadecimal order of the member suffix, from
                // `_0x00` up to `_0xFF`. A new member should be inserted at its sorted place so
                // the order stays consistent.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x01, Properties.LanguageResources.SonetTxHOP_C2_0x01);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x02, Properties.LanguageResources.SonetTxHOP_C2_0x02);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x03, Properties.LanguageResources.SonetTxHOP_C2_0x03);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x04, Properties.LanguageResources.SonetTxHOP_C2_0x04);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x05, Properties.LanguageResources.SonetTxHOP_C2_0x05);
                // This is the last entry of the first contiguous run (`_0x00` through `_0x06`,
                // seven entries). The next entry jumps to `_0x12`, so members `_0x07` to `_0x11`
                // are not offered.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x06, Properties.LanguageResources.SonetTxHOP_C2_0x06);
                // The second contiguous run starts here and covers `_0x12` through `_0x1C`, eleven
                // entries, which brings the running total to 18.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x12, Properties.LanguageResources.SonetTxHOP_C2_0x12);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x13, Properties.LanguageResources.SonetTxHOP_C2_0x13);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x14, Properties.LanguageResources.SonetTxHOP_C2_0x14);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x15, Properties.LanguageResources.SonetTxHOP_C2_0x15);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x16, Properties.LanguageResources.SonetTxHOP_C2_0x16);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x17, Properties.LanguageResources.SonetTxHOP_C2_0x17);
                // This entry is in the middle of the `_0x12`–`_0x1C` run. The entries are listed
                // one by one rather than generated in a loop, so each member must exist by name in
                // `PathSignalLabel` and each text must exist by name in `LanguageResources`, or
                // the file does not compile.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x18, Properties.LanguageResources.SonetTxHOP_C2_0x18);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x19, Properties.LanguageResources.SonetTxHOP_C2_0x19);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x1A, Properties.LanguageResources.SonetTxHOP_C2_0x1A);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x1B, Properties.LanguageResources.SonetTxHOP_C2_0x1B);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x1C, Properties.LanguageResources.SonetTxHOP_C2_0x1C);
                // `_0x20` stands alone as the 19th entry. The run before it stops at `_0x1C`, so
                // `_0x1D` to `_0x1F` are skipped, and the next entry jumps to `_0xCF`.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x20, Properties.LanguageResources.SonetTxHOP_C2_0x20);
                // `_0xCF` is the 20th entry and also stands alone. Nothing between `_0x21` and
                // `_0xCE`, or between `_0xD0` and `_0xE0`, is offered.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xCF, Properties.LanguageResources.SonetTxHOP_C2_0xCF);
                // The longest contiguous run starts here and continues through `_0xFC`:
                // `_0xE1`–`_0xEF` gives 15 entries and `_0xF0`–`_0xFC` gives 13, which brings the
                // total to 48.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE1, Properties.LanguageResources.SonetTxHOP_C2_0xE1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE2, Properties.LanguageResources.SonetTxHOP_C2_0xE2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE3, Properties.LanguageResources.SonetTxHOP_C2_0xE3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE4, Properties.LanguageResources.SonetTxHOP_C2_0xE4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE5, Properties.LanguageResources.SonetTxHOP_C2_0xE5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE6, Properties.LanguageResources.SonetTxHOP_C2_0xE6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE7, Properties.LanguageResources.SonetTxHOP_C2_0xE7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE8, Properties.LanguageResources.SonetTxHOP_C2_0xE8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE9, Properties.LanguageResources.SonetTxHOP_C2_0xE9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEA, Properties.LanguageResources.SonetTxHOP_C2_0xEA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEB, Properties.LanguageResources.SonetTxHOP_C2_0xEB);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEC, Properties.LanguageResources.SonetTxHOP_C2_0xEC);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xED, Properties.LanguageResources.SonetTxHOP_C2_0xED);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEE, Properties.LanguageResources.SonetTxHOP_C2_0xEE);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEF, Properties.LanguageResources.SonetTxHOP_C2_0xEF);
                // This entry continues the `_0xE1`–`_0xFC` run without a break across the
                // `_0xEF`/`_0xF0` boundary.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF0, Properties.LanguageResources.SonetTxHOP_C2_0xF0);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF1, Properties.LanguageResources.SonetTxHOP_C2_0xF1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF2, Properties.LanguageResources.SonetTxHOP_C2_0xF2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF3, Properties.LanguageResources.SonetTxHOP_C2_0xF3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF4, Properties.LanguageResources.SonetTxHOP_C2_0xF4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF5, Properties.LanguageResources.SonetTxHOP_C2_0xF5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF6, Properties.LanguageResources.SonetTxHOP_C2_0xF6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF7, Properties.LanguageResources.SonetTxHOP_C2_0xF7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF8, Properties.LanguageResources.SonetTxHOP_C2_0xF8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF9, Properties.LanguageResources.SonetTxHOP_C2_0xF9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFA, Properties.LanguageResources.SonetTxHOP_C2_0xFA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFB, Properties.LanguageResources.SonetTxHOP_C2_0xFB);
                // `_0xFC` ends the long run. The next entry is `_0xFE`, so `_0xFD` is the only
                // member skipped in the range `_0xE1` to `_0xFF`.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFC, Properties.LanguageResources.SonetTxHOP_C2_0xFC);
                // `_0xFE` and `_0xFF` are added after the gap at `_0xFD`, making 50 entries in the
                // Sonet branch.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFE, Properties.LanguageResources.SonetTxHOP_C2_0xFE);
                // This is the last Sonet entry. Adding a member here also means adding it in the
                // Sdh branch below, or the two modes would offer different choices.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFF, Properties.LanguageResources.SonetTxHOP_C2_0xFF);
            }
            else if (sonetSdhMode.Equals(SonetSdhMode.Sdh))
            {
                // The Sdh branch mirrors the Sonet branch line for line: the same 50 members in
                // the same order, each paired with the `SdhTxHOP_C2_` text that has the same
                // suffix. For example, `_0x12` is shown as `SonetTxHOP_C2_0x12` in Sonet mode and
                // as `SdhTxHOP_C2_0x12` here.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x00, Properties.LanguageResources.SdhTxHOP_C2_0x00);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x01, Properties.LanguageResources.SdhTxHOP_C2_0x01);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x02, Properties.LanguageResources.SdhTxHOP_C2_0x02);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x03, Properties.LanguageResources.SdhTxHOP_C2_0x03);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x04, Properties.LanguageResources.SdhTxHOP_C2_0x04);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x05, Properties.LanguageResources.SdhTxHOP_C2_0x05);
                // As in the Sonet branch, the first run ends at `_0x06` and the next entry jumps
                // to `_0x12`.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x06, Properties.LanguageResources.SdhTxHOP_C2_0x06);
                // The `_0x12`–`_0x1C` run here matches the Sonet branch entry for entry.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x12, Properties.LanguageResources.SdhTxHOP_C2_0x12);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x13, Properties.LanguageResources.SdhTxHOP_C2_0x13);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x14, Properties.LanguageResources.SdhTxHOP_C2_0x14);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x15, Properties.LanguageResources.SdhTxHOP_C2_0x15);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x16, Properties.LanguageResources.SdhTxHOP_C2_0x16);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x17, Properties.LanguageResources.SdhTxHOP_C2_0x17);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x18, Properties.LanguageResources.SdhTxHOP_C2_0x18);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x19, Properties.LanguageResources.SdhTxHOP_C2_0x19);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x1A, Properties.LanguageResources.SdhTxHOP_C2_0x1A);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x1B, Properties.LanguageResources.SdhTxHOP_C2_0x1B);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x1C, Properties.LanguageResources.SdhTxHOP_C2_0x1C);
                // This is the same lone `_0x20` entry as in the Sonet branch, again followed by a
                // jump to `_0xCF`.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0x20, Properties.LanguageResources.SdhTxHOP_C2_0x20);
                // `_0xCF` is again isolated, with no entries between it and `_0xE1`.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xCF, Properties.LanguageResources.SdhTxHOP_C2_0xCF);
                // The `_0xE1`–`_0xFC` run begins, 28 entries as in the Sonet branch.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE1, Properties.LanguageResources.SdhTxHOP_C2_0xE1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE2, Properties.LanguageResources.SdhTxHOP_C2_0xE2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE3, Properties.LanguageResources.SdhTxHOP_C2_0xE3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE4, Properties.LanguageResources.SdhTxHOP_C2_0xE4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE5, Properties.LanguageResources.SdhTxHOP_C2_0xE5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE6, Properties.LanguageResources.SdhTxHOP_C2_0xE6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE7, Properties.LanguageResources.SdhTxHOP_C2_0xE7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE8, Properties.LanguageResources.SdhTxHOP_C2_0xE8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xE9, Properties.LanguageResources.SdhTxHOP_C2_0xE9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEA, Properties.LanguageResources.SdhTxHOP_C2_0xEA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEB, Properties.LanguageResources.SdhTxHOP_C2_0xEB);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEC, Properties.LanguageResources.SdhTxHOP_C2_0xEC);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xED, Properties.LanguageResources.SdhTxHOP_C2_0xED);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEE, Properties.LanguageResources.SdhTxHOP_C2_0xEE);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xEF, Properties.LanguageResources.SdhTxHOP_C2_0xEF);
                // This entry continues the run across the `_0xEF`/`_0xF0` boundary, as in the
                // Sonet branch.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF0, Properties.LanguageResources.SdhTxHOP_C2_0xF0);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF1, Properties.LanguageResources.SdhTxHOP_C2_0xF1);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF2, Properties.LanguageResources.SdhTxHOP_C2_0xF2);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF3, Properties.LanguageResources.SdhTxHOP_C2_0xF3);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF4, Properties.LanguageResources.SdhTxHOP_C2_0xF4);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF5, Properties.LanguageResources.SdhTxHOP_C2_0xF5);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF6, Properties.LanguageResources.SdhTxHOP_C2_0xF6);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF7, Properties.LanguageResources.SdhTxHOP_C2_0xF7);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF8, Properties.LanguageResources.SdhTxHOP_C2_0xF8);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xF9, Properties.LanguageResources.SdhTxHOP_C2_0xF9);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFA, Properties.LanguageResources.SdhTxHOP_C2_0xFA);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFB, Properties.LanguageResources.SdhTxHOP_C2_0xFB);
                // `_0xFC` closes the long run, and `_0xFD` is again omitted.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFC, Properties.LanguageResources.SdhTxHOP_C2_0xFC);
                // `_0xFE` follows the skipped `_0xFD`.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFE, Properties.LanguageResources.SdhTxHOP_C2_0xFE);
                // This is the final Sdh entry, making 50. It keeps the two branches the same size
                // and in the same order.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel._0xFF, Properties.LanguageResources.SdhTxHOP_C2_0xFF);
            }
        }
    }
}
