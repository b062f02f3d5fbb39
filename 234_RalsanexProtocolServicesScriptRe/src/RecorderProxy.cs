/*
 * Remoting proxy that forwards each method call to a target object, either in-process or over a
 * registered channel, and reports successful calls to ScriptRecorder. Construction fixes the
 * target, builds two name lists from the type's public methods, and takes a sequence number from
 * HashCodeGenerator as the hash code. Invoke picks the route by whether a remote URL was given and
 * records the call unless its name is excluded or RecordCalls is false.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder {
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using System.Collections;
using System.Globalization;

	public sealed class RecorderProxy : RealProxy {		

		private MarshalByRefObject marshaledObject = null;
		private Type objectType = null;
		private string remoteUrl = "";
		private string remoteUri = "";
		private IMessageSink sinkChain = null;
		private bool recordCalls = true;
		private int hashCode = 0;
		private ArrayList exclusionMethodList = null;
		private ArrayList generateOutputVariableMethodList = null;
		
		public RecorderProxy(Type objectType, string remoteUrl):base(objectType) {
			this.objectType = objectType;
			this.remoteUrl = remoteUrl;

			// Uses the first registered sender channel that returns a sink for the URL and skips
			// channels that return null; the out parameter receives the object URI.
			IChannel[] channels = ChannelServices.RegisteredChannels;
			foreach(IChannel channel in channels) {
				if (channel is IChannelSender) {
  					IChannelSender chanSendProp = (IChannelSender)channel;
  					sinkChain = chanSendProp.CreateMessageSink(remoteUrl, null, out remoteUri);
                    //break out of loop when sinkChain is created
					if (sinkChain != null)
                        break;
				}
			}

			if(sinkChain == null)
				throw new ChannelNotFoundException(remoteUrl, objectType.FullName);

            CreateExclusionList(objectType);
            CreateGenerateOutputVariableList(objectType);
            hashCode = HashCodeGenerator.Next();
		}

		public RecorderProxy(Type objectType):base(objectType) {
			this.objectType = objectType;
			// The type needs a public parameterless constructor and must derive from
			// MarshalByRefObject, or the call or the cast throws. The new object is then published
			// so that it gets a URI.
			marshaledObject = (MarshalByRefObject)Activator.CreateInstance(objectType);
			remoteUri = RemotingServices.Marshal(marshaledObject).URI;

            CreateExclusionList(objectType);
			CreateGenerateOutputVariableList(objectType);
            hashCode = HashCodeGenerator.Next();
		}

		public RecorderProxy(object realObject):base(realObject.GetType()) {
			this.objectType = realObject.GetType();
			this.marshaledObject = (MarshalByRefObject)realObject;
			ObjRef objref = RemotingServices.Marshal(marshaledObject);
			this.remoteUri = objref.URI;

            CreateExclusionList(objectType);
            CreateGenerateOutputVariableList(objectType);
            hashCode = HashCodeGenerator.Next();
        }

		private void CreateGenerateOutputVariableList(Type typeInfo) {
			
			generateOutputVariableMethodList = new ArrayList();
			
			MethodInfo[] methodInfoArray = typeInfo.GetMethods();
			foreach(MethodInfo methodInfo in methodInfoArray) {
				// Inherited attributes count, and only attributes carrying true add a name. Lookup
				// is by name, so marking one overload affects every overload of that name.
				GenerateOutputVariableAttribute generateOutputVariableAttribute = (GenerateOutputVariableAttribute) Attribute.GetCustomAttribute(methodInfo, typeof(GenerateOutputVariableAttribute), true);
				if (generateOutputVariableAttribute != null) {
					if (generateOutputVariableAttribute.GenerateOutputVariable.Equals(true))
						generateOutputVariableMethodList.Add(methodInfo.Name);
				}
			}
		}

		public bool IsGenerationOfReturnVariableRequired(string methodName) {
			return generateOutputVariableMethodList.Contains(methodName);
		}

		private void CreateExclusionList(Type typeInfo) {
			
			exclusionMethodList = new ArrayList();

			MethodInfo[] methodInfoArray = typeInfo.GetMethods();
			foreach(MethodInfo methodInfo in methodInfoArray) {
				// An explicit attribute decides on its own, even for accessors. Without one,
				// getters and event add/remove accessors are excluded, while set_ accessors stay
				// recorded.
				RecordableAttribute recordableAttribute = (RecordableAttribute) Attribute.GetCustomAttribute(methodInfo, typeof(RecordableAttribute), true);
				if (recordableAttribute != null) {
					if (recordableAttribute.Equals(RecordableAttribute.No))
						exclusionMethodList.Add(methodInfo.Name);
				} else {
					if (methodInfo.IsSpecialName) {
						if (methodInfo.Name.StartsWith("get_") || methodInfo.Name.StartsWith("add_") || methodInfo.Name.StartsWith("remove_"))
							exclusionMethodList.Add(methodInfo.Name);
					}
				}
			}
		}

		public override IMessage Invoke(IMessage msg) {
			
			IMethodCallMessage call = msg as IMethodCallMessage;
			if(call != null) {
				// An empty URL means the target is the local marshaledObject; otherwise the
				// message goes through the channel sink.
				if(remoteUrl.Length == 0) {
					if(RemotingServices.IsTransparentProxy(this)) {
						IMethodMessage mMsg = (IMethodMessage)msg;
						// Calls the method by name through reflection; the ReturnMessage carries
						// no out arguments, and this route records the call's own TypeName.
						object value = objectType.InvokeMember(mMsg.MethodName, BindingFlags.InvokeMethod, null, marshaledObject, mMsg.Args, CultureInfo.CurrentCulture);
						ReturnMessage rtsmsg = new ReturnMessage(value, null, 0, null, (IMethodCallMessage)msg);
						
						if (rtsmsg.Exception == null && ScriptRecorder.IsRunning && recordCalls){
							string methodNameString = call.MethodName.ToString();
							if (!exclusionMethodList.Contains(methodNameString))
								ScriptRecorder.RecordScriptElement(this, call.TypeName, call, rtsmsg);
						}
						return rtsmsg;
					}else{
						IMethodReturnMessage msgReturn = RemotingServices.ExecuteMessage(marshaledObject, call);
						if (msgReturn.Exception == null && ScriptRecorder.IsRunning && recordCalls){
							string methodNameString = call.MethodName.ToString();
							if (!exclusionMethodList.Contains(methodNameString))
								ScriptRecorder.RecordScriptElement(this, objectType.FullName, call, msgReturn);
						}
						return msgReturn;
					}
				}else{
					// The sink needs the target address set on the message before it processes it.
					msg.Properties["__Uri"] = remoteUrl;
					IMethodReturnMessage msgReturn = (IMethodReturnMessage) sinkChain.SyncProcessMessage(msg);
					if (msgReturn.Exception == null && ScriptRecorder.IsRunning && recordCalls){
						string methodNameString = call.MethodName.ToString();
						if (!exclusionMethodList.Contains(methodNameString))
							ScriptRecorder.RecordScriptElement(this, objectType.FullName, call, msgReturn);
					}
					return msgReturn;
				}
			}
			// Messages that are not method calls get a null reply.
			return null;
		}

		public bool RecordCalls {
			get{return recordCalls;}
			set{recordCalls = value;}
		}

        public override int GetHashCode() {
			// Two proxies for the same object hash differently; for example, the third proxy
			// created returns 3.
			return hashCode;
		}
	}
	internal class HashCodeGenerator {
		static HashCodeGenerator() {
		}
		internal static int Next() {
			// Pre-increments, so the first value handed out is 1.
			hashGenerator++;
			return hashGenerator;
		}
		private static int hashGenerator = 0;  
	}
}
