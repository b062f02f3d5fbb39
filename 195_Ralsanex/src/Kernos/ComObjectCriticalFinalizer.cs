using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos {
	/// <summary>
	/// Holds a COM object and releases it when disposed, or at the latest when it is finalized, so
	/// that the server behind it is freed even when the process ends without disposing it.
	/// </summary>
	public sealed class ComObjectCriticalFinalizer : CriticalFinalizerObject, IDisposable {
		private object comObject;

		public ComObjectCriticalFinalizer(object comObject) {
			this.comObject = comObject;
			// Released while the domain still runs when it ends: at the end of the process Mono's finalizers may already
			// have freed an in-process server, or its message loop that a COM object's own finalizer posts its release to.
			AppDomain.CurrentDomain.DomainUnload += OnDomainEnd;
			AppDomain.CurrentDomain.ProcessExit += OnDomainEnd;
		}

		~ComObjectCriticalFinalizer() {
			if (!Environment.HasShutdownStarted) {
				Release();
			}
		}

		private void OnDomainEnd(object sender, EventArgs e) {
			Release();
		}

		/// <summary>
		/// The COM object held, null once released.
		/// </summary>
		public object ComObject {
			get { return comObject; }
		}

		public void Dispose() {
			Release();
			AppDomain.CurrentDomain.DomainUnload -= OnDomainEnd;
			AppDomain.CurrentDomain.ProcessExit -= OnDomainEnd;
			GC.SuppressFinalize(this);
		}

		private void Release() {
			object o = System.Threading.Interlocked.Exchange(ref comObject, null);
			if (o != null && Marshal.IsComObject(o)) {
				Marshal.FinalReleaseComObject(o);
			}
		}
	}
}
