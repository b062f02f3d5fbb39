/*
 * Immutable pairing of a literal name with an optional object value; the one-argument constructor
 * leaves the value null.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder {
	public class ObjectInstantiationParameter {
		
		private string m_literalName = string.Empty;
		private object m_objectValue = null;

		public ObjectInstantiationParameter(string literalName, object objectValue) {
			m_literalName = literalName;
			m_objectValue = objectValue;
		}

		public ObjectInstantiationParameter(string literalName):this(literalName, null){
		}

		public string LiteralName {
			get { return m_literalName; }
		}

		public object ObjectValue {
			get { return m_objectValue; }
		}
	}
}
