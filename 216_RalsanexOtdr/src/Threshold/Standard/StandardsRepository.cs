/*
 * Builds one in-memory catalogue of threshold standards, grouped under ten committees, and serves
 * it to every caller of the shared instance. The first read of Committees creates the ten
 * Committee objects, with keys from the constants below and names from Resources. It then runs the
 * ten CreateStandards_ methods; each looks its committee up by key and appends Standard objects to
 * that committee's Standards. Each Standard gets a category and an anonymous delegate that adds
 * StandardThresholdValue entries, keyed by value kind, fiber type and wavelength, to whatever
 * ThresholdValueCollection later code passes it. Every public lookup goes through Committees, so
 * whichever lookup runs first pays for building the whole catalogue.
 */
namespace Ralsanex.Otdr.Threshold.Standard {
	using Ralsanex.Otdr;
	using Ralsanex.Otdr.Value;
	using Ralsanex.Kernos.Platform;
	using Ralsanex.Otdr.Properties;
	using System;
	using System.Linq;

	/// <summary>
	/// Sealed, and its only constructor is private, so Instance is the one way to obtain a
	/// repository. All catalogue state lives in the committees field of that single object.
	/// </summary>
	public sealed class StandardsRepository {
		/// <summary>
		/// These keys are used twice: when the committees are created in the Committees getter, and
		/// when each CreateStandards_ method looks its committee up again. If a key is changed in
		/// only one of those places, FindCommitteeByKey no longer finds the committee that the
		/// matching CreateStandards_ method expects. They are public const, so their text is
		/// compiled into any other assembly that reads them. A changed value reaches such an
		/// assembly only when that assembly is rebuilt.
		/// </summary>
		public const string CommitteeKeyANSI = "ANSI";
		public const string CommitteeKeyATM = "ATM";
		public const string CommitteeKeyEN = "EN";
		public const string CommitteeKeyGB = "GB";
		public const string CommitteeKeyGOST = "GOST";
		public const string CommitteeKeyIEEE = "IEEE";
		public const string CommitteeKeyISOIEC = "ISOIEC";
		public const string CommitteeKeyJIS = "JIS";
		public const string CommitteeKeyPSM4 = "PSM4";
		public const string CommitteeKeyTIA = "TIA";
		
		#region singleton
		
		/// <summary>
		/// Starts null and is set on the first read of Instance. Nothing in this class clears it,
		/// so the same object, and the catalogue it builds, lasts for the rest of the process.
		/// </summary>
		private static StandardsRepository instance = null;
		
		/// <summary>
		/// Private, so code outside this class cannot create a second repository with its own
		/// separate copy of the catalogue.
		/// </summary>
		private StandardsRepository() {}
		
		/// <summary>
		/// Creates the object on first read, but not its catalogue. The catalogue is built later,
		/// on the first read of Committees or the first call to any lookup method below.
		/// </summary>
		public static StandardsRepository Instance {
			get {
				if (instance == null) {
					instance = new StandardsRepository();
				}
				
				return instance;
			}
		}
		
		#endregion
		
		#region public
		
		/// <summary>
		/// Forwards to the collection's own search. Reading Committees here builds the entire
		/// catalogue on the first call. CommitteeCollection.FindStandardByKey, not this method,
		/// decides what is returned for a key that no standard carries.
		/// </summary>
		public Standard FindStandardByKey(string key) {
			return Committees.FindStandardByKey(key);
		}
		
		/// <summary>
		/// Uses the same forwarding as FindStandardByKey, so a key can be tested before it is
		/// fetched. It also triggers the full build if it is the first lookup made.
		/// </summary>
		public bool StandardKeyExists(string key) {
			return Committees.StandardKeyExists(key);
		}
		
		/// <summary>
		/// Every CreateStandards_ method calls this while the Committees getter is still running.
		/// It does not start a second build, because the committees field is already assigned by
		/// then. For a key outside the ten constants, the result depends on the CommitteeCollection
		/// indexer.
		/// </summary>
		public Committee FindCommitteeByKey(string key) {
			return Committees[key];
		}
		
		/// <summary>
		/// Scans the committees in collection order and returns the first one whose Name equals the
		/// argument, or null after the loop when none does. The string == operator compares
		/// ordinally and is case-sensitive, and a null argument matches only a committee whose Name
		/// is null. Names come from Resources, not from constants, so the caller must pass exactly
		/// the text those resources yield. Lookups by the fixed keys do not depend on that text.
		/// </summary>
		public Committee FindCommitteeByName(string name) {
			foreach (Committee committee in Committees) {
				if (committee.Name == name) {
					return committee;
				}
			}
			
			return null;
		}
		
		#endregion
		
		/// <summary>
		/// Backing field for Committees. It is null until the first read and is never reset
		/// afterwards.
		/// </summary>
		CommitteeCollection committees;
		/// <summary>
		/// Returns the same collection object on every read. Anything a caller adds or removes
		/// through it is therefore seen by every later lookup in the process, including the lookups
		/// made through FindStandardByKey and StandardKeyExists.
		/// </summary>
		public CommitteeCollection Committees {
			get {
				// This null check is the only guard on the build, so the block below runs once.
				// The field must be assigned before the CreateStandards_ calls. Those methods read
				// Committees again through FindCommitteeByKey, and if the field were still null at
				// that point they would re-enter this block and start the build over.
				if (committees == null) {
					// If one of the CreateStandards_ calls throws, committees is already assigned
					// and keeps every committee and standard added up to that point. Later reads
					// skip this block and return that collection as it stands, without retrying
					// the remaining methods.
					committees = new CommitteeCollection();
					// All ten committees are added before any standard is created, because each
					// CreateStandards_ method expects FindCommitteeByKey to return its own
					// committee. A committee added after its method had run would not yet exist
					// when that method looked it up. The Add calls follow alphabetical order by
					// key.
					committees.Add(new Committee(CommitteeKeyANSI, Resources.CteeNameANSI));
					committees.Add(new Committee(CommitteeKeyATM, Resources.CteeNameATM));
					committees.Add(new Committee(CommitteeKeyEN, Resources.CteeNameEN));
					committees.Add(new Committee(CommitteeKeyGB, Resources.CteeNameGB));
					committees.Add(new Committee(CommitteeKeyGOST, Resources.CteeNameGOST));
					committees.Add(new Committee(CommitteeKeyIEEE, Resources.CteeNameIEEE));
					committees.Add(new Committee(CommitteeKeyISOIEC, Resources.CteeNameISOIEC));
					committees.Add(new Committee(CommitteeKeyJIS, Resources.CteeNameJIS));
					committees.Add(new Committee(CommitteeKeyPSM4, Resources.CteeNamePSM4));
					committees.Add(new Committee(CommitteeKeyTIA, Resources.CteeNameTIA));
				
					// The calls run in the same order as the Add calls above. Each method appends
					// only to its own committee, so inside each committee the Standards appear in
					// the order that method's code creates them. Moving these calls changes only
					// when each method runs, not the order within any committee.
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
				// After the first build this is the only statement that does work on each read.
				return committees;
			}
		}
		
        /// <summary>
        /// Fills the EN committee with one Cabling standard holding per-component limits, then six
        /// Application standards. Each Application standard is a channel class from OF-100 up to
        /// OF-10000, made of LinkLoss entries plus one LinkLength per fiber type. Every block
        /// follows the same three steps: construct the Standard, assign its values delegate, append
        /// it to the committee.
        /// </summary>
        void CreateStandards_EN() {
            // Called only while the Committees getter is building, after all ten committees have
            // been added, so the EN committee is already present.
            Committee cteeEN = FindCommitteeByKey(CommitteeKeyEN);
            // The same variable is reused for every block below. The delegates take everything
            // from their values parameter and capture no locals, so reassigning the variable does
            // not alter any Standard already appended.
            Standard standard = null;
            
            // ------------------------------
            // EN50173:2011
            // ------------------------------
            
            standard = new Standard("EN50173:2011", "EN50173:2011", StandardCategory.Cabling, cteeEN.Key, false);
            // The delegate is stored here, not run. Entries are created only when other code
            // invokes ValuesDelegate with a collection, and each invocation makes every Add call
            // again. This table splits fiber into MultiMode, OS1 and OS2. The older cabling tables
            // in this file use only MultiMode and SingleMode.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	// Connector, splice, reflectance and reference-connector entries pass
            	// Wavelength.Any, so each has one value per fiber type. The Attenuation entries
            	// below name a single wavelength each.
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.3));

