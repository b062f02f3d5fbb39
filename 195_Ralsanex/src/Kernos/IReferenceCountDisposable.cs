namespace Ralsanex.Kernos {
	/// <summary>
	/// An object shared by several holders that is disposed when the last of them lets it go: each
	/// holder calls Increment when it takes the object and Decrement when it releases it
	/// (EventHandlerRemover releases its event source this way).
	/// </summary>
	public interface IReferenceCountDisposable {
		void Increment();
		void Decrement();
	}
}
