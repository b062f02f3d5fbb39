/*
 * Wraps a COM test configuration object, forwarding its properties and methods to it and turning
 * its node notifications into .NET events. A private ComObjectEvent helper holds the wrapper only
 * through a weak reference, and its handlers build NodeEventArgs and call OnNodeAdded,
 * OnNodeChanged or OnNodeRemoved. Each raise method copies the handler list under syncRoot, then
 * calls every handler outside the lock. SerializeToXmlString wraps the COM object's byte data
 * model in a DOCUMENT/Instruments XML envelope, and the string overload of RestoreFromDataModel
 * reads that same shape back. Finalization disposes the helper, which detaches its delegates from
 * the COM object.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Xml;
using System.Text;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Test configuration
    /// </summary>
    public partial class TestConfiguration : BaseConfiguration, ITestConfiguration
    {
        /// <summary>
        /// Every ITestConfiguration member here forwards to this COM object, which is also handed
        /// to the base class and to the event helper.
        /// </summary>
        private readonly ITestConfiguration comObject;
        /// <summary>
        /// Created once in the constructor; the finalizer is the only place that disposes it.
        /// </summary>
        private readonly ComObjectEvent comObjectEvent;
        /// <summary>
        /// Backing delegates for the three events; every read and change of them happens while
        /// syncRoot is held.
        /// </summary>
        private NodeEventHandler nodeAdded;
        private NodeEventHandler nodeChanged;
        private NodeEventHandler nodeRemoved;

        /// <summary>
        /// One lock shared by all add/remove accessors and the three raise methods, so subscription
        /// changes and invocation-list snapshots never interleave.
        /// </summary>
        private readonly object syncRoot = new object();

        internal TestConfiguration(ITestConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
            // The helper receives this wrapper as well as the COM object, and its handlers reach
            // back to OnNodeAdded, OnNodeChanged and OnNodeRemoved.
            this.comObjectEvent = new ComObjectEvent(this, comObject);
        }

        ~TestConfiguration()
        {
            // Disposing here detaches the helper's delegates from the COM object once this wrapper
            // is collected. The null check covers a constructor that threw before the helper was
            // assigned.
            if (comObjectEvent != null)
            {
                comObjectEvent.Dispose();
            }
        }

        [Recordable(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            // The updated XML argument is not read, and subscribers get an empty
            // TestConfigurationEventArgs whose ITestConfiguration members all throw, so current
            // values have to be read from this object.
            TestConfigurationEventArgs eventArgs = new TestConfigurationEventArgs();
            OnBaseNotifyUpdate(eventArgs);
        }

        #region INodeEvents

        /// <summary>
        /// Fired when a new node has been added to the test tree configuration.
        /// </summary>
        public event NodeEventHandler NodeAdded
        {
            add { lock (this.syncRoot) { nodeAdded += value; } }
            remove { lock (this.syncRoot) { nodeAdded -= value; } }
        }

        /// <summary>
        /// Raises the NodeAdded event.
        /// </summary>
        /// <param name="e">NodeEventArgs object containing
        /// information about the event.</param>
        [Recordable(false)]
        protected virtual void OnNodeAdded(NodeEventArgs e)
        {
            // The invocation list is copied under the lock and the handlers are run after the lock
            // is released. As a result, a handler that subscribes or unsubscribes cannot deadlock,
            // and it does not change which handlers this pass calls. A null list means there are
            // no subscribers, and nothing is called.
            Delegate[] delegateArray = null;
            lock (this.syncRoot)
            {
                if (nodeAdded != null)
                {
                    delegateArray = nodeAdded.GetInvocationList();
                }
            }

            if (delegateArray != null)
            {
                foreach (Delegate del in delegateArray)
                {
                    NodeEventHandler newdel = (NodeEventHandler)del;

                    try
                    {
                        // A handler whose target is an ISynchronizeInvoke needing invoke is
                        // started with the target's BeginInvoke, so it runs on the target's
                        // thread and this thread does not wait for it.
                        ISynchronizeInvoke syncDel = newdel.Target as ISynchronizeInvoke;
                        if (syncDel != null && syncDel.InvokeRequired)
                        {
                            // The IAsyncResult is discarded, so an exception thrown by that
                            // handler on the target thread never reaches this loop.
                            syncDel.BeginInvoke(newdel, new object[] { this, e });
                        }
                        else
                        {
                            // An exception other than RemotingTimeoutException leaves the loop and
                            // propagates to the caller, so later handlers in the snapshot are not
                            // called.
                            newdel(this, e);
                        }
                    }
                    catch (RemotingTimeoutException)
                    {
                        // After a remoting timeout, the handler is removed from the event for
                        // good, under the lock, and the loop goes on with the next handler in the
                        // snapshot.
                        lock (this.syncRoot) { nodeAdded -= newdel; }
                    }
                }
            }
        }

        /// <summary>
        /// Fired when an existing node of the test tree configuration has been changed.
        /// </summary>
        public event NodeEventHandler NodeChanged
        {
            add { lock (this.syncRoot) { nodeChanged += value; } }
            remove { lock (this.syncRoot) { nodeChanged -= value; } }
        }

        /// <summary>
        /// Raises the NodeChanged event.
        /// </summary>
        /// <param name="e">NodeEventArgs object containing
        /// information about the event.</param>
        [Recordable(false)]
        protected virtual void OnNodeChanged(NodeEventArgs e)
        {
            // Same snapshot-then-invoke steps as OnNodeAdded, applied to nodeChanged.
            Delegate[] delegateArray = null;

            lock (this.syncRoot)
            {
                if (nodeChanged != null)
                {
                    delegateArray = nodeChanged.GetInvocationList();
                }
            }

            if (delegateArray != null)
            {
                foreach (Delegate del in delegateArray)
                {
                    NodeEventHandler newdel = (NodeEventHandler) del;

                    try
                    {
                        ISynchronizeInvoke syncDel = newdel.Target as ISynchronizeInvoke;
                        if (syncDel != null && syncDel.InvokeRequired)
                        {
                            syncDel.BeginInvoke(newdel, new object[] { this, e });
                        }
                        else
                        {
                            newdel(this, e);
                        }
                    }
                    catch (RemotingTimeoutException)
                    {
                        // After a timeout, only the handler that timed out is removed from
                        // NodeChanged.
                        lock (this.syncRoot) { nodeChanged -= newdel; }
                    }
                }
            }
        }

        /// <summary>
        /// Fired when an existing node of the test tree configuration has been removed.
        /// </summary>
        public event NodeEventHandler NodeRemoved
        {
            add { lock (this.syncRoot) { nodeRemoved += value; } }
            remove { lock (this.syncRoot) { nodeRemoved -= value; } }
        }

        /// <summary>
        /// Raises the NodeRemoved event.
        /// </summary>
        /// <param name="e">NodeEventArgs object containing
        /// information about the event.</param>
        [Recordable(false)]
        protected virtual void OnNodeRemoved(NodeEventArgs e)
        {
            // Same snapshot-then-invoke steps as OnNodeAdded, applied to nodeRemoved.
            Delegate[] delegateArray = null;

            lock (this.syncRoot)
            {
                if (nodeRemoved != null)
                {
                    delegateArray = nodeRemoved.GetInvocationList();
                }
            }

            if (delegateArray != null)
            {
                foreach (Delegate del in delegateArray)
                {
                    NodeEventHandler newdel = (NodeEventHandler) del;

                    try
                    {
                        ISynchronizeInvoke syncDel = newdel.Target as ISynchronizeInvoke;
                        if (syncDel != null && syncDel.InvokeRequired)
                        {
                            syncDel.BeginInvoke(newdel, new object[] { this, e });
                        }
                        else
                        {
                            newdel(this, e);
                        }
                    }
                    catch (RemotingTimeoutException)
                    {
                        // After a timeout, only the handler that timed out is removed from
                        // NodeRemoved.
                        lock (this.syncRoot) { nodeRemoved -= newdel; }
                    }
                }
            }
        }

        #endregion INodeEvents

        #region Implementation of ITestConfiguration

        public EClockMode ClockMode
        {
            get
            {
                return this.comObject.ClockMode;
            }
            set
            {
                this.comObject.ClockMode = value;
            }
        }

        public void RestoreFromDataModel(byte[] savedTest)
        {
            // The bytes go to the COM object unchanged; the string overload feeds its
            // ASCII-encoded Instruments content through here.
            this.comObject.RestoreFromDataModel(savedTest);
        }

        public void RestoreFromDataModel(string savedTest)
        {
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, the document does not fetch external DTDs or entities
            // while it loads.
            doc.XmlResolver = null;
            doc.LoadXml(savedTest);

            // Expects the envelope that SerializeToXmlString writes. If DOCUMENT/Instruments is
            // absent, SelectSingleNode returns null and the next line throws
            // NullReferenceException.
            XmlNode instrumentsNode = doc.SelectSingleNode("DOCUMENT/Instruments");

            // An empty Instruments element restores nothing and leaves the COM configuration as it
            // was; for example, "<DOCUMENT><Instruments/></DOCUMENT>" returns without a call.
            if (!instrumentsNode.InnerXml.Equals(string.Empty))
            {
                // InnerXml holds only the child markup, so the Instruments tags themselves are not
                // passed on. Characters outside ASCII become '?' under Encoding.ASCII.
                RestoreFromDataModel(Encoding.ASCII.GetBytes(instrumentsNode.InnerXml));
            }
        }

        public ComTestTreeNodeConfiguration RootTestTreeNode
        {
            get
            {
                // The wrapper from GetWrapper is returned directly, unlike in GetTestTreeNode,
                // which adds a RecorderProxy.
                return (TestTreeNodeConfiguration.GetWrapper(this.comObject.RootTestTreeNode));
            }
        }

        public void Mount()
        {
            this.comObject.Mount();
        }

        [GenerateOutputVariable(true)]
        public byte[] GenerateReportData()
        {
            return this.comObject.GenerateReportData();
        }

        public void Clear()
        {
            this.comObject.Clear();
        }
 
        public byte[] SerializeToDataModel()
        {
            return this.comObject.SerializeToDataModel();
        }

        public string SerializeToXmlString()
        {
            // The COM bytes are decoded below as ASCII XML text.
            byte[] xmlBin = SerializeToDataModel();

            XmlDocument doc = new XmlDocument();

            // Writes <!DOCTYPE DOCUMENT> with no public, system or internal subset ahead of the
            // root element.
            XmlDocumentType testPlanType = doc.CreateDocumentType("DOCUMENT", null, null, null);
            doc.AppendChild(testPlanType);

            XmlNode root = doc.AppendChild(doc.CreateElement("DOCUMENT"));
            XmlNode instrumentNode = root.AppendChild(doc.CreateElement("Instruments"));

            XmlDocument objDoc = new XmlDocument();
            objDoc.XmlResolver = null;
            // The resolver is null on this parse too, so no external references are fetched.
            objDoc.LoadXml((new ASCIIEncoding()).GetString(xmlBin));
            // Only the first child node of the parsed data is copied, deeply. ImportNode is needed
            // because a node cannot be appended to a different document. The result has the shape
            // <!DOCTYPE DOCUMENT><DOCUMENT><Instruments>…</Instruments></DOCUMENT>.
            instrumentNode.AppendChild(doc.ImportNode(objDoc.FirstChild, true));
            
            return doc.OuterXml;
        }

        [Recordable(false)]
        public ComClockModeList GetAvailableClockModes()
        {
            // Each call builds a fresh list wrapper around a new COM result.
            return new ClockModeList(this.comObject.GetAvailableClockModes());
        }

        [Recordable(false)]
        public ComTestModeList GetAvailableTestModes()
        {
            return new TestModeList(this.comObject.GetAvailableTestModes());
        }

        public ETestMode TestMode
        {
            get
            {
                return this.comObject.TestMode;
            }
            set
            {
                this.comObject.TestMode = value;
            }
        }

        public string TestName
        {
            get
            {
                return this.comObject.TestName;
            }
            set
            {
                this.comObject.TestName = value;
            }
        }

        [Recordable(false)]
        public ComTestTreeNodeConfiguration GetTestTreeNode(string interfaceKey)
        {
            // The node wrapper is wrapped again in a RecorderProxy, and the caller receives its
            // transparent proxy cast to TestTreeNodeConfiguration. Calls on the returned node
            // therefore pass through the proxy rather than going straight to the wrapper.
            RecorderProxy rp = new RecorderProxy(TestTreeNodeConfiguration.GetWrapper(this.comObject.GetTestTreeNode(interfaceKey)));
            return ((TestTreeNodeConfiguration) rp.GetTransparentProxy());
        }

        public void ConfigureTestTree()
        {
            this.comObject.ConfigureTestTree();
        }

        public string TestDescription
        {
            get
            {
                return this.comObject.TestDescription;
            }
            set
            {
                this.comObject.TestDescription = value;
            }
        }

        #endregion Implementation of ITestConfiguration

        #region Inner class

        /// <summary>
        /// Class encapsulating COM object events.
        /// </summary>
        private partial class ComObjectEvent : IDisposable
        {
            /// <summary>
            /// The owner is held weakly, so the delegates registered on the COM object do not keep
            /// the TestConfiguration alive. Once the owner is collected, Target is null and
            /// notifications are dropped.
            /// </summary>
            private readonly WeakReference obj;
            /// <summary>
            /// Not readonly because Dispose clears it; a second Dispose then finds no event
            /// interface and only assigns null again.
            /// </summary>
            private ITestConfiguration comObject;
            /// <summary>
            /// These are the exact delegate instances that Dispose removes from the COM object's
            /// events; any that are null are skipped.
            /// </summary>
            private readonly ITestConfigurationEvents_NodeAddedEventHandler nodeAddedDelegate;
            private readonly ITestConfigurationEvents_NodeChangedEventHandler nodeChangedDelegate;
            private readonly ITestConfigurationEvents_NodeRemovedEventHandler nodeRemovedDelegate;

            ~ComObjectEvent()
            {
                // The finalizer path passes false, so comObject is only cleared and no COM event
                // is detached.
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                // Only the disposing path unsubscribes, through ITestConfigurationEvents_Event; a
                // COM object that does not implement that interface is left as is.
                // TestConfiguration's finalizer reaches this path by calling Dispose().
                if (disposing)
                {
                    ITestConfigurationEvents_Event comObjectAsEvent = this.comObject as ITestConfigurationEvents_Event;
                    if (comObjectAsEvent != null)
                    {
                        if (this.nodeAddedDelegate != null)
                        {
                            comObjectAsEvent.NodeAdded -= this.nodeAddedDelegate;
                        }

                        if (this.nodeChangedDelegate != null)
                        {
                            comObjectAsEvent.NodeChanged -= this.nodeChangedDelegate;
                        }

                        if (this.nodeRemovedDelegate != null)
                        {
                            comObjectAsEvent.NodeRemoved -= this.nodeRemovedDelegate;
                        }
                    }
                }

                this.comObject = null;
            }

            private void comObject_NodeAdded(object dataPath, int nodeType)
            {
                // Target is read once into a local, which keeps the owner reachable for the rest
                // of the handler.
                TestConfiguration testConfiguration = ((TestConfiguration)this.obj.Target);

                if (testConfiguration != null)
                {
                    // The int from COM is cast without a range check, so an undefined value
                    // reaches subscribers as an unnamed enum value.
                    ETestTreeNodeType treeNodeType = (ETestTreeNodeType)nodeType;
                    // A nested class may call the containing class's protected raise method.
                    testConfiguration.OnNodeAdded(new NodeEventArgs(dataPath, treeNodeType));
                }
            }

            private void comObject_NodeChanged(object dataPath, int nodeType)
            {
                // Same weak-reference lookup as comObject_NodeAdded; nothing is raised if the
                // owner is gone.
                TestConfiguration testConfiguration = ((TestConfiguration)this.obj.Target);

                if (testConfiguration != null)
                {
                    ETestTreeNodeType treeNodeType = (ETestTreeNodeType)nodeType;
                    testConfiguration.OnNodeChanged(new NodeEventArgs(dataPath, treeNodeType));
                }
            }

            private void comObject_NodeRemoved(object dataPath, int nodeType)
            {
                // Same weak-reference lookup as comObject_NodeAdded; nothing is raised if the
                // owner is gone.
                TestConfiguration testConfiguration = ((TestConfiguration) this.obj.Target);

                if (testConfiguration != null)
                {
                    ETestTreeNodeType treeNodeType = (ETestTreeNodeType)nodeType;
                    testConfiguration.OnNodeRemoved(new NodeEventArgs(dataPath, treeNodeType));
                }
            }
        }

        #endregion Inner class
    }
}
