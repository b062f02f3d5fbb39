using System.Collections;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Help context ids of the SUI's windows, folders and pages by topic name; the application's factory
	/// derives from this class and registers its ids. A topic that is not registered gives 0.
	/// </summary>
	public class HelpTopicIdFactoryBase
	{
		// instance of this class so that only one instance of this exists.
		protected static HelpTopicIdFactoryBase s_Instance = null;

		// Context id by topic name.
		protected static Hashtable s_contextIds = new Hashtable();

		protected HelpTopicIdFactoryBase()
		{
		}

		/// <summary>
		/// The application's factory, or a base factory with no ids when the application has set none.
		/// </summary>
		public static HelpTopicIdFactoryBase Instance()
		{
			if (s_Instance == null)
			{
				s_Instance = new HelpTopicIdFactoryBase();
			}
			return s_Instance;
		}

		public int GetContextId(string topicName)
		{
			object id = topicName == null ? null : s_contextIds[topicName];
			return id == null ? 0 : (int)id;
		}
	}
}
