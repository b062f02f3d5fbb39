/*
 * Holds the string segments used to build object paths. Bare names like Configuration are joined
 * by callers, while List, Size and ItemIndex already carry a leading slash and are appended
 * directly. ItemIndex and Test are format strings with a {0} placeholder. Test is built from the
 * settable static Instrument prefix, which is shared by every caller.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Build some specific anonymous path.
	/// </summary>
	public class ObjectPaths
	{
		///<summary>Tx direction path.</summary>
		public const string Tx = "Tx";
		///<summary>Rx direction path.</summary>
		public const string Rx = "Rx";
		///<summary>Overhead direction path.</summary>
		public const string Oh = "Oh";

		///<summary>Path to get a list.</summary>
		public const string List = "/List";
		///<summary>Path to get the size of a list.</summary>
		public const string Size = "/Size";

		/// <summary>
		/// Bare segment names with no leading slash, so callers supply the separator when joining
		/// them, unlike List and Size.
		/// </summary>
		public const string Configuration			=	"Configuration";
		public const string Injection				=	"Injection";
		public const string Statistic				=	"Statistic";
		public const string Group					=	"Group";
		public const string ThresholdInjection		=	"ThresholdInjection";
		public const string ThresholdStatistic		=	"ThresholdStatistic";
		public const string Preferences				=	"Preferences";
		public const string DefaultPreferences		=	"DefaultPreferences";
		public const string DefaultPreferencesFibreChannel		=	"DefaultPreferencesFibreChannel";

		public const string OhStatistic				=	"OhStatistic";
		public const string OhInjection				=	"OhInjection";
		public const string OhGroupInjection			=	"OhGroupInjection";
		public const string OhGroupStatistic			=	"OhGroupStatistic";
		public const string CounterContainer			=	"CounterContainer";
		public const string CountRate				=	"CountRate";
		public const string Counter					=	"Counter";

		public const string Alarm					=	"Alarm";
		public const string Current					=	"Current";
		public const string History					=	"History";
		public const string Second					=	"Second";
		public const string Error					=	"Error";
		public const string Rate					=	"Rate";
		public const string Count					=	"Count";
		public const string AlarmSummary				=	"AlarmSummary";
		public const string Layer					=	"Layer";
		public const string LayerId					= "LayerId";
		public const string State					=	"State";
		public const string Value					=	"Value";
		public const string String					=	"String";

		public const string Optical					=	"Optical";
		public const string Electrical				=	"Electrical";
		public const string ItemIndex				=	"/Item[@Index='{0}']";
		
		public const string FrequencyOffset			=	"FrequencyOffset";
		public const string Length					=	"Length";
		public const string BandwidthRate			=	"BandwidthRate";
		public const string MacAddress				=	"MacAddress";
		public const string Ipv4Address				=	"Ipv4Address";
		public const string Ipv6Address				=	"Ipv6Address";
		public const string WorldWideName			=	"WorldWideName";
		public const string UnitContainer			=	"UnitContainer";
		public const string Unit					=	"Unit";

		public const string Min						=	"Min";
		public const string Max						=	"Max";
		public const string Vector					=	"Vector";
		public const string MultipleContainer		=	"MultipleContainer";

		/// <summary>
		/// Prefix shared by every caller in the process; Test reads it on each access, so a later
		/// change alters every later Test value.
		/// </summary>
		public static string Instrument
		{
			get { return m_instrumentPath; }
			set { m_instrumentPath = value; }
		}

		public static string Test
		{
			// No separator is inserted, so Instrument must end with any separator the path needs;
			// with Instrument "Root/", formatting with 3 gives "Root/Test[@id='3']".
			get { return Instrument + "Test[@id='{0}']"; }
		}

		private static string m_instrumentPath = string.Empty;
	}
}
