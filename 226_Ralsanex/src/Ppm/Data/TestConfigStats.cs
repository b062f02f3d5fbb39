/*
 * Carries counts and indexes of test config slots as ushort values; Empty is the default with
 * every field zero.
 */
namespace Ralsanex.Ppm.Data
{
	public struct TestConfigStats
	{
		public static readonly TestConfigStats Empty = new TestConfigStats();

		public ushort ActiveTestConfigCount { get; set; }

		public ushort TestConfigToDelete { get; set; }

		public ushort TestConfigAvailableSlots { get; set; }

		public ushort FirstTestConfigIndex { get; set; }

		public ushort NextTestConfigIndex { get; set; }

		public bool CompareTo(TestConfigStats obj)
		{
			// Returns true only when all five fields are equal; it yields no ordering.
			return ActiveTestConfigCount == obj.ActiveTestConfigCount
				&& TestConfigToDelete == obj.TestConfigToDelete
				&& TestConfigAvailableSlots == obj.TestConfigAvailableSlots
				&& FirstTestConfigIndex == obj.FirstTestConfigIndex
				&& NextTestConfigIndex == obj.NextTestConfigIndex;
		}
	}
}
