/*
 * Mutable record of one recorded step. It holds the proxy and operand involved, the type, instance
 * and method names, the input arguments and return value, and the code snippet built for the step.
 * Apart from Context, every property is a plain get/set with no checks, so the code that fills or
 * reads an element decides which fields matter in a given context.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder {

using System;

	public class ScriptElement {

		private ScriptElementContext context;
		
        private object proxy = null;
        private object operand = null;
        private string instanceName = string.Empty;
		private string typeName = string.Empty;
		private string methodName = string.Empty;
		private bool isSpecialName = false;
		private Object[] inArgs = null;
		private object returnValue = null;

		/// <summary>
		/// Starts as an empty string rather than null, so it can be read or appended to without a
		/// null check.
		/// </summary>
		private string codeSnippet = "";

        /// <summary>
        /// Starts at 0 and changes only through its setter.
        /// </summary>
        private int nextInputParameterIndex = 0;

		private bool generateOutputVariable = false;

        /// <summary>
        /// Defaults the context to CallMessage; the other constructor takes it explicitly, and no
        /// setter changes it afterwards.
        /// </summary>
        public ScriptElement () {
			this.context = ScriptElementContext.CallMessage;
		}

        public ScriptElement (ScriptElementContext context) {
			this.context = context;
		}

		public ScriptElementContext Context {
			get { return context; }
		}
        public object Proxy {
            get {
                return this.proxy;
            }
            set {
                this.proxy = value;
            }
        }
        public object Operand {
            get {
                return this.operand;
            }
            set {
                this.operand = value;
            }
        }

		public string TypeName {
			get {
				return typeName;
			}
			set {
				typeName = value;
			}
		}

		public string InstanceName {
			get {
				return instanceName;
			}
			set {
				instanceName = value;
			}
		}

		public string MethodName {
			get {
				return methodName;
			}
			set {
				methodName = value;
			}
		}

		public bool IsSpecialName {
			get {
				return isSpecialName;
			}
			set {
				isSpecialName = value;
			}
		}

		public object[] InArgs {
			get {
				return inArgs;
			}
			set {
				inArgs = value;
			}
		}

		public object ReturnValue {
			get {
				return returnValue;
			}
			set {
				returnValue = value;
			}
		}

		public string CodeSnippet {
			get {
				return codeSnippet;
			}
			set {
				codeSnippet = value;
			}
		}

		public int NextInputParameterIndex {
			get {
				return nextInputParameterIndex;
			}
			set {
				nextInputParameterIndex = value;
			}
		}

		public bool GenerateOutputVariable {
			get {
				return generateOutputVariable;
			}
			set {
				generateOutputVariable = value;
			}
		}
	}
}
