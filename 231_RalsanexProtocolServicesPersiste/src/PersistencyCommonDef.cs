using System;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// Defines common ENUMs for Persistency.
	/// </summary>
	public class PersistencyCommonDef
	{
		/// <summary>
		/// definition of persistand topics
		/// correlates to bin_cfg format
		/// needed to set up right persistency type
		/// </summary>
		[Flags]
		public enum PersistencyTypeFlags { None=0x00, InstrumentSettings = 0x01, TestSettings = 0x02, TestResults = 0x04, SuiSettings = 0x08, AllSavableValues = 0xFF};

		/// <summary>
		/// definition of test relation
		/// correlates to bin_cfg format
		/// </summary>
		[Flags]
		public enum TestRelationFlags {None=0x00, Test1Related=0x01, Test2Related=0x02, Test3Related=0x04, Test4Related=0x08, Test5Related=0x10,
										  /// <summary>
										  /// AllTestsRelated is the OR of the eight single test
										  /// bits, so it fits one byte.
										  /// </summary>
										  Test6Related=0x20, Test7Related=0x40, Test8Related=0x80, AllTestsRelated=0xFF};

	}
}
