using System;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// A FrameworkContext represents a running cfw process.  The cfw process may contain several
    /// runnable component processes which are connected to the FrameworkContext.
    /// </summary>
    [Serializable]
    public class FrameworkContext : BaseContext
    {
        private readonly Guid guid;

        /// <summary>
        /// Constructor.  Creates a FrameworkContext and sets the framework to use for the running
        /// framework.
        /// </summary>
        private FrameworkContext(Guid guid)
            : base(null)
        {
            // The base was given no parent, so this context is a root. FrameworkInfo.Get and
            // SetFramework run before guid is assigned, so Guid still reads Guid.Empty during
            // them.
            FrameworkInfo fInfo = FrameworkInfo.Get(this);
            SetFramework(fInfo.Framework);

            this.guid = guid;
        }

        /// <summary>
        /// Guid property of the frameworkcontext.  This property cannot be empty.
        /// </summary>
        public Guid Guid
        {
            get
            {
                return guid;
            }
        }

        // ------------------- remot, server -------------------------------

        public void StartServer(int port, bool http, string remoteId)
        {
            Core.RemoteServerInfo info = Core.RemoteServerInfo.Get(this);
            info.OpenChannel(this, remoteId, port, http);
        }

        public void StartClient(int port, bool http)
        {
            Core.RemoteClientInfo info = Core.RemoteClientInfo.Get(this);
            info.OpenChannel(this, port, http);
        }

        public void ConnectToServer(string remoteId, string serverDomainName, int serverPort)
        {
            Core.RemoteClientInfo info = Core.RemoteClientInfo.Get(this);
            info.ConnectToServer(remoteId, serverDomainName, serverPort);
        }

        // ---------------------------------------------------- factory ---------

        /// <summary>
        /// Create a new <see cref="FrameworkContext"/> instance for the framework without Guid.
        /// Name here is a bit tricky and comes from backward compatibility.
        /// </summary>
        /// <returns></returns>
        public static FrameworkContext Create()
        {
            // Each call makes a separate framework context with a fresh id.
            return Create(Guid.NewGuid());
        }

        /// <summary>
        /// Creates a new <see cref="FrameworkContext"/> based on the given <see cref="Guid"/>
        /// </summary>
        /// <param name="frameworkGuid"></param>
        /// <returns></returns>
        public static FrameworkContext Create(Guid frameworkGuid)
        {
            // Rejecting Guid.Empty keeps the Guid property non-empty for every instance built
            // through these factories.
            if (frameworkGuid == Guid.Empty)
                throw new ArgumentException("frameworkGuid cannot be Guid.Empty");

            return new FrameworkContext(frameworkGuid);
        }
    }
}
