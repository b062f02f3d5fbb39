using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    /// <summary>
    /// Registration-free COM activation of the instrument's COM classes, as the manifest deployed
    /// beside the framework describes them: while the context is active, the classes it lists can
    /// be created. The classes of a native server (comClass) are found through a Windows
    /// activation context, activated on the calling thread; managed classes (clrClass) are
    /// registered as class objects of the process, from the first activation to the last
    /// deactivation.
    /// </summary>
    internal sealed class ActivationContext : IActivationContext
    {
        private static readonly XNamespace AssemblyNamespace = "urn:schemas-microsoft-com:asm.v1";
        private const int ClassContextInprocServer = 1;
        private const int RegisterClassMultipleUse = 1;

        private readonly List<KeyValuePair<Guid, Type>> m_managedClasses = new List<KeyValuePair<Guid, Type>>();
        private readonly List<int> m_classObjectCookies = new List<int>();
        private readonly ThreadLocal<Stack<IntPtr>> m_threadCookies = new ThreadLocal<Stack<IntPtr>>(() => new Stack<IntPtr>());
        private readonly object m_lock = new object();
        private IntPtr m_context = InvalidContext;
        private int m_activations;

        private static readonly IntPtr InvalidContext = new IntPtr(-1);

        public ActivationContext(string deployPath, string manifestName)
        {
            string manifestPath = Path.Combine(deployPath, manifestName);
            bool hasNativeClasses = false;

            foreach (XElement file in XDocument.Load(manifestPath).Root.Elements(AssemblyNamespace + "file"))
            {
                string serverPath = Path.Combine(deployPath, (string)file.Attribute("name"));
                foreach (XElement comClass in file.Elements(AssemblyNamespace + "comClass"))
                {
                    hasNativeClasses = true;
                }
                foreach (XElement clrClass in file.Elements(AssemblyNamespace + "clrClass"))
                {
                    Type type = Assembly.LoadFrom(serverPath).GetType((string)clrClass.Attribute("name"), true);
                    m_managedClasses.Add(new KeyValuePair<Guid, Type>(new Guid((string)clrClass.Attribute("clsid")), type));
                }
            }

            if (hasNativeClasses)
            {
                var context = new ActCtx { cbSize = Marshal.SizeOf(typeof(ActCtx)), lpSource = manifestPath };
                m_context = CreateActCtx(ref context);
                Guard.ThrowIfTrue(m_context == InvalidContext, new Win32Exception(Marshal.GetLastWin32Error()));
            }
        }

        void IActivationContext.Activate()
        {
            if (m_context != InvalidContext)
            {
                IntPtr cookie;
                Guard.ThrowIfFalse(ActivateActCtx(m_context, out cookie), new Win32Exception(Marshal.GetLastWin32Error()));
                m_threadCookies.Value.Push(cookie);
            }

            lock (m_lock)
            {
                if (m_activations++ == 0)
                {
                    foreach (KeyValuePair<Guid, Type> managedClass in m_managedClasses)
                    {
                        Guid clsid = managedClass.Key;
                        int cookie;
                        Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, new ClassFactory(managedClass.Value), ClassContextInprocServer, RegisterClassMultipleUse, out cookie));
                        m_classObjectCookies.Add(cookie);
                    }
                }
            }
        }

        void IActivationContext.Deactivate()
        {
            lock (m_lock)
            {
                if (m_activations > 0 && --m_activations == 0)
                {
                    foreach (int cookie in m_classObjectCookies)
                    {
                        CoRevokeClassObject(cookie);
                    }
                    m_classObjectCookies.Clear();
                }
            }

            if (m_context != InvalidContext && m_threadCookies.Value.Count != 0)
            {
                DeactivateActCtx(0, m_threadCookies.Value.Pop());
            }
        }

        void IActivationContext.Release()
        {
            if (m_context != InvalidContext)
            {
                ReleaseActCtx(m_context);
                m_context = InvalidContext;
            }
        }

        /// <summary>
        /// Class object of a managed class: creates an instance for each CoCreateInstance.
        /// </summary>
        private sealed class ClassFactory : IComClassFactory
        {
            private readonly Type m_type;

            public ClassFactory(Type type)
            {
                m_type = type;
            }

            public int CreateInstance(object pUnkOuter, ref Guid riid, out object obj)
            {
                obj = Activator.CreateInstance(m_type);
                return 0;
            }

            public int LockServer(bool fLock)
            {
                return 0;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ActCtx
        {
            public int cbSize;
            public uint dwFlags;
            public string lpSource;
            public ushort wProcessorArchitecture;
            public ushort wLangId;
            public string lpAssemblyDirectory;
            public string lpResourceName;
            public string lpApplicationName;
            public IntPtr hModule;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "CreateActCtxW")]
        private static extern IntPtr CreateActCtx(ref ActCtx actctx);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ActivateActCtx(IntPtr hActCtx, out IntPtr lpCookie);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool DeactivateActCtx(int dwFlags, IntPtr lpCookie);

        [DllImport("kernel32.dll")]
        private static extern void ReleaseActCtx(IntPtr hActCtx);

        [DllImport("ole32.dll")]
        private static extern int CoRegisterClassObject(ref Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnk, int dwClsContext, int flags, out int lpdwRegister);

        [DllImport("ole32.dll")]
        private static extern int CoRevokeClassObject(int dwRegister);
    }
}
