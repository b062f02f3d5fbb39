/*
 * Builds and serves a fixed, in-memory library of threshold values for fibre links, grouped into
 * ten committees that each hold named standards. The single instance is created on first access,
 * and the library itself is built on the first read of Committees. That build adds all ten
 * committees, keyed by the constants below, and then runs one CreateStandards_* method per
 * committee; each method looks its committee up by key and appends Standard objects to it. Each
 * standard gets an anonymous delegate that fills a ThresholdValueCollection only when invoked.
 * Every lookup method goes through Committees, so whichever is called first pays for the whole
 * build.
 */
using System;
using System.Linq;
using Ralsanex.Oltsx.Properties;

namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Object containing the standards library.
    /// </summary>
    public sealed class StandardsRepository
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        static StandardsRepository instance;

        /// <summary>
        /// Collection of committees.
        /// </summary>
        CommitteeCollection committees;

        /// <summary>
        /// Private constructor, singleton.
        /// </summary>
        private StandardsRepository()
        {
        }

        /// <summary>
        /// Gets the repository singleton.
        /// </summary>
        public static StandardsRepository Instance
        {
            // Creates the instance on the first read and returns that same object on every later
            // read. The private constructor does no work, so reading Instance is cheap. The
            // expensive part, creating every committee and standard, is deferred further until
            // something reads Committees or calls one of the lookup methods.
            get
            {
                if (instance == null)
                {
                    // The constructor leaves the committees field null, so the new object holds no
                    // data yet; the library is filled in lazily by the Committees getter.
                    instance = new StandardsRepository();
                }
                return instance;
            }
        }

        /// <summary>
        /// Finds a standard in the collection given the key.
        /// </summary>
        /// <param name="key">Standards key to find.</param>
        /// <returns>Standard with the given key, or null if not found.</returns>
        public Standard FindStandardByKey(string key)
        {
            // Reading the Committees property here is what triggers the one-time build if no other
            // member has touched it yet. So the first FindStandardByKey call on a fresh instance
            // creates all ten committees and all their standards before searching. How the key is
            // matched, and what is returned for a null or unknown key, are decided inside
            // CommitteeCollection.
            return Committees.FindStandardByKey(key);
        }

        /// <summary>
        /// Gets whether the repo has a standard of the given key name.
        /// </summary>
        /// <param name="key">Key name to find.</param>
        public bool StandardKeyExists(string key)
        {
            // Forwards in the same way as FindStandardByKey and so also triggers the build on
            // first use. It answers presence only, which suits callers that must not depend on the
            // Standard object itself; the matching rule again lives in CommitteeCollection.
            return Committees.StandardKeyExists(key);
        }

        /// <summary>
        /// Finds committee by its key.
        /// </summary>
        /// <param name="key">Key name to find.</param>
        public Committee FindCommitteeByKey(string key)
        {
            // Uses the collection's string indexer. The CreateStandards_* methods call this during
            // the build itself. That works only because the Committees getter has already stored
            // the new collection in the field before calling them: the nested read of Committees
            // then returns the partly filled collection instead of starting a second build. What
            // the indexer does with an unknown key is up to CommitteeCollection.
            return Committees[key];
        }

        /// <summary>
        /// Finds a committee given its name.
        /// </summary>
        public Committee FindCommitteeByName(string name)
        {
            // Scans the committees one by one in collection order, so the first committee whose
            // Name equals the argument wins. Names come from resources, not from the key
            // constants, so this search depends on the text the resources hold at run time. With
            // ten committees the linear cost does not matter.
            foreach (Committee com in Committees)
            {
                // String == is an ordinal, case-sensitive comparison. A null argument matches only
                // a committee whose Name is also null, because two null strings compare equal.
                if (com.Name == name)
                {
                    return com;
                }
            }
            // Reached when no name matched, including when the collection is empty. Callers must
            // handle null rather than expect an exception.
            return null;
        }

        /// <summary>
        /// Standards repository for testing against.
        /// </summary>
        public CommitteeCollection Committees
        {
            // Builds the whole library on the first read and returns the cached collection on
            // every later read. The field is assigned only here and never reset, so any change
            // made through the returned collection stays in place for as long as the singleton
            // lives. Every lookup in this class reads the library through this getter rather than
            // through the field.
            get
            {
                if (committees == null)
                {
                    // The field is assigned before any committee is added, and that order is
                    // needed. Each CreateStandards_* method calls FindCommitteeByKey, which reads
                    // this property again. Because committees is already non-null by then, the
                    // nested read skips this branch and returns the collection being filled. If
                    // the assignment came after the build, the nested read would enter the branch
                    // again and recurse.
                    committees = new CommitteeCollection();

                    // All ten committees are added before any standards are created, because each
                    // CreateStandards_* method below finds its committee by key. Each committee
                    // pairs a fixed key constant from this class with a display name read from the
                    // generated Resources class. The key stays the same while the name may vary
                    // with the resource files in use.
                    committees.Add(new Committee(CommitteeKeyANSI, Ralsanex.Oltsx.Properties.Resources.CteeNameANSI));
                    committees.Add(new Committee(CommitteeKeyATM, Ralsanex.Oltsx.Properties.Resources.CteeNameATM));
                    committees.Add(new Committee(CommitteeKeyEN, Ralsanex.Oltsx.Properties.Resources.CteeNameEN));
                    committees.Add(new Committee(CommitteeKeyGB, Ralsanex.Oltsx.Properties.Resources.CteeNameGB));
                    committees.Add(new Committee(CommitteeKeyGOST, Ralsanex.Oltsx.Properties.Resources.CteeNameGOST));
                    committees.Add(new Committee(CommitteeKeyIEEE, Ralsanex.Oltsx.Properties.Resources.CteeNameIEEE));
                    committees.Add(new Committee(CommitteeKeyISOIEC, Ralsanex.Oltsx.Properties.Resources.CteeNameISOIEC));
                    committees.Add(new Committee(CommitteeKeyJIS, Ralsanex.Oltsx.Properties.Resources.CteeNameJIS));
                    committees.Add(new Committee(CommitteeKeyPSM4, Ralsanex.Oltsx.Properties.Resources.CteeNamePSM4));
                    // The Add calls follow the alphabetical order of the key constants, ANSI
                    // through TIA. That order is the order FindCommitteeByName scans in, and the
                    // order in which the collection receives its members.
                    committees.Add(new Committee(CommitteeKeyTIA, Ralsanex.Oltsx.Properties.Resources.CteeNameTIA));

                    // Standards are created in the same alphabetical committee order. Each method
                    // adds only to its own committee, so their order relative to each other does
                    // not change the result. The one rule that must hold is that every committee
                    // has been added above before these calls run.
                    CreateStandards_ANSI();
                    CreateStandards_ATM();
                    CreateStandards_EN();
                    CreateStandards_GB();
                    CreateStandards_GOST();
                    CreateStandards_IEEE();
                    CreateStandards_ISOIEC();
                    CreateStandards_JIS();
                    CreateStandards_PSM4();
                    CreateStandards_TIA();
                }
                // After the first read, this is the only step taken: no check for changes and no
                // rebuild.
                return committees;
            }
        }

        /// <summary>
        /// Committee key for ANSI.
        /// </summary>
        public const string CommitteeKeyANSI = "ANSI";

        /// <summary>
        /// Committee key for ATM.
        /// </summary>
        public const string CommitteeKeyATM = "ATM";

        /// <summary>
        /// Committee key for European standards.
        /// </summary>
        public const string CommitteeKeyEN = "EN";

        /// <summary>
        /// Committee key for GB.
        /// </summary>
        public const string CommitteeKeyGB = "GB";

        /// <summary>
        /// Committee key for GOST.
        /// </summary>
        public const string CommitteeKeyGOST = "GOST";

        /// <summary>
        /// Committee key for IEEE
        /// </summary>
        public const string CommitteeKeyIEEE = "IEEE";

        /// <summary>
        /// Committee key for ISO/IEC.
        /// </summary>
        public const string CommitteeKeyISOIEC = "ISOIEC";

        /// <summary>
        /// Committee key for JIS.
        /// </summary>
        public const string CommitteeKeyJIS = "JIS";

        /// <summary>
        /// Committee key for PSM4/QSFP28 MSA
        /// </summary>
        public const string CommitteeKeyPSM4 = "PSM4";

        /// <summary>
        /// Committee key for TIA.
        /// </summary>
        public const string CommitteeKeyTIA = "TIA";

        /// <summary>
        /// Adds seven EN standards to the EN committee: one Cabling standard with per-component
        /// limits, then six Application standards named by channel class, OF-100 to OF-10000. Every
        /// standard in this class follows the same three steps. First it is constructed with two
        /// names, a category, the owning committee's key and a boolean flag. Then an anonymous
        /// delegate is attached that appends StandardThresholdValue entries to the collection it is
        /// given. Finally the standard is added to the committee.
        /// </summary>
        void CreateStandards_EN()
        {
            // The committee is looked up by key, not passed in, so this method can only run after
            // the Committees getter has added the EN committee. If the lookup ever gave null, the
            // committee.Key access in the next constructor call would throw a
            // NullReferenceException.
            Committee committee = FindCommitteeByKey(CommitteeKeyEN);
            // One local is reused for each standard in turn. The committee's collection keeps its
            // own reference after Add, so pointing std at the next standard does not change the
            // ones already added.
            Standard std = null;

            // Both names are the same for this Cabling standard. The owning committee is passed as
            // its key string, not as the object. The final false is passed by every standard in
            // this file except ISO/IEC 14763-3:2011.
            std = new Standard("EN50173:2011", "EN50173:2011", StandardCategory.Cabling, committee.Key, false);
            // The anonymous method is stored here, not run. Each time it is invoked it appends all
            // of these entries again to the collection it receives. A caller that invokes it twice
            // on one collection would therefore add every entry twice, unless that collection
            // refuses duplicates.
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // Connector and splice limits use Wavelength.Any because they carry one value for
                // every wavelength. They are written once per fibre grade (MultiMode, OS1, OS2)
                // rather than with a combined flag, so each grade has its own entry even though
                // the numbers are equal: 0.750 for connectors and 0.300 for splices.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.300));

                // Attenuation is given per wavelength and per grade. MultiMode gets 850 and 1300
                // (0.0035 and 0.0015). OS1 and OS2 each get 1310, 1383 and 1550, with OS1 at
                // 0.0010 and OS2 at 0.0004 at all three. A grade and wavelength pair that is not
                // listed, such as MultiMode at 1310, has no attenuation entry in this standard.
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1383, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

                // Every reflectance value in this file is negative. Here MultiMode is -20.0 and
                // both single-mode grades are -35.0.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -35.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35.0));

                // Both reference-grade connector kinds are 0.75 for every grade, the same as the
                // general ConnectorLoss above. The ISO/IEC 14763-3 editions, by contrast, set them
                // lower than their general connector loss.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.75));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.75));
            });
            // The standard is added only after its delegate is set, so the stored object already
            // has its source of values. Standards enter the committee in the order of these Add
            // calls.
            committee.Standards.Add(std);

            // Application standards like this one carry LinkLoss and LinkLength entries instead of
            // component limits. The first name carries the committee prefix. The shorter second
            // name, OF-100 CH, appears in no other committee, whereas OF-300 CH, OF-500 CH and
            // OF-2000 CH also occur under ISO/IEC, GB and JIS.
            std = new Standard("EN50173 OF-100 CH", "OF-100 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // Only MultiMode is covered: 1.85 at 850, 1.65 at 1300, and a LinkLength of
                // 100.00. A single-mode fibre type finds no entry in this standard.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 1.85));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.65));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 100.00));
            });
            committee.Standards.Add(std);

            // The OF-300, OF-500 and OF-2000 standards here share their exact numbers with the
            // same-named ISO/IEC 11801-2002, GB 50312-2007 and JIS X5150-2004 standards. These are
            // separate copies, so a change to one must be repeated in each of the others.
            std = new Standard("EN50173:2011 OF-300 CH", "OF-300 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
                // Single-mode entries use the combined SingleMode type, not OS1 or OS2 separately.
                // Both 1310 and 1550 get the same limit; 1.80 and 1.8 are the same double value.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.80));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
                // LinkLength uses Wavelength.Any, and its value matches the class in the
                // standard's name: 300.00 here, then 500.00, 2000.00, 5000.00 and 10000.00 in the
                // standards that follow.
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300.00));
            });
            committee.Standards.Add(std);

            std = new Standard("EN50173:2011 OF-500 CH", "OF-500 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // Each longer class raises the loss limits. MultiMode at 850 goes 2.55, 3.25, 8.50
                // for OF-300, OF-500 and OF-2000; at 1300 it goes 1.95, 2.25, 4.50. SingleMode
                // goes 1.80, 2.0, 3.50.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500.00));
            });
            committee.Standards.Add(std);

            std = new Standard("EN50173:2011 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // OF-2000 has the largest multimode loss limit in this method, 8.50 at 850. It is
                // also the last EN class with multimode entries.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.00));
            });
            committee.Standards.Add(std);

            // OF-5000 and OF-10000 list only OS2. Each uses one value for both 1310 and 1550: 4.0
            // for OF-5000 and 6.0 for OF-10000. There are no MultiMode, OS1 or SingleMode entries
            // in either.
            std = new Standard("EN50173:2011 OF-5000 CH", "OF-5000 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 4.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1550, 4.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 5000.00));
            });
            committee.Standards.Add(std);

            std = new Standard("EN50173:2011 OF-10000 CH", "OF-10000 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1550, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 10000.00));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds ten ISO/IEC standards. Six are Cabling standards: the ISO/IEC 14763-3 editions
        /// 2014, 2012, 2011 and 2006, and the ISO/IEC 11801 editions 2010 and 2002. The other four
        /// are Application standards: three ISO/IEC 11801-2002 channel classes and FDDI. The key
        /// constant is ISOIEC without a slash, while the standard names keep the slash.
        /// </summary>
        void CreateStandards_ISOIEC()
        {
            Committee committee = FindCommitteeByKey(CommitteeKeyISOIEC);

            Standard std = null;

            // The newest 14763-3 edition. Besides the usual component kinds, it is the only
            // standard in this file with DynamicLinkLossOffset entries.
            std = new Standard("ISO/IEC 14763-3:2014", "ISO/IEC 14763-3:2014", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.300));

                // Attenuation lists only OS2 at 1383, with no OS1 entry there, unlike
                // EN50173:2011, which lists both grades at 1383. The 14763-3 editions from 2011
                // and 2012 and 11801-2010 have the same gap.
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

                // The reference-grade limits are below the 0.750 general connector loss. RefToRef
                // is 0.10 for MultiMode and 0.20 for OS1 and OS2. RefToStd is 0.50 for MultiMode
                // and 0.75 for the single-mode grades. The 2012 and 2011 editions keep these
                // RefToRef values but use smaller RefToStd values, 0.30 and 0.50.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.10));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.20));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.20));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.75));

                // One value, -0.16, for both OS1 and OS2, and no MultiMode entry, so a multimode
                // lookup finds no offset in this standard. Because this kind appears nowhere else
                // in the file, any change to how offsets are consumed affects only this standard.
                v.Add(new StandardThresholdValue(ValueKind.DynamicLinkLossOffset, FiberTypes.OS1, Wavelength.Any, -0.16));
                v.Add(new StandardThresholdValue(ValueKind.DynamicLinkLossOffset, FiberTypes.OS2, Wavelength.Any, -0.16));
            });
            committee.Standards.Add(std);
            // Its value list matches the 2011 edition below entry for entry. The two standards
            // differ only in their names and in the final constructor argument, so a change to the
            // values must be made in both places.
            std = new Standard("ISO/IEC 14763-3:2012", "ISO/IEC 14763-3:2012", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.300));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.10));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.20));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.20));

                // RefToStd here is 0.30 for MultiMode and 0.50 for OS1 and OS2. These are the
                // values that separate the 2012 edition from 2014.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.50));
            });
            committee.Standards.Add(std);

            // The only standard in the file constructed with true as the last argument. Its values
            // match the 2012 edition exactly, so that flag is the only data difference between the
            // two.
            std = new Standard("ISO/IEC 14763-3:2011", "ISO/IEC 14763-3:2011", StandardCategory.Cabling, committee.Key, true);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.300));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.10));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.20));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.20));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.50));
            });
            committee.Standards.Add(std);

            // Lists only the combined MultiMode and SingleMode types, not OS1 and OS2. Both
            // reference-grade connector kinds are 0.75, equal to its general connector loss.
            std = new Standard("ISO/IEC 14763-3:2006", "ISO/IEC 14763-3:2006", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.300));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                // Single-mode attenuation is 0.0010 at both 1310 and 1550, and there is no 1383
                // entry.
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0010));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);

            // Repeats the 14763-3:2012 component values and adds ConnectorReflectance: -20.0 for
            // MultiMode and -35.0 for OS1 and OS2. It is the only ISO/IEC Cabling standard here
            // with reflectance limits.
            std = new Standard("ISO/IEC 11801-2010", "ISO/IEC 11801-2010", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -35.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35.0));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.10));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.20));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.20));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.50));
            });
            committee.Standards.Add(std);

            // A Cabling standard that also carries LinkLength entries, 2000.000 for MultiMode and
            // for SingleMode. No other Cabling standard in this file has a length entry.
            std = new Standard("ISO/IEC 11801-2002", "ISO/IEC 11801-2002", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0010));

                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000.000));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.000));

                // Reference-grade connector limits equal the 0.75 general connector loss, as in
                // 14763-3:2006.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);

            // The three ISO/IEC 11801-2002 channel classes repeat the EN, GB and JIS figures for
            // OF-300, OF-500 and OF-2000. The first name carries the ISO/IEC prefix; the second
            // matches the other committees' copies.
            std = new Standard("ISO/IEC 11801-2002 OF-300 CH", "OF-300 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.80));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300.00));
            });
            committee.Standards.Add(std);
            std = new Standard("ISO/IEC 11801-2002 OF-500 CH", "OF-500 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500.00));
            });
            committee.Standards.Add(std);
            std = new Standard("ISO/IEC 11801-2002 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.00));
            });
            committee.Standards.Add(std);

            // FDDI combines grades with bitwise OR. OM1 alone gets 11.0 at 1300, while one entry
            // covering OM2 through OM5 gets 6.3. If a new multimode grade were added to
            // FiberTypes, it would have to be put into one of these combined entries to be
            // covered.
            std = new Standard("FDDI (ISO/IEC)", "FDDI", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 11.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 6.3));
                // SingleMode gets 10 at 1310. The same 2000.0 length is given separately for OM1,
                // the OM2 to OM5 group and SingleMode.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 10));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds five GB 50312-2007 standards. Fiber Link and Outside Plant are Cabling standards,
        /// and OF-300, OF-500 and OF-2000 are Application standards. The pattern is the same as the
        /// other committees: construct, attach the delegate, add.
        /// </summary>
        void CreateStandards_GB()
        {
            Committee committee = FindCommitteeByKey(CommitteeKeyGB);
            Standard std = null;

            // The Fiber Link values match the MultiMode/SingleMode component set also used by JIS
            // X5150-2004, GOST 53245-2008 Inside Plant and ISO/IEC 14763-3:2006. That set is 0.75
            // connector, 0.30 splice, 0.0035 and 0.0015 multimode attenuation, 0.0010 single-mode
            // attenuation, and 0.75 for both reference-grade kinds.
            std = new Standard("GB 50312-2007 Fiber Link", "GB 50312-2007 Fiber Link", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0010));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);
            // Outside Plant is single-mode only. Its attenuation is 0.0005 at 1310 and 1550, half
            // of Fiber Link's 0.0010, and it has no multimode entries. GOST 53245-2008 Outside
            // Plant uses the same numbers.
            std = new Standard("GB 50312-2007 Outside Plant", "GB 50312-2007 Outside Plant", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);

            // The GB channel classes have the same numbers as the EN, ISO/IEC and JIS standards
            // with the same second name.
            std = new Standard("GB 50312-2007 OF-300 CH", "OF-300 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
                // 1.8 here and 1.80 in the other committees are the same double value.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.8));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300.0));
            });
            committee.Standards.Add(std);

            std = new Standard("GB 50312-2007 OF-500 CH", "OF-500 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500.0));
            });
            committee.Standards.Add(std);

            // OF-2000: 8.50 and 4.50 for MultiMode at 850 and 1300, 3.50 for SingleMode at both
            // 1310 and 1550, and 2000.0 length for both types.
            std = new Standard("GB 50312-2007 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds four JIS X5150-2004 standards: one Cabling standard with the common
        /// MultiMode/SingleMode component limits, and the three OF channel classes it shares with
        /// EN, ISO/IEC and GB.
        /// </summary>
        void CreateStandards_JIS()
        {
            // Needs the JIS committee to exist already, as every CreateStandards_* method needs
            // its own committee; the Committees getter adds it before calling this method.
            Committee committee = FindCommitteeByKey(CommitteeKeyJIS);
            Standard std = null;

            std = new Standard("JIS X5150-2004", "JIS X5150-2004", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0010));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);

            // OF-300 CH: 2.55 and 1.95 for MultiMode at 850 and 1300, 1.80 for SingleMode at 1310
            // and 1550, and 300.00 length for both types.
            std = new Standard("JIS X5150-2004 OF-300 CH", "OF-300 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.80));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300.00));
            });
            committee.Standards.Add(std);

            std = new Standard("JIS X5150-2004 OF-500 CH", "OF-500 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500.00));
            });
            committee.Standards.Add(std);

            // OF-2000 CH: the same numbers as the EN, ISO/IEC and GB copies; any change belongs in
            // all four.
            std = new Standard("JIS X5150-2004 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.00));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds six TIA Cabling standards in two sets of three variants: Inside Plant, Outside
        /// Plant and Outside Plant CATV. TIA-568-C.3 uses the combined MultiMode and SingleMode
        /// types. TIA-568.3-D uses OM and OS grades. All six carry ConnectorReflectance limits,
        /// which the GB, JIS and GOST Cabling standards do not.
        /// </summary>
        void CreateStandards_TIA()
        {
            Committee committee = FindCommitteeByKey(CommitteeKeyTIA);
            Standard std = null;

            std = new Standard("TIA-568-C.3 Inside Plant", "TIA-568-C.3 Inside Plant", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0010));

                // Reflectance is -20.0 for MultiMode and -26.0 for SingleMode. C.3 Outside Plant
                // also uses -26.0 for SingleMode; the CATV variant uses -55.0.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);
            // Outside Plant has no multimode entries and uses 0.0005 single-mode attenuation, as
            // the GB and GOST outside-plant standards do.
            std = new Standard("TIA-568-C.3 Outside Plant", "TIA-568-C.3 Outside Plant", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);
            // Differs from the preceding Outside Plant standard only in its reflectance limit of
            // -55.0; every other entry is the same.
            std = new Standard("TIA-568-C.3 Outside Plant CATV", "TIA-568-C.3 Outside Plant CATV", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -55.0));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);

            // 568.3-D splits multimode into two OR-combined groups, OM1|OM2 and OM3|OM4|OM5. The
            // groups have the same values everywhere except attenuation at 850, where they are
            // 0.0035 and 0.0030.
            std = new Standard("TIA-568.3-D (Inside Plant)", "TIA-568.3-D (Inside Plant)", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.750));

                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.300));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM1 | FiberTypes.OM2, 850, 0.0035));
                // This 0.0030 value is the only entry where the two multimode groups differ.
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 0.0030));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM1 | FiberTypes.OM2, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 0.0015));
                // Single-mode inside plant uses the combined SingleMode type rather than OS1 and
                // OS2. It adds a 1383 entry, with 0.0010 at all three wavelengths.
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1383, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0010));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -35.0));

                // Reference-grade connector limits here are 0.30 for both multimode groups and
                // 0.50 for SingleMode, below the 0.750 general connector loss. In the three C.3
                // standards above, both kinds were 0.75.
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.50));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.50));
            });
            committee.Standards.Add(std);
            // Outside Plant in 568.3-D switches to OS1 and OS2. Attenuation at 1310, 1383 and 1550
            // is 0.0005 for OS1 and 0.0004 for OS2, and reflectance is -35.0. The CATV variant
            // that follows differs only in its -55.0 reflectance.
            std = new Standard("TIA-568.3-D (Outside Plant)", "TIA-568.3-D (Outside Plant)", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.300));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1383, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -35.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35.0));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.50));
            });
            committee.Standards.Add(std);
            // Every value matches the 568.3-D Outside Plant standard except ConnectorReflectance,
            // -55.0 for both OS grades.
            std = new Standard("TIA-568.3-D (Outside Plant CATV)", "TIA-568.3-D (Outside Plant CATV)", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.750));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.300));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.300));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1383, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -55.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -55.0));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.50));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds four GOST 53245-2008 standards: Inside Plant and Outside Plant as Cabling, then
        /// Horizontal Subsystem and With Consolidation Point as multimode-only Application
        /// standards.
        /// </summary>
        void CreateStandards_GOST()
        {
            Committee committee = FindCommitteeByKey(CommitteeKeyGOST);
            Standard std = null;

            // Inside Plant uses the common component set seen in GB Fiber Link and JIS X5150-2004,
            // with no reflectance limits.
            std = new Standard("GOST 53245-2008 Inside Plant", "GOST 53245-2008 Inside Plant", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.30));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0010));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0010));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);
            // Outside Plant matches GB 50312-2007 Outside Plant number for number.
            std = new Standard("GOST 53245-2008 Outside Plant", "GOST 53245-2008 Outside Plant", StandardCategory.Cabling, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.30));

                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
                v.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            });
            committee.Standards.Add(std);

            // Both GOST Application standards set LinkLength to 90.0 and use one loss value for
            // both 850 and 1300: 2.0 here and 2.75 with a consolidation point. The loss limit is
            // the only difference between them.
            std = new Standard("GOST 53245-2008 Horizontal Subsystem", "GOST 53245-2008 Horizontal Subsystem", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 90.0));
            });
            committee.Standards.Add(std);

            std = new Standard("GOST 53245-2008 With Consolidation Point", "GOST 53245-2008 With Consolidation Point", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.75));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.75));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 90.0));
            });
            committee.Standards.Add(std);
        }


        /// <summary>
        /// Adds twenty-nine IEEE-named Application standards, from 10BASE to 100GBASE. Each has
        /// LinkLoss and LinkLength. All but the first five also have ConnectorReflectance: -20.0
        /// for every multimode group and -26.0 for every single-mode entry. Four 40GBASE variants
        /// add MinLinkLoss. Multimode is given either as the combined MultiMode type or split into
        /// OM grades, depending on whether the limits differ by grade.
        /// </summary>
        void CreateStandards_IEEE()
        {
            Committee committee = FindCommitteeByKey(CommitteeKeyIEEE);
            Standard std = null;

            // 100BASE-FX and its half-duplex variant share loss limits: 11.0 for OM1 and 6.3 for
            // OM2 to OM5, both at 1300. They differ only in LinkLength, 2000.0 against 412.0.
            std = new Standard("100BASE-FX (IEEE)", "100BASE-FX", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 11.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 6.3));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("100BASE-FX Half-Duplex (IEEE)", "100BASE-FX Half-Duplex", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 11.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 6.3));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 412.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 412.0));
            });
            committee.Standards.Add(std);
            // 10BASE-FB and 10BASE-FL have identical values: 12.50 for OM1 and 7.8 for OM2 to OM5
            // at 850, with a 2000.0 length for both groups.
            std = new Standard("10BASE-FB (IEEE)", "10BASE-FB", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 12.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 7.8));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("10BASE-FL (IEEE)", "10BASE-FL", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 12.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 7.8));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
            // Uses the combined MultiMode type, so one entry each covers every multimode grade:
            // 4.00 loss at 850 and 300.0 length. There is no reflectance entry.
            std = new Standard("10/100BASE-SX (IEEE)", "10/100BASE-SX", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 4.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300.0));
            });
            committee.Standards.Add(std);
            // 100BASE-LX10 is single-mode only: 6.00 at 1310, -26.0 reflectance, 10000.0 length.
            // The BX10 variant that follows adds a 1550 entry of 5.50 next to 6.00 at 1310.
            // 1000BASE-BX10 later repeats the BX10 numbers.
            std = new Standard("100BASE-LX10 (IEEE)", "100BASE-LX10", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.00));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("100BASE-BX10 (IEEE)", "100BASE-BX10", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 5.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // Here the OM1 loss limit (2.6) is lower than the limit for the OM2 to OM5 group
            // (3.56), the reverse of the 100BASE-FX entries. Lengths are 275.0 and 550.0.
            std = new Standard("1000BASE-SX (IEEE)", "1000BASE-SX", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.6));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 3.56));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 275.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 550.0));
            });
            committee.Standards.Add(std);
            // 1000BASE-LX mixes combined MultiMode (2.35 at 1300, 550.0 length) with SingleMode
            // (4.57 at 1310, 5000.0 length). The LX10 standard that follows raises these to 2.40
            // and 6.00, with a single-mode length of 10000.0.
            std = new Standard("1000BASE-LX (IEEE)", "1000BASE-LX", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.35));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 4.57));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 550.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 5000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("1000BASE-LX10 (IEEE)", "1000BASE-LX10", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.40));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.00));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 550.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("1000BASE-BX10 (IEEE)", "1000BASE-BX10", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.00));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 5.50));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // 10GBASE-S lists OM1, OM2 and OM3 separately and combines OM4|OM5. Losses at 850 are
            // 2.4, 2.30, 2.60 and 2.90; lengths grow from 33.0 to 82.0, 300.0 and 400.0.
            // Reflectance is -20.0 for every group but is still written as four separate entries.
            std = new Standard("10GBASE-S (IEEE)", "10GBASE-S", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.4));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.30));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 2.60));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 2.90));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 33.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 82.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 300.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 400.0));
            });
            committee.Standards.Add(std);

            // LX4 covers three fibre groups at once: OM1 with 2.5 and OM2 to OM5 with 2.0, both at
            // 1300, and SingleMode with 6.3 at 1310. Each group has its own reflectance and length
            // entries, with 300.0 for multimode and 10000.0 for single-mode.
            std = new Standard("10GBASE-LX4 (IEEE)", "10GBASE-LX4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 2.5));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.3));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 300.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 300.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // 10GBASE-L: 6.2 at 1310, -26.0 reflectance and 10000.0 length, on SingleMode only.
            std = new Standard("10GBASE-L (IEEE)", "10GBASE-L", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.2));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // LRM covers all multimode grades through the combined type: 1.9 at 1300 and 220.0
            // length.
            std = new Standard("10GBASE-LRM (IEEE)", "10GBASE-LRM", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.9));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 220.0));
            });
            committee.Standards.Add(std);
            // 802.3ae-2002
            std = new Standard("10GBASE-E (IEEE)", "10GBASE-E", StandardCategory.Application, committee.Key, false);
            // 10GBASE-E allows 11.4 at 1550 over 30000.0. The >30 km variant that follows has a
            // lower loss limit, 10.9, and a longer length, 40000.0.
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 11.4));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 30000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("10GBASE-E >30 km (IEEE)", "10GBASE-E >30 km", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 10.9));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 40000.0));
            });
            committee.Standards.Add(std);
            // 40GBASE-SR4 and 100GBASE-SR10 carry the same numbers: 1.9 for OM3 and 1.5 for
            // OM4|OM5 at 850, with lengths 100.0 and 150.0. 100GBASE-SR4 differs, with 1.8 and 1.9
            // and lengths 70.0 and 100.0. None of the three lists OM1 or OM2.
            std = new Standard("40GBASE-SR4 (IEEE)", "40GBASE-SR4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.9));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 1.5));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 100.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 150.0));
            });
            committee.Standards.Add(std);
            // Its only LinkLoss entry is at 1550 rather than 1310: 4.0 over 2000.0.
            std = new Standard("40GBASE-FR (IEEE)", "40GBASE-FR", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 4.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
            // 40GBASE-LR4: 6.7 at 1310 over 10000.0. 100GBASE-LR4 later in this method differs
            // only by its 6.3 loss.
            std = new Standard("40GBASE-LR4 (IEEE)", "40GBASE-LR4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.7));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // ER4 adds a MinLinkLoss entry of 9 at 1310 next to its LinkLoss of 18.5. This
            // standard and the three that follow are the only ones in the file with MinLinkLoss;
            // how that kind is applied is up to the code that reads these values.
            std = new Standard("40GBASE-ER4 (IEEE)", "40GBASE-ER4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18.5));
                v.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 9));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 30000.0));
            });
            committee.Standards.Add(std);
            // Same loss entries as plain ER4, MinLinkLoss included; only the LinkLength differs,
            // 40000.0 against 30000.0.
            std = new Standard("40GBASE-ER4 >30 km (IEEE)", "40GBASE-ER4 >30 km", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18.5));
                v.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 9));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 40000.0));
            });
            committee.Standards.Add(std);
            // The cross-paired variants use other pairs: LR4 to ER4 has MinLinkLoss 7.5 with
            // LinkLoss 14.2, and ER4 to LR4 has 2.2 with 11. Both use a 10000.0 length.
            std = new Standard("40GBASE-LR4 -> ER4 (IEEE)", "40GBASE-LR4 -> ER4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 14.2));
                v.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 7.5));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("40GBASE-ER4 -> LR4 (IEEE)", "40GBASE-ER4 -> LR4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 11));
                v.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 2.2));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("100GBASE-SR4 (IEEE)", "100GBASE-SR4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.8));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 1.9));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 70.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 100.0));
            });
            committee.Standards.Add(std);
            std = new Standard("100GBASE-SR10 (IEEE)", "100GBASE-SR10", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.9));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 1.5));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 100.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 150.0));
            });
            committee.Standards.Add(std);
            std = new Standard("100GBASE-LR4 (IEEE)", "100GBASE-LR4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.3));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // 100GBASE-ER4 keeps 18.0 at 1310 for both the 30000.0 and 40000.0 variants. Unlike
            // 40GBASE-ER4, it has no MinLinkLoss entry.
            std = new Standard("100GBASE-ER4 (IEEE)", "100GBASE-ER4", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 30000.0));
            });
            committee.Standards.Add(std);
            std = new Standard("100GBASE-ER4 >30 km (IEEE)", "100GBASE-ER4 >30 km", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 40000.0));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds thirty-two Fibre Channel standards under the ANSI committee, all Application
        /// standards named by rate, media and variant code. Each has LinkLoss, ConnectorReflectance
        /// and LinkLength entries. Reflectance is -20.0 for every multimode group and -26.0 for
        /// every single-mode entry. For every one of them the two name arguments are the same
        /// string.
        /// </summary>
        void CreateStandards_ANSI()
        {
            Committee committee = FindCommitteeByKey(CommitteeKeyANSI);
            Standard std = null;

            // 12-MM-LE-I uses the combined MultiMode type: 6.0 at 1300 and 1500.0 length.
            std = new Standard("Fibre Channel 12-MM-LE-I (133)", "Fibre Channel 12-MM-LE-I (133)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 1500.0));
            });
            committee.Standards.Add(std);

            // 25-MM-LE-I lists only OM1. It has the same 6.0 loss and 1500.0 length as the
            // combined multimode entry before it, so OM2 and higher grades find no entry here.
            std = new Standard("Fibre Channel 25-MM-LE-I (266)", "Fibre Channel 25-MM-LE-I (266)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 1500.0));
            });
            committee.Standards.Add(std);

            // 25-MM-SL-I gives 12.0 at 850 to both OM1 and the OM2 to OM5 group, but different
            // lengths: 700.0 and 2000.0.
            std = new Standard("Fibre Channel 25-MM-SL-I (266 SWL)", "Fibre Channel 25-MM-SL-I (266 SWL)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 12.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 12.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 700.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);

            // The 2 km and 10 km variants share the base name and differ in loss (6.0 against
            // 14.0) and length (2000.0 against 10000.0). The suffix in parentheses is what keeps
            // their names apart.
            std = new Standard("Fibre Channel 25-SM-LL-I (2 km)", "Fibre Channel 25-SM-LL-I (2 km)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 25-SM-LL-I (10 km)", "Fibre Channel 25-SM-LL-I (10 km)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 14.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);

            // 50-MM-SL-I follows the 25-MM-SL-I layout with 8.0 loss for both groups and lengths
            // of 350.0 and 1000.0.
            std = new Standard("Fibre Channel 50-MM-SL-I (531 SWL)", "Fibre Channel 50-MM-SL-I (531 SWL)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 8.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 8.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 350.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 1000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 50-SM-LL-I", "Fibre Channel 50-SM-LL-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 14.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);

            // From here on, multimode entries often split OM1, OM2 and the higher grades into
            // separate groups because their limits differ. Here the losses at 850 are 3.0, 3.85
            // and 4.62, with lengths 300.0, 500.0 and 860.0.
            std = new Standard("Fibre Channel 100-MM-SN-I", "Fibre Channel 100-MM-SN-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 3.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 3.85));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 4.62));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 300.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 500.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 860.0));
            });
            committee.Standards.Add(std);

            // 100-SM-LC-L: 7.8 at 1310 over 10000.0, the same as the 200 and 400 LC-L entries
            // below.
            std = new Standard("Fibre Channel 100-SM-LC-L", "Fibre Channel 100-SM-LC-L", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.8));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);

            // The LL-V variants at rates 100 and 200 have the longest reach in the file: 50000.0
            // with 18.5 at 1550.
            std = new Standard("Fibre Channel 100-SM-LL-V", "Fibre Channel 100-SM-LL-V", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 18.5));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 50000.0));
            });
            committee.Standards.Add(std);

            // 200-MM-SN-I keeps the three-group split, with 2.1, 2.62 and 3.31 at 850 and lengths
            // 150.0, 300.0 and 500.0.
            std = new Standard("Fibre Channel 200-MM-SN-I", "Fibre Channel 200-MM-SN-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.1));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.62));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 3.31));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 150.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 300.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 500.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 200-SM-LC-L", "Fibre Channel 200-SM-LC-L", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.8));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 200-SM-LL-V", "Fibre Channel 200-SM-LL-V", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 18.5));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 50000.0));
            });
            committee.Standards.Add(std);

            // 400-MM-SN-I also separates OM3 from OM4|OM5, giving four multimode groups. Losses at
            // 850 are 1.78, 2.06, 2.88 and 2.95, and lengths are 70.0, 150.0, 380.0 and 400.0.
            std = new Standard("Fibre Channel 400-MM-SN-I", "Fibre Channel 400-MM-SN-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 1.78));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.06));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 2.88));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 2.95));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 70.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 150.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 380.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 400.0));
            });
            committee.Standards.Add(std);

            // 400-SM-LC-M is a shorter single-mode entry: 4.8 at 1310 over 4000.0. The LC-L
            // entries from 100 to 1600 all use 10000.0, with 7.8 for rates 100 to 400 and 6.4 for
            // 800 and 1600.
            std = new Standard("Fibre Channel 400-SM-LC-M", "Fibre Channel 400-SM-LC-M", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 4.8));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 4000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 400-SM-LC-L", "Fibre Channel 400-SM-LC-L", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.8));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // 800-MM-SN-S covers only OM2 (1.68 over 50.0). 800-MM-SN-I covers only OM3 and
            // OM4|OM5. Neither has an OM1 entry.
            std = new Standard("Fibre Channel 800-MM-SN-S", "Fibre Channel 800-MM-SN-S", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 1.68));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 50.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 800-MM-SN-I", "Fibre Channel 800-MM-SN-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 2.04));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 2.19));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 150.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 190.0));
            });
            committee.Standards.Add(std);

            // 800-SM-LC-I: 2.6 at 1310 over 1400.0.
            std = new Standard("Fibre Channel 800-SM-LC-I", "Fibre Channel 800-SM-LC-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2.6));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 1400.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 800-SM-LC-L", "Fibre Channel 800-SM-LC-L", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.4));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // The 1200 multimode variants carry a (10G) suffix. SN-I uses the same OM1 loss of 2.4
            // and lengths of 33.0, 82.0 and 300.0 as 10GBASE-S. Its OM2 loss is 2.20 against 2.30
            // there, and it merges OM3 to OM5 into one group at 2.60.
            std = new Standard("Fibre Channel 1200-MM-SN-I (10G)", "Fibre Channel 1200-MM-SN-I (10G)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.4));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.20));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 2.60));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 33.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 82.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 300.0));
            });
            committee.Standards.Add(std);

            // SN4-I has higher multimode limits than SN-I: 2.7, 2.50 and 3.70, with lengths 118.0,
            // 290.0 and 550.0.
            std = new Standard("Fibre Channel 1200-MM-SN4-I (10G)", "Fibre Channel 1200-MM-SN4-I (10G)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.7));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.50));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 3.70));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 118.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 290.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 550.0));
            });
            committee.Standards.Add(std);

            // SN4P-I: 1.9, 2.4 and 2.60 with lengths 75.0, 150.0 and 300.0.
            std = new Standard("Fibre Channel 1200-MM-SN4P-I (10G)", "Fibre Channel 1200-MM-SN4P-I (10G)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 1.9));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.4));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 2.60));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 75.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 150.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 300.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 1200-SM-LL-L (10G)", "Fibre Channel 1200-SM-LL-L (10G)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);

            // 1200-MM-LC4-L is, apart from the two LE-I entries, the only multimode Fibre Channel
            // standard at 1300. It gives 2.4 for OM1 and 1.9 for OM2 to OM5, both over 290.0.
            std = new Standard("Fibre Channel 1200-MM-LC4-L (10G)", "Fibre Channel 1200-MM-LC4-L (10G)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 2.4));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 1.9));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 290.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 290.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 1200-SM-LC4-L (10G)", "Fibre Channel 1200-SM-LC4-L (10G)", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);
            // 1600-MM-SN-S leaves out OM1 and uses one OM2 to OM5 group for all three kinds: 1.63
            // at 850 with a 35.0 length.
            std = new Standard("Fibre Channel 1600-MM-SN-S", "Fibre Channel 1600-MM-SN-S", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 850, 1.63));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 35.0));
            });
            committee.Standards.Add(std);

            // 1600-MM-SN-I: 1.86 for OM3 and 1.95 for OM4|OM5 at 850, with lengths 100.0 and
            // 125.0.
            std = new Standard("Fibre Channel 1600-MM-SN-I", "Fibre Channel 1600-MM-SN-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.86));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 1.95));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 100.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 125.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 1600-SM-LC-L", "Fibre Channel 1600-SM-LC-L", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.4));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000.0));
            });
            committee.Standards.Add(std);

            // The only entry in the file at wavelength 1490: 2.6 loss over 2000.0. A lookup that
            // asks only for 1310 or 1550 finds no LinkLoss for this standard.
            std = new Standard("Fibre Channel 1600-SM-LZ-I", "Fibre Channel 1600-SM-LZ-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1490, 2.6));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
            // 3200-MM-SN-S lists OM2 and OM3, and 3200-MM-SN-I lists only OM4|OM5. Together they
            // cover OM2 to OM5 with no group in both.
            std = new Standard("Fibre Channel 3200-MM-SN-S", "Fibre Channel 3200-MM-SN-S", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.02));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.87));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 70.0));
            });
            committee.Standards.Add(std);

            std = new Standard("Fibre Channel 3200-MM-SN-I", "Fibre Channel 3200-MM-SN-I", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4 | FiberTypes.OM5, 850, 1.86));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, -20.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 100.0));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds the two 100G-PSM4 standards. Both are OS2-only Application standards with 3.26 at
        /// 1310 and -35.0 reflectance; they differ only in LinkLength, 500.0 and 2000.0.
        /// </summary>
        void CreateStandards_PSM4()
        {
            // Needs the PSM4 committee to exist already; the Committees getter adds it before
            // calling this method.
            Committee committee = FindCommitteeByKey(CommitteeKeyPSM4);
            Standard std = null;

            std = new Standard("100G-PSM4 2.0", "100G-PSM4 2.0", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // OS2 is the only fibre type listed, so whether OS1 or the combined SingleMode
                // type matches these entries depends on how the consuming code compares FiberTypes
                // flags.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 3.26));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 500.0));
            });
            committee.Standards.Add(std);

            std = new Standard("100G-PSM4 2.0 >500 m", "100G-PSM4 2.0 >500 m", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 3.26));
                v.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
        }

        /// <summary>
        /// Adds five ATM standards: ATM52, ATM155 and ATM622, plus SWL variants of 155 and 622.
        /// None has reflectance entries. Each lists LinkLoss and LinkLength for OM1 and SingleMode;
        /// the non-SWL ones also list the combined OM2 to OM5 group.
        /// </summary>
        void CreateStandards_ATM()
        {
            Committee committee = FindCommitteeByKey(CommitteeKeyATM);
            Standard std = null;

            std = new Standard("ATM52", "ATM52", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // ATM52 and ATM155 share their multimode limits: 10.0 for OM1, 5.3 for OM2 to OM5,
                // and 2000.0 length. They differ only in single-mode loss, 10.0 against 7.0.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 10.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 5.3));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 10.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("ATM155", "ATM155", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 10.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 5.3));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 2000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);

            // The SWL variants list OM1 at 850 and SingleMode at 1310, with no entry for OM2 to
            // OM5. The 7d literal is the double 7.0, the same value as 7.0 written elsewhere.
            std = new Standard("ATM155 SWL", "ATM155 SWL", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 7.2));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7d));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 1000.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("ATM622", "ATM622", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // ATM622 lowers the multimode limits to 6.0 for OM1 and 2.0 for OM2 to OM5, with
                // 500.0 length. It keeps the 7.0 single-mode loss and 2000.0 single-mode length of
                // ATM155.
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 6.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, 1300, 2.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 500.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5, Wavelength.Any, 500.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);

            std = new Standard("ATM622 SWL", "ATM622 SWL", StandardCategory.Application, committee.Key, false);
            std.ValuesDelegate = new ThresholdValuesDelegate(delegate(ThresholdValueCollection v)
            {
                // ATM622 SWL: 4.0 at 850 over 300.0 on OM1, and the same single-mode figures as
                // ATM155 SWL (7.0 at 1310 over 2000.0).
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 4.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7d));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 300.0));
                v.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000.0));
            });
            committee.Standards.Add(std);
        }
    }
}