            	// Attenuation has one entry per fiber type and wavelength: 850 and 1300 for
            	// MultiMode, and 1310, 1383 and 1550 for each of OS1 and OS2, eight entries in
            	// all. At every wavelength listed, the OS1 limit of 0.001 is 2.5 times the OS2
            	// limit of 0.0004.
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
            	// OS1 has an entry at 1383 in this table. The ISO/IEC cabling tables further down
            	// list 1383 for OS2 only, so the two committees hold a different number of
            	// Attenuation entries.
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1383, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

            	// Reflectance limits are negative: -20 for MultiMode and -35 for both OS1 and OS2.
            	// ISO/IEC 11801-2010 below uses the same three numbers.
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -35));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35));

            	// Both reference-connector kinds use 0.75 here, the same as ConnectorLoss. ISO/IEC
            	// 11801-2010 keeps ConnectorLoss at 0.75 but lowers these to 0.1/0.2/0.2 for
            	// reference-to-reference and 0.3/0.5/0.5 for reference-to-standard.
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.75));
            };
            // This Add is the step that attaches the Standard to its committee. The constructor
            // above was given cteeEN.Key, so the key the Standard holds and the committee that
            // holds it agree.
            cteeEN.Standards.Add(standard);
            
            // ------------------------------
            // OF-100 CH
            // ------------------------------
            
            standard = new Standard("EN50173 OF-100 CH", "OF-100 CH", StandardCategory.Application, cteeEN.Key, false);
            // Covers MultiMode only: LinkLoss 1.85 at 850, 1.65 at 1300, and LinkLength 100.
            // Unlike the other EN channel standards, its first constructor argument has no ':2011'
            // suffix. Code that looks this standard up by that text must use it exactly as written
            // here.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 1.85));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.65));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 100));
            };
            cteeEN.Standards.Add(standard);
            
            // ------------------------------
            // OF-300 CH
            // ------------------------------
            
            standard = new Standard("EN50173:2011 OF-300 CH", "OF-300 CH", StandardCategory.Application, cteeEN.Key, false);
            // From OF-300 to OF-2000, the EN channel tables list MultiMode at 850 and 1300,
            // SingleMode at 1310 and 1550, and one LinkLength for each mode. The ISO/IEC, GB and
            // JIS OF-300 tables carry the same numbers as literals, so a change to one of these
            // limits has to be repeated in each copy to keep the committees in step.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300));
            };
            cteeEN.Standards.Add(standard);
            
            // ------------------------------
            // OF-500 CH
            // ------------------------------
            
            standard = new Standard("EN50173:2011 OF-500 CH", "OF-500 CH", StandardCategory.Application, cteeEN.Key, false);
            // Moving up a class raises the length and the loss limits together. From OF-300 to
            // OF-500, MultiMode at 850 goes from 2.55 to 3.25, a rise of 0.70. MultiMode at 1300
            // goes from 1.95 to 2.25, and both SingleMode limits go from 1.8 to 2.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500));
            };
            cteeEN.Standards.Add(standard);
            
            // ------------------------------
            // OF-2000 CH
            // ------------------------------
            
            standard = new Standard("EN50173:2011 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, cteeEN.Key, false);
            // The widest class that still includes MultiMode. At 850 it allows 8.5, against 4.5 at
            // 1300, so the shorter wavelength gets 4.0 more. Both modes share a LinkLength of
            // 2000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeEN.Standards.Add(standard);
            
            // ------------------------------
            // OF-5000 CH
            // ------------------------------
            
            standard = new Standard("EN50173:2011 OF-5000 CH", "OF-5000 CH", StandardCategory.Application, cteeEN.Key, false);
            // From OF-5000 on, the entries name OS2 instead of SingleMode, and there is no
            // MultiMode entry. Both wavelengths share a limit of 4 with LinkLength 5000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1550, 4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 5000));
            };
            cteeEN.Standards.Add(standard);
            
            // ------------------------------
            // OF-10000 CH
            // ------------------------------
            
            standard = new Standard("EN50173:2011 OF-10000 CH", "OF-10000 CH", StandardCategory.Application, cteeEN.Key, false);
            // Has the same shape as OF-5000, with the limit raised from 4 to 6 and the LinkLength
            // doubled from 5000 to 10000. This is the last standard the method appends, so it sits
            // at the end of the EN committee's Standards.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1550, 6));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 10000));
            };
            cteeEN.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the ISO/IEC committee with six Cabling standards, four editions of 14763-3 and two
        /// of 11801, then four Application standards: three channel classes and FDDI. The cabling
        /// tables list Attenuation at 1383 for OS2 only. From 11801-2010 on, their
        /// reference-connector limits sit below the ordinary ConnectorLoss of 0.75, where
        /// EN50173:2011 sets them to 0.75.
        /// </summary>
        void CreateStandards_ISOIEC() {
            // Fetched once and reused: its Key is passed to every Standard below, and its
            // Standards receives every Add.
            Committee cteeISOIEC = FindCommitteeByKey(CommitteeKeyISOIEC);
            Standard standard = null;
            
            // ------------------------------
            // ISO/IEC 14763-3:2014
            // ------------------------------
            
            standard = new Standard("ISO/IEC 14763-3:2014", "ISO/IEC 14763-3:2014", StandardCategory.Cabling, cteeISOIEC.Key, false);
            // The newest 14763-3 edition, and the only standard in this file with
            // DynamicLinkLossOffset entries. It differs from the 2012 edition in two ways. Its
            // reference-to-standard values rise from 0.3/0.5/0.5 to 0.5/0.75/0.75, and the two
            // offset entries at the end are added.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
            	// OS2 has an entry at 1383 with 0.0004 and OS1 has none, so this table holds seven
            	// Attenuation entries against eight in EN50173:2011.
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

            	// Reference-to-reference limits are 0.1 for MultiMode and 0.2 for OS1 and OS2, far
            	// below the 0.75 ConnectorLoss above. Every edition from 2011 to 2014 uses these
            	// three numbers.
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.1));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.2));
            	// These three are the only values that separate the 2014 table from the 2012
            	// table, apart from the offset entries that follow.
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.75));

				// The offset is -0.16, given for OS1 and OS2 at Wavelength.Any, with no MultiMode
				// entry. How it is applied to a measured loss is left to the code that reads the
				// collection; this delegate only records the value.
				values.Add(new StandardThresholdValue(ValueKind.DynamicLinkLossOffset, FiberTypes.OS1, Wavelength.Any, -0.16));
				values.Add(new StandardThresholdValue(ValueKind.DynamicLinkLossOffset, FiberTypes.OS2, Wavelength.Any, -0.16));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // ISO/IEC 14763-3:2012
            // ------------------------------
            
            standard = new Standard("ISO/IEC 14763-3:2012", "ISO/IEC 14763-3:2012", StandardCategory.Cabling, cteeISOIEC.Key, false);
            // Matches the 2011 edition, added next, entry for entry. The two standards differ only
            // in the last constructor argument, which is false here and true for 2011.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.1));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.5));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // ISO/IEC 14763-3:2011
            // ------------------------------
            
            standard = new Standard("ISO/IEC 14763-3:2011", "ISO/IEC 14763-3:2011", StandardCategory.Cabling, cteeISOIEC.Key, true);
            // The only Standard in this file built with true as the last constructor argument;
            // every other passes false. All of its threshold entries equal those of the 2012
            // edition.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.1));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.5));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // ISO/IEC 14763-3:2006
            // ------------------------------
            
            standard = new Standard("ISO/IEC 14763-3:2006", "ISO/IEC 14763-3:2006", StandardCategory.Cabling, cteeISOIEC.Key, false);
            // The oldest 14763-3 edition. It uses MultiMode and SingleMode instead of OS1 and OS2,
            // and has no 1383 entry. Its 0.75 reference-connector limits, and every other entry,
            // match the GB 50312-2007 Fiber Link, JIS X5150-2004 and GOST 53245-2008 Inside Plant
            // tables.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.001));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // ISO/IEC 11801:2010
            // ------------------------------
            
            standard = new Standard("ISO/IEC 11801-2010", "ISO/IEC 11801-2010", StandardCategory.Cabling, cteeISOIEC.Key, false);
            // Combines the OS1/OS2 component entries of the 2011 and 2012 editions with
            // ConnectorReflectance entries of -20/-35/-35, which the 14763-3 tables do not have.
            // The shared entries are the 0.75 ConnectorLoss, 0.3 SpliceLoss, the seven-entry
            // Attenuation list and the 0.1/0.2/0.2 and 0.3/0.5/0.5 reference limits.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -35));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.1));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.5));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // ISO/IEC 11801:2002
            // ------------------------------
            
            standard = new Standard("ISO/IEC 11801-2002", "ISO/IEC 11801-2002", StandardCategory.Cabling, cteeISOIEC.Key, false);
            // The only Cabling-category standard in the file with LinkLength entries: 2000 for
            // both MultiMode and SingleMode. Without those two entries, the table equals the
            // 14763-3:2006 edition.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.001));

            	// Sits between the Attenuation and reference-connector entries. Code that reads
            	// the collection by kind is not affected by where these lines sit in the delegate.
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // OF-300 CH
            // ------------------------------
            
            standard = new Standard("ISO/IEC 11801-2002 OF-300 CH", "OF-300 CH", StandardCategory.Application, cteeISOIEC.Key, false);
            // Holds the same values as EN50173:2011 OF-300 CH. The EN, GB and JIS entries share
            // the second constructor argument 'OF-300 CH'; this one differs from them in the
            // committee key and the 'ISO/IEC 11801-2002' prefix of its first argument.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // OF-500 CH
            // ------------------------------
            
            standard = new Standard("ISO/IEC 11801-2002 OF-500 CH", "OF-500 CH", StandardCategory.Application, cteeISOIEC.Key, false);
            // Matches the EN, GB and JIS OF-500 tables: MultiMode 3.25 at 850 and 2.25 at 1300,
            // SingleMode 2 at 1310 and 1550, and LinkLength 500 for both modes.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // OF-2000 CH
            // ------------------------------
            
            standard = new Standard("ISO/IEC 11801-2002 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, cteeISOIEC.Key, false);
            // Matches the other OF-2000 tables. The MultiMode limit at 850, 8.5, is almost twice
            // the 4.5 allowed at 1300.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeISOIEC.Standards.Add(standard);
            
            // ------------------------------
            // FDDI
            // ------------------------------
            
            standard = new Standard("FDDI (ISO/IEC)", "FDDI", StandardCategory.Application, cteeISOIEC.Key, false);
            // Splits multimode into OM1 and a single entry for OM2, OM3 and OM4 combined. OM1 is
            // allowed 11 at 1300 and the combined group 6.3, and SingleMode gets 10 at 1310. The
            // two multimode LinkLoss values equal those of 100BASE-FX in the IEEE committee, and
            // all three LinkLength entries are 2000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 11));
            	// The bitwise OR of three FiberTypes values goes in as one argument, so one
            	// StandardThresholdValue stands for all three types. Whether a reading taken on
            	// OM3 picks this entry up depends on how the reading code tests the combined
            	// value.
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 6.3));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 10));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeISOIEC.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the GB committee with two Cabling standards and three channel classes. The Fiber
        /// Link table matches ISO/IEC 14763-3:2006, and the Outside Plant table equals GOST
        /// 53245-2008 Outside Plant. The channel tables copy the EN and ISO/IEC OF-300, OF-500 and
        /// OF-2000 numbers.
        /// </summary>
        void CreateStandards_GB() {
            Committee cteeGB = FindCommitteeByKey(CommitteeKeyGB);
            Standard standard = null;
            
            // ------------------------------
            // GB 50312-2007 Fiber Link
            // ------------------------------
            
            standard = new Standard("GB 50312-2007 Fiber Link", "GB 50312-2007 Fiber Link", StandardCategory.Cabling, cteeGB.Key, false);
            // Uses the MultiMode and SingleMode split with 0.75 reference-connector limits, the
            // same layout used by the older ISO/IEC, JIS and GOST inside tables.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.001));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeGB.Standards.Add(standard);
            
            // ------------------------------
            // GB 50312-2007 Outside Plant
            // ------------------------------
            
            standard = new Standard("GB 50312-2007 Outside Plant", "GB 50312-2007 Outside Plant", StandardCategory.Cabling, cteeGB.Key, false);
            // Covers SingleMode only, with one entry per kind. Attenuation is 0.0005 at both 1310
            // and 1550, half the 0.001 of the Fiber Link table above.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));
            	
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeGB.Standards.Add(standard);
            
            // ------------------------------
            // OF-300 CH
            // ------------------------------
            
            standard = new Standard("GB 50312-2007 OF-300 CH", "OF-300 CH", StandardCategory.Application, cteeGB.Key, false);
            // The three GB channel standards repeat the OF-300, OF-500 and OF-2000 numbers used by
            // EN and ISO/IEC. Only the first constructor argument and the committee key differ.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300));
            };
            cteeGB.Standards.Add(standard);
            
            // ------------------------------
            // OF-500 CH
            // ------------------------------
            
            standard = new Standard("GB 50312-2007 OF-500 CH", "OF-500 CH", StandardCategory.Application, cteeGB.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500));
            };
            cteeGB.Standards.Add(standard);
            
            // ------------------------------
            // OF-2000 CH
            // ------------------------------
            
            standard = new Standard("GB 50312-2007 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, cteeGB.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeGB.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the JIS committee with one Cabling standard and the three shared channel classes.
        /// Every number here also appears in a GB or ISO/IEC table, and JIS X5150-2004 matches GB
        /// 50312-2007 Fiber Link entry for entry.
        /// </summary>
        void CreateStandards_JIS() {
            Committee cteeJIS = FindCommitteeByKey(CommitteeKeyJIS);
            Standard standard = null;
            
            // ------------------------------
            // JIS X5150-2004
            // ------------------------------
            
            standard = new Standard("JIS X5150-2004", "JIS X5150-2004", StandardCategory.Cabling, cteeJIS.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.001));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeJIS.Standards.Add(standard);
            
            // ------------------------------
            // OF-300 CH
            // ------------------------------
            
            standard = new Standard("JIS X5150-2004 OF-300 CH", "OF-300 CH", StandardCategory.Application, cteeJIS.Key, false);
            // The delegates hold literal numbers, not references to other committees' tables.
            // Editing an ISO/IEC, EN or GB channel limit therefore leaves these JIS tables
            // unchanged.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.55));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.95));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 300));
            };
            cteeJIS.Standards.Add(standard);
            
            // ------------------------------
            // OF-500 CH
            // ------------------------------
            
            standard = new Standard("JIS X5150-2004 OF-500 CH", "OF-500 CH", StandardCategory.Application, cteeJIS.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 3.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.25));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 500));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 500));
            };
            cteeJIS.Standards.Add(standard);
            
            // ------------------------------
            // OF-2000 CH
            // ------------------------------
            
            standard = new Standard("JIS X5150-2004 OF-2000 CH", "OF-2000 CH", StandardCategory.Application, cteeJIS.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 8.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 4.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 3.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeJIS.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the TIA committee with six Cabling standards: Inside Plant, Outside Plant and
        /// Outside Plant CATV, for both TIA-568-C.3 and TIA-568.3-D. Within each edition, the
        /// Outside Plant and CATV tables differ only in ConnectorReflectance. The D edition
        /// replaces SingleMode with OS1 and OS2 outside, and MultiMode with the OM1|OM2 and OM3|OM4
        /// pairs inside.
        /// </summary>
        void CreateStandards_TIA() {
            Committee cteeTIA = FindCommitteeByKey(CommitteeKeyTIA);
            Standard standard = null;
            
            // ------------------------------
            // TIA-568-C.3 Inside Plant
            // ------------------------------
            
            standard = new Standard("TIA-568-C.3 Inside Plant", "TIA-568-C.3 Inside Plant", StandardCategory.Cabling, cteeTIA.Key, false);
            // Has the same component entries as GB 50312-2007 Fiber Link, plus
            // ConnectorReflectance of -20 for MultiMode and -26 for SingleMode.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.001));
            	
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeTIA.Standards.Add(standard);
            
            // ------------------------------
            // TIA-568-C.3 Outside Plant
            // ------------------------------
            
            standard = new Standard("TIA-568-C.3 Outside Plant", "TIA-568-C.3 Outside Plant", StandardCategory.Cabling, cteeTIA.Key, false);
            // Covers SingleMode only. Compared with the Inside Plant table, Attenuation drops from
            // 0.001 to 0.0005 at both wavelengths, and the MultiMode entries are gone.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeTIA.Standards.Add(standard);
            
            // ------------------------------
            // TIA-568-C.3 Outside Plant CATV
            // ------------------------------
            
            standard = new Standard("TIA-568-C.3 Outside Plant CATV", "TIA-568-C.3 Outside Plant CATV", StandardCategory.Cabling, cteeTIA.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

            	// -55 is the only difference from the Outside Plant table above, which uses -26
            	// for this kind. This table and the D-edition CATV table hold the lowest
            	// reflectance values in the file.
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -55));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeTIA.Standards.Add(standard);
            
            // ------------------------------
            // TIA-568.3-D (Inside Plant)
            // ------------------------------
            
            standard = new Standard("TIA-568.3-D (Inside Plant)", "TIA-568.3-D (Inside Plant)", StandardCategory.Cabling, cteeTIA.Key, false);
            // Multimode is split into two pairs, OM1|OM2 and OM3|OM4, each passed as one
            // OR-combined FiberTypes value. The pairs share every limit except Attenuation at 850,
            // where OM3|OM4 gets 0.003 and OM1|OM2 keeps 0.0035. SingleMode gains an Attenuation
            // entry at 1383 that the C.3 tables lack.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM1 | FiberTypes.OM2, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM3 | FiberTypes.OM4, 850, 0.003));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM1 | FiberTypes.OM2, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OM3 | FiberTypes.OM4, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.001));
            	// The three SingleMode Attenuation entries are equal at 0.001, so the 1383 line
            	// adds a wavelength without adding a new limit.
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1383, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.001));
            	
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -35));

            	// Reference-connector limits are 0.3 for both multimode pairs and 0.5 for
            	// SingleMode, identical for RefToRef and RefToStd. They replace the 0.75 used
            	// throughout TIA-568-C.3.
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OM1 | FiberTypes.OM2, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.5));
            };
            cteeTIA.Standards.Add(standard);
            
            // ------------------------------
            // TIA-568.3-D (Outside Plant)
            // ------------------------------
            
            standard = new Standard("TIA-568.3-D (Outside Plant)", "TIA-568.3-D (Outside Plant)", StandardCategory.Cabling, cteeTIA.Key, false);
            // Uses OS1 and OS2 with different Attenuation limits, 0.0005 and 0.0004, at each of
            // 1310, 1383 and 1550. Reflectance is -35, and all four reference-connector entries
            // are 0.5.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1383, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -35));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.5));
            };
            cteeTIA.Standards.Add(standard);
            
            // ------------------------------
            // TIA-568.3-D (Outside Plant CATV)
            // ------------------------------
            
            standard = new Standard("TIA-568.3-D (Outside Plant CATV)", "TIA-568.3-D (Outside Plant CATV)", StandardCategory.Cabling, cteeTIA.Key, false);
            // Copies the D Outside Plant table except for ConnectorReflectance, which is -55
            // instead of -35. Any other change to the outside plant limits has to be made in both
            // tables.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS1, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.OS2, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS1, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.OS2, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1310, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1310, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1383, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1383, 0.0004));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS1, 1550, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.OS2, 1550, 0.0004));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS1, Wavelength.Any, -55));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -55));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS1, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.OS2, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS1, Wavelength.Any, 0.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.OS2, Wavelength.Any, 0.5));
            };
            cteeTIA.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the GOST committee with two Cabling standards and two Application standards. The
        /// Application entries list MultiMode only, use the same LinkLoss at 850 and 1300, and set
        /// LinkLength to 90.
        /// </summary>
        void CreateStandards_GOST() {
            Committee cteeGOST = FindCommitteeByKey(CommitteeKeyGOST);
            Standard standard = null;
            
            // ------------------------------
            // GOST 53245-2008 Inside Plant
            // ------------------------------
            
            standard = new Standard("GOST 53245-2008 Inside Plant", "GOST 53245-2008 Inside Plant", StandardCategory.Cabling, cteeGOST.Key, false);
            // Has the same entries as GB 50312-2007 Fiber Link, JIS X5150-2004 and ISO/IEC
            // 14763-3:2006.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));

            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.MultiMode, Wavelength.Any, 0.3));
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));

            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 850, 0.0035));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.MultiMode, 1300, 0.0015));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.001));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.001));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.MultiMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeGOST.Standards.Add(standard);
            
            // ------------------------------
            // GOST 53245-2008 Outside Plant
            // ------------------------------
            
            standard = new Standard("GOST 53245-2008 Outside Plant", "GOST 53245-2008 Outside Plant", StandardCategory.Cabling, cteeGOST.Key, false);
            // Equal to GB 50312-2007 Outside Plant, with SingleMode Attenuation of 0.0005 at 1310
            // and 1550.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLoss, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	
            	values.Add(new StandardThresholdValue(ValueKind.SpliceLoss, FiberTypes.SingleMode, Wavelength.Any, 0.3));
            	
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1310, 0.0005));
            	values.Add(new StandardThresholdValue(ValueKind.Attenuation, FiberTypes.SingleMode, 1550, 0.0005));

            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToRef, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorLossRefToStd, FiberTypes.SingleMode, Wavelength.Any, 0.75));
            };
            cteeGOST.Standards.Add(standard);
            
            // ------------------------------
            // GOST 53245-2008 Horizontal Subsystem
            // ------------------------------
            
            standard = new Standard("GOST 53245-2008 Horizontal Subsystem", "GOST 53245-2008 Horizontal Subsystem", StandardCategory.Application, cteeGOST.Key, false);
            // Sets a loss limit of 2.0 at both wavelengths. The consolidation-point variant below
            // raises it by 0.75, to 2.75, and keeps the same LinkLength of 90.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.0));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.0));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 90));
            };
            cteeGOST.Standards.Add(standard);
            
            // ------------------------------
            // GOST 53245-2008 With Consolidation Point
            // ------------------------------
            
            standard = new Standard("GOST 53245-2008 With Consolidation Point", "GOST 53245-2008 With Consolidation Point", StandardCategory.Application, cteeGOST.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 2.75));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.75));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 90));
            };
            cteeGOST.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the IEEE committee with application standards from 100BASE-FX and 10BASE-FL up to
        /// 100GBASE-ER4. Each table is a short list of LinkLoss, optional ConnectorReflectance and
        /// LinkLength entries. Only the 40GBASE-ER4 family adds MinLinkLoss, and several pairs
        /// differ in LinkLength alone.
        /// </summary>
        void CreateStandards_IEEE() {
            Committee cteeIEEE = FindCommitteeByKey(CommitteeKeyIEEE);
            Standard standard = null;
            
            // ------------------------------
            // 100BASE-FX (IEEE)
            // ------------------------------
            
            standard = new Standard("100BASE-FX (IEEE)", "100BASE-FX", StandardCategory.Application, cteeIEEE.Key, false);
            // OM1 and OM2|OM3|OM4 get 11 and 6.3 at 1300, the same split and numbers as FDDI under
            // ISO/IEC. There are no SingleMode or reflectance entries.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 11));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 6.3));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 2000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100BASE-FX Half-Duplex (IEEE)
            // ------------------------------
            
            standard = new Standard("100BASE-FX Half-Duplex (IEEE)", "100BASE-FX Half-Duplex", StandardCategory.Application, cteeIEEE.Key, false);
            // Has the same losses as 100BASE-FX. Only LinkLength changes, dropping from 2000 to
            // 412 for both multimode entries.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 11));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 6.3));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 412));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 412));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10BASE-FB (IEEE)
            // ------------------------------
            
            standard = new Standard("10BASE-FB (IEEE)", "10BASE-FB", StandardCategory.Application, cteeIEEE.Key, false);
            // 10BASE-FB and 10BASE-FL below are identical. They use 850 instead of 1300, with 12.5
            // for OM1, 7.8 for OM2 to OM4, and LinkLength 2000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 12.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 850, 7.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 2000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10BASE-FL (IEEE)
            // ------------------------------
            
            standard = new Standard("10BASE-FL (IEEE)", "10BASE-FL", StandardCategory.Application, cteeIEEE.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 12.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 850, 7.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 2000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10/100BASE-SX (IEEE)
            // ------------------------------
            
            standard = new Standard("10/100BASE-SX (IEEE)", "10/100BASE-SX", StandardCategory.Application, cteeIEEE.Key, false);
            // Uses the generic MultiMode type with one LinkLoss of 4 at 850 and a LinkLength of
            // 300.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 850, 4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 300));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100BASE-LX10 (IEEE)
            // ------------------------------
            
            standard = new Standard("100BASE-LX10 (IEEE)", "100BASE-LX10", StandardCategory.Application, cteeIEEE.Key, false);
            // The first IEEE table with a ConnectorReflectance entry. It covers SingleMode only, 6
            // at 1310 over 10000. 100BASE-BX10 below adds a LinkLoss of 5.5 at 1550 and is
            // otherwise the same.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100BASE-BX10 (IEEE)
            // ------------------------------
            
            standard = new Standard("100BASE-BX10 (IEEE)", "100BASE-BX10", StandardCategory.Application, cteeIEEE.Key, false);
            // Has two wavelengths, 6 at 1310 and 5.5 at 1550, a gap of 0.5. 1000BASE-BX10 further
            // down repeats these four entries exactly.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 5.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 1000BASE-SX (IEEE)
            // ------------------------------
            
            standard = new Standard("1000BASE-SX (IEEE)", "1000BASE-SX", StandardCategory.Application, cteeIEEE.Key, false);
            // OM1 gets 2.6 and OM2|OM3|OM4 gets 3.56 at 850. The group with the longer LinkLength,
            // 550 against 275, also gets the larger loss budget, by 0.96.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.6));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 850, 3.56));
				// "Maximum connector attenuation at each end of optical fiber link, based on use of 1000BASE-SX transceivers with maximum transmitter output power of -4.0dBm.  For 1000BASE-SX links operating at the maximum distance of 220 m (OM1 and OM2) or 550 m (OM3) using transceivers with a minimum transmitter output power of -9.5dBm, the channel insertion loss budget can be increased as illustrated in Clauses 38.13.1 and 38.13.2 provided all other specifications can be met."
				// See: http://standards.ieee.org/about/get/802/802.3.html --- p. 38-33
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20)); // per Annex 38A.4.
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 275));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 550));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 1000BASE-LX (IEEE)
            // ------------------------------
            
            standard = new Standard("1000BASE-LX (IEEE)", "1000BASE-LX", StandardCategory.Application, cteeIEEE.Key, false);
            // Mixes MultiMode at 1300 (2.35, LinkLength 550) with SingleMode at 1310 (4.57,
            // LinkLength 5000). Each mode has its own reflectance limit.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.35));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 4.57));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 550));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 5000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 1000BASE-LX10 (IEEE)
            // ------------------------------
            
            standard = new Standard("1000BASE-LX10 (IEEE)", "1000BASE-LX10", StandardCategory.Application, cteeIEEE.Key, false);
            // Same layout as 1000BASE-LX. MultiMode rises to 2.4 and SingleMode to 6, and the
            // SingleMode LinkLength doubles from 5000 to 10000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 2.4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 550));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 1000BASE-BX10 (IEEE)
            // ------------------------------
            
            standard = new Standard("1000BASE-BX10 (IEEE)", "1000BASE-BX10", StandardCategory.Application, cteeIEEE.Key, false);
            // Matches 100BASE-BX10 entry for entry; the two standards differ only in their
            // constructor text.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 5.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10GBASE-S (IEEE)
            // ------------------------------
            
            standard = new Standard("10GBASE-S (IEEE)", "10GBASE-S", StandardCategory.Application, cteeIEEE.Key, false);
            // Gives OM1 to OM4 separate entries because each has its own loss and length: 2.4/33,
            // 2.3/82, 2.6/300 and 2.9/400. OM2 is allowed less loss than OM1 although its
            // LinkLength is longer, so in this table the limits do not rise with the OM number.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.3));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 2.6));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 2.9));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 33));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 82));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 400));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10GBASE-LX4 (IEEE)
            // ------------------------------
            
            standard = new Standard("10GBASE-LX4 (IEEE)", "10GBASE-LX4", StandardCategory.Application, cteeIEEE.Key, false);
            // Covers three fiber groups. OM1 gets 2.5 and OM2|OM3|OM4 2.0 at 1300, both with
            // LinkLength 300. SingleMode gets 6.3 at 1310 with LinkLength 10000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 2.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 2.0));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10GBASE-L (IEEE)
            // ------------------------------
            
            standard = new Standard("10GBASE-L (IEEE)", "10GBASE-L", StandardCategory.Application, cteeIEEE.Key, false);
            // Covers SingleMode only, 6.2 at 1310 over 10000. 40GBASE-LR4 and 100GBASE-LR4 below
            // keep the same length, with 6.7 and 6.3.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10GBASE-LRM (IEEE)
            // ------------------------------
            
            standard = new Standard("10GBASE-LRM (IEEE)", "10GBASE-LRM", StandardCategory.Application, cteeIEEE.Key, false);
            // Covers multimode only, through the generic MultiMode type: 1.9 at 1300 with
            // LinkLength 220.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 1.9));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 220));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10GBASE-E (IEEE)
            // ------------------------------
            
            standard = new Standard("10GBASE-E (IEEE)", "10GBASE-E", StandardCategory.Application, cteeIEEE.Key, false);
            // Besides the BX10 pair and 40GBASE-FR, this entry and the >30 km one below are the
            // only IEEE tables at 1550. The >30 km variant lowers LinkLoss from 11.4 to 10.9, by
            // 0.5, and raises LinkLength from 30000 to 40000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 11.4));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 30000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 10GBASE-E >30 km (IEEE)
            // ------------------------------
            
            standard = new Standard("10GBASE-E >30 km (IEEE)", "10GBASE-E >30 km", StandardCategory.Application, cteeIEEE.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 10.9));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 40000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 40GBASE-SR4 (IEEE)
            // ------------------------------
            
            standard = new Standard("40GBASE-SR4 (IEEE)", "40GBASE-SR4", StandardCategory.Application, cteeIEEE.Key, false);
            // Covers OM3 and OM4 only. OM4 is allowed less loss, 1.5 against 1.9, but a longer
            // length, 150 against 100. 100GBASE-SR10 below holds the same six entries.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.9));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 1.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 100));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 150));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 40GBASE-FR (IEEE)
            // ------------------------------
            
            standard = new Standard("40GBASE-FR (IEEE)", "40GBASE-FR", StandardCategory.Application, cteeIEEE.Key, false);
            // Covers SingleMode at 1550, 4.0 over 2000, with the -26 reflectance shared by the
            // IEEE single-mode tables.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 4.0));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 40GBASE-LR4 (IEEE)
            // ------------------------------
            
            standard = new Standard("40GBASE-LR4 (IEEE)", "40GBASE-LR4", StandardCategory.Application, cteeIEEE.Key, false);
            // Sets 6.7 at 1310 over 10000. 40GBASE-LR4 -> ER4 further down keeps the same length
            // and reflectance, but raises the loss limit to 14.2 and adds a MinLinkLoss entry.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.7));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 40GBASE-ER4 (IEEE)
            // ------------------------------
            
            standard = new Standard("40GBASE-ER4 (IEEE)", "40GBASE-ER4", StandardCategory.Application, cteeIEEE.Key, false);
            // The first table with a MinLinkLoss entry, 9.0, next to a LinkLoss of 18.5, both at
            // 1310. The difference between the two is 9.5.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18.5));
            	values.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 9.0));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 30000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 40GBASE-ER4 >30 km (IEEE)
            // ------------------------------
            
            standard = new Standard("40GBASE-ER4 >30 km (IEEE)", "40GBASE-ER4 >30 km", StandardCategory.Application, cteeIEEE.Key, false);
            // Has the same LinkLoss and MinLinkLoss as 40GBASE-ER4. Only LinkLength moves, from
            // 30000 to 40000, the same step taken by the 10GBASE-E and 100GBASE-ER4 pairs.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18.5));
            	values.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 9.0));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 40000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 40GBASE-LR4 -> ER4 (IEEE)
            // ------------------------------
            
            standard = new Standard("40GBASE-LR4 -> ER4 (IEEE)", "40GBASE-LR4 -> ER4", StandardCategory.Application, cteeIEEE.Key, false);
            // LinkLoss 14.2 minus MinLinkLoss 7.5 leaves 6.7, the LinkLoss of plain 40GBASE-LR4.
            // LinkLength stays at 10000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 14.2));
            	values.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 7.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 40GBASE-ER4 -> LR4 (IEEE)
            // ------------------------------
            
            standard = new Standard("40GBASE-ER4 -> LR4 (IEEE)", "40GBASE-ER4 -> LR4", StandardCategory.Application, cteeIEEE.Key, false);
            // Sets 11.0 and 2.2, a difference of 8.8. Its 2.2 is the lowest MinLinkLoss among the
            // four standards that set one.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 11.0));
            	values.Add(new StandardThresholdValue(ValueKind.MinLinkLoss, FiberTypes.SingleMode, 1310, 2.2));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100GBASE-SR4 (IEEE)
            // ------------------------------
            
            standard = new Standard("100GBASE-SR4 (IEEE)", "100GBASE-SR4", StandardCategory.Application, cteeIEEE.Key, false);
            // Unlike 40GBASE-SR4 and 100GBASE-SR10, OM4 here gets the larger loss, 1.9 against 1.8
            // for OM3, with lengths of 100 and 70.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 1.9));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 70));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 100));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100GBASE-SR10 (IEEE)
            // ------------------------------
            
            standard = new Standard("100GBASE-SR10 (IEEE)", "100GBASE-SR10", StandardCategory.Application, cteeIEEE.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.9));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 1.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 100));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 150));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100GBASE-LR4 (IEEE)
            // ------------------------------
            
            standard = new Standard("100GBASE-LR4 (IEEE)", "100GBASE-LR4", StandardCategory.Application, cteeIEEE.Key, false);
            // Sets 6.3 at 1310 over 10000, 0.4 below 40GBASE-LR4.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.3));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100GBASE-ER4 (IEEE)
            // ------------------------------
            
            standard = new Standard("100GBASE-ER4 (IEEE)", "100GBASE-ER4", StandardCategory.Application, cteeIEEE.Key, false);
            // Sets 18 at 1310 and has no MinLinkLoss entry, unlike the 40GBASE-ER4 tables. The >30
            // km variant below changes only LinkLength, from 30000 to 40000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 30000));
            };
            cteeIEEE.Standards.Add(standard);
            
            // ------------------------------
            // 100GBASE-ER4 >30 km (IEEE)
            // ------------------------------
            
            standard = new Standard("100GBASE-ER4 >30 km (IEEE)", "100GBASE-ER4 >30 km", StandardCategory.Application, cteeIEEE.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 18));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 40000));
            };
            cteeIEEE.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the ANSI committee with Fibre Channel application standards. Each is built with
        /// the same text in both constructor string arguments. Each table holds three kinds:
        /// LinkLoss, ConnectorReflectance (-20 for multimode, -26 for SingleMode) and LinkLength.
        /// Several single-mode tables repeat each other exactly.
        /// </summary>
        void CreateStandards_ANSI() {
            Committee cteeANSI = FindCommitteeByKey(CommitteeKeyANSI);
            Standard standard = null;
            
            // ------------------------------
            // Fibre Channel 12-MM-LE-I (133)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 12-MM-LE-I (133)", "Fibre Channel 12-MM-LE-I (133)", StandardCategory.Application, cteeANSI.Key, false);
            // Uses the generic MultiMode type, where 25-MM-LE-I below names OM1 alone. Both have 6
            // at 1300 and LinkLength 1500.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.MultiMode, 1300, 6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.MultiMode, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.MultiMode, Wavelength.Any, 1500));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 25-MM-LE-I (266)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 25-MM-LE-I (266)", "Fibre Channel 25-MM-LE-I (266)", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 1500));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 25-MM-SL-I (266 SWL)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 25-MM-SL-I (266 SWL)", "Fibre Channel 25-MM-SL-I (266 SWL)", StandardCategory.Application, cteeANSI.Key, false);
            // OM1 and OM2|OM3|OM4 get the same loss, 12, at 850. Only LinkLength separates them:
            // 700 against 2000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 12));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 850, 12));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 700));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 2000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 25-SM-LL-I (2 km)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 25-SM-LL-I (2 km)", "Fibre Channel 25-SM-LL-I (2 km)", StandardCategory.Application, cteeANSI.Key, false);
            // The 2 km and 10 km variants differ in LinkLoss, 6 against 14, and LinkLength, 2000
            // against 10000. 50-SM-LL-I further down copies the 10 km table.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // 25-SM-LL-I (10 km)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 25-SM-LL-I (10 km)", "Fibre Channel 25-SM-LL-I (10 km)", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 14));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 50-MM-SL-I (531 SWL)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 50-MM-SL-I (531 SWL)", "Fibre Channel 50-MM-SL-I (531 SWL)", StandardCategory.Application, cteeANSI.Key, false);
            // Gives OM1 and OM2|OM3|OM4 the same loss, 8, at 850, with lengths of 350 and 1000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 8));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 850, 8));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 350));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 1000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 50-SM-LL-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 50-SM-LL-I", "Fibre Channel 50-SM-LL-I", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 14));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 100-MM-SN-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 100-MM-SN-I", "Fibre Channel 100-MM-SN-I", StandardCategory.Application, cteeANSI.Key, false);
            // Three multimode groups with rising limits: OM1 3, OM2 3.85 and OM3|OM4 4.62, with
            // lengths of 300, 500 and 860. The -20 reflectance is repeated for each group instead
            // of being held in one combined entry.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 3));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 3.85));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4, 850, 4.62));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 500));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 860));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 100-SM-LC-L
            // ------------------------------
            
            standard = new Standard("Fibre Channel 100-SM-LC-L", "Fibre Channel 100-SM-LC-L", StandardCategory.Application, cteeANSI.Key, false);
            // Sets 7.8 at 1310 over 10000. 200-SM-LC-L and 400-SM-LC-L repeat this table exactly.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.8));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 100-SM-LL-V
            // ------------------------------
            
            standard = new Standard("Fibre Channel 100-SM-LL-V", "Fibre Channel 100-SM-LL-V", StandardCategory.Application, cteeANSI.Key, false);
            // Sets 18.5 at 1550 with LinkLength 50000, the longest length in the file. 200-SM-LL-V
            // repeats it exactly.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 18.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 50000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 200-MM-SN-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 200-MM-SN-I", "Fibre Channel 200-MM-SN-I", StandardCategory.Application, cteeANSI.Key, false);
            // Sets OM1 2.1, OM2 2.62 and OM3|OM4 3.31 at 850, with lengths of 150, 300 and 500.
            // Each value sits below its 100-MM-SN-I counterpart.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.1));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.62));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4, 850, 3.31));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 150));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 500));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 200-SM-LC-L
            // ------------------------------
            
            standard = new Standard("Fibre Channel 200-SM-LC-L", "Fibre Channel 200-SM-LC-L", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.8));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 200-SM-LL-V
            // ------------------------------
            
            standard = new Standard("Fibre Channel 200-SM-LL-V", "Fibre Channel 200-SM-LL-V", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1550, 18.5));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 50000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 400-MM-SN-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 400-MM-SN-I", "Fibre Channel 400-MM-SN-I", StandardCategory.Application, cteeANSI.Key, false);
            // Four separate multimode entries: OM1 1.78, OM2 2.06, OM3 2.88 and OM4 2.95, with
            // lengths of 70, 150, 380 and 400. Here both loss and length rise with each OM step.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 1.78));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.06));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 2.88));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 2.95));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 70));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 150));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 380));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 400));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 400-SM-LC-M
            // ------------------------------
            
            standard = new Standard("Fibre Channel 400-SM-LC-M", "Fibre Channel 400-SM-LC-M", StandardCategory.Application, cteeANSI.Key, false);
            // Sets 4.8 at 1310 over 4000, between the 10000-long LC-L tables and the short
            // 800-SM-LC-I.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 4.8));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 4000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 400-SM-LC-L
            // ------------------------------
            
            standard = new Standard("Fibre Channel 400-SM-LC-L", "Fibre Channel 400-SM-LC-L", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7.8));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 800-MM-SN-S
            // ------------------------------
            
            standard = new Standard("Fibre Channel 800-MM-SN-S", "Fibre Channel 800-MM-SN-S", StandardCategory.Application, cteeANSI.Key, false);
            // Covers OM2 only, 1.68 over 50. A reading on OM1, OM3 or OM4 has no entry in this
            // table.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 1.68));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 50));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 800-MM-SN-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 800-MM-SN-I", "Fibre Channel 800-MM-SN-I", StandardCategory.Application, cteeANSI.Key, false);
            // Covers OM3 and OM4 only: 2.04 over 150 and 2.19 over 190.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 2.04));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 2.19));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 150));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 190));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 800-SM-LC-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 800-SM-LC-I", "Fibre Channel 800-SM-LC-I", StandardCategory.Application, cteeANSI.Key, false);
            // Sets 2.6 at 1310 over 1400. 800-SM-LC-L below uses 6.4 over 10000, the same as
            // 1600-SM-LC-L.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 2.6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 1400));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 800-SM-LC-L
            // ------------------------------
            
            standard = new Standard("Fibre Channel 800-SM-LC-L", "Fibre Channel 800-SM-LC-L", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.4));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1200-MM-SN-I (10G)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1200-MM-SN-I (10G)", "Fibre Channel 1200-MM-SN-I (10G)", StandardCategory.Application, cteeANSI.Key, false);
            // The OM1 and OM2 lengths, 33 and 82, and the OM3|OM4 values, 2.6 and 300, match
            // entries of 10GBASE-S. Here, however, OM2's loss is 2.2 against 2.3 there, and OM4
            // shares OM3's limits instead of having 2.9 and 400.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4, 850, 2.6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));

            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 33));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 82));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 300));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1200-MM-SN4-I (10G)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1200-MM-SN4-I (10G)", "Fibre Channel 1200-MM-SN4-I (10G)", StandardCategory.Application, cteeANSI.Key, false);
            // Sets OM1 2.7, OM2 2.5 and OM3|OM4 3.7, with lengths of 118, 290 and 550. OM2 again
            // sits below OM1 in loss while reaching further.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 2.7));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.5));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4, 850, 3.7));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));

            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 118));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 290));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 550));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1200-MM-SN4P-I (10G)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1200-MM-SN4P-I (10G)", "Fibre Channel 1200-MM-SN4P-I (10G)", StandardCategory.Application, cteeANSI.Key, false);
            // Sets OM1 1.9, OM2 2.4 and OM3|OM4 2.6, with lengths of 75, 150 and 300.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 1.9));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3 | FiberTypes.OM4, 850, 2.6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));

            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 75));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 150));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 300));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1200-SM-LL-L (10G)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1200-SM-LL-L (10G)", "Fibre Channel 1200-SM-LL-L (10G)", StandardCategory.Application, cteeANSI.Key, false);
            // Sets 6 at 1310 over 10000. 1200-SM-LC4-L below is identical.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1200-MM-LC4-L (10G)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1200-MM-LC4-L (10G)", "Fibre Channel 1200-MM-LC4-L (10G)", StandardCategory.Application, cteeANSI.Key, false);
            // Uses 1300 rather than 850: OM1 2.4 and OM2|OM3|OM4 1.9, both with LinkLength 290.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 2.4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 1.9));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM1, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 290));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 290));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1200-SM-LC4-L (10G)
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1200-SM-LC4-L (10G)", "Fibre Channel 1200-SM-LC4-L (10G)", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1600-MM-SN-S
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1600-MM-SN-S", "Fibre Channel 1600-MM-SN-S", StandardCategory.Application, cteeANSI.Key, false);
            // Has one OR-combined entry per kind for OM2 to OM4, 1.63 over 35. OM1 has no entry.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 850, 1.63));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 35));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1600-MM-SN-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1600-MM-SN-I", "Fibre Channel 1600-MM-SN-I", StandardCategory.Application, cteeANSI.Key, false);
            // Sets OM3 1.86 over 100 and OM4 1.95 over 125.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.86));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 1.95));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 100));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 125));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1600-SM-LC-L
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1600-SM-LC-L", "Fibre Channel 1600-SM-LC-L", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 6.4));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 10000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 1600-SM-LZ-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 1600-SM-LZ-I", "Fibre Channel 1600-SM-LZ-I", StandardCategory.Application, cteeANSI.Key, false);
            // The only entry in the file at 1490: 2.6 over 2000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1490, 2.6));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.SingleMode, Wavelength.Any, -26));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 3200-MM-SN-S
            // ------------------------------
            
            standard = new Standard("Fibre Channel 3200-MM-SN-S", "Fibre Channel 3200-MM-SN-S", StandardCategory.Application, cteeANSI.Key, false);
            // Sets OM2 2.02 over 20 and OM3 1.87 over 70, so the shorter-reach OM2 gets the larger
            // loss. 3200-MM-SN-I below covers OM4 only, 1.86 over 100.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 2.02));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 1.87));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM2, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM3, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 70));
            };
            cteeANSI.Standards.Add(standard);
            
            // ------------------------------
            // Fibre Channel 3200-MM-SN-I
            // ------------------------------
            
            standard = new Standard("Fibre Channel 3200-MM-SN-I", "Fibre Channel 3200-MM-SN-I", StandardCategory.Application, cteeANSI.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 1.86));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OM4, Wavelength.Any, -20));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 100));
            };
            cteeANSI.Standards.Add(standard);
            
        }
        
        /// <summary>
        /// Fills the PSM4 committee with two Application standards on OS2 fiber that are identical
        /// apart from LinkLength.
        /// </summary>
        void CreateStandards_PSM4() {
            Committee cteePSM4 = FindCommitteeByKey(CommitteeKeyPSM4);
            Standard standard = null;

            // ------------------------------
            // 100G-PSM4 2.0
            // ------------------------------

            standard = new Standard("100G-PSM4 2.0", "100G-PSM4 2.0", StandardCategory.Application, cteePSM4.Key, false);
            // Sets 3.26 at 1310 with reflectance -35. The >500 m variant keeps both values and
            // raises LinkLength from 500 to 2000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 3.26));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 500));
            };
            cteePSM4.Standards.Add(standard);
            
            // ------------------------------
            // 100G-PSM4 2.0 >500 m
            // ------------------------------
            
            standard = new Standard("100G-PSM4 2.0 >500 m", "100G-PSM4 2.0 >500 m", StandardCategory.Application, cteePSM4.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 3.26));
            	values.Add(new StandardThresholdValue(ValueKind.ConnectorReflectance, FiberTypes.OS2, Wavelength.Any, -35));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 2000));
            };
            cteePSM4.Standards.Add(standard);

        }
        
        /// <summary>
        /// Fills the ATM committee with five application standards.
        /// </summary>
        void CreateStandards_ATM() {
            // The local is named cteePSM4 but holds the committee found with CommitteeKeyATM.
            // Every standard below is therefore built with the ATM key and added to the ATM
            // committee.
            Committee cteePSM4 = FindCommitteeByKey(CommitteeKeyATM);
            Standard standard = null;
            
            // ------------------------------
            // ATM52
            // ------------------------------
            standard = new Standard("ATM52", "ATM52", StandardCategory.Application, cteePSM4.Key, false);
            // Sets OM1 10 and OM2|OM3|OM4 5.3 at 1300, plus SingleMode 10 at 1310, all over 2000.
            // ATM155 below changes only the SingleMode loss, to 7.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 10));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 5.3));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 10));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteePSM4.Standards.Add(standard);
            
            // ------------------------------
            // ATM155
            // ------------------------------
            
            standard = new Standard("ATM155", "ATM155", StandardCategory.Application, cteePSM4.Key, false);
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 10));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 5.3));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 2000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteePSM4.Standards.Add(standard);
            
            // ------------------------------
            // ATM155 SWL
            // ------------------------------
            
            standard = new Standard("ATM155 SWL", "ATM155 SWL", StandardCategory.Application, cteePSM4.Key, false);
            // The SWL variants list OM1 at 850 and SingleMode at 1310, with no OM2|OM3|OM4 entry.
            // Here OM1 gets 7.2 over 1000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 7.2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 1000));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteePSM4.Standards.Add(standard);
            
            // ------------------------------
            // ATM622
            // ------------------------------
            
            standard = new Standard("ATM622", "ATM622", StandardCategory.Application, cteePSM4.Key, false);
            // At 1300, OM1 drops to 6 and OM2|OM3|OM4 to 2, both with LinkLength 500. SingleMode
            // stays at 7 over 2000.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 6));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, 1300, 2));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 500));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4, Wavelength.Any, 500));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteePSM4.Standards.Add(standard);
            
            // ------------------------------
            // ATM622 SWL
            // ------------------------------
            
            standard = new Standard("ATM622 SWL", "ATM622 SWL", StandardCategory.Application, cteePSM4.Key, false);
            // Sets OM1 4 at 850 over 300, and SingleMode 7 at 1310 over 2000, as in ATM155 SWL.
            standard.ValuesDelegate = delegate(ThresholdValueCollection values) {
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 4));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLoss, FiberTypes.SingleMode, 1310, 7));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 300));
            	values.Add(new StandardThresholdValue(ValueKind.LinkLength, FiberTypes.SingleMode, Wavelength.Any, 2000));
            };
            cteePSM4.Standards.Add(standard);
        }
	}
}
