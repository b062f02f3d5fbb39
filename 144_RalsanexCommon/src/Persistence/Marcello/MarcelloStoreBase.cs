/*
 * Holds one MarcelloDB session for the whole process, created lazily under a static lock that the
 * generic stores also use to serialize collection access.
 */
using MarcelloDB;
using MarcelloDB.Collections;
using MarcelloDB.Platform;
using System;

namespace Ralsanex.Common.Persistence.Marcello
{
    public abstract class MarcelloStoreBase
    {
        protected static Session _session;
        protected IPlatform _platform;

        protected static object _sessionLock = new object();

        protected MarcelloStoreBase(IPlatform platform)
        {
            _platform = platform;
        }

        protected Session Session
        {
            get
            {
                lock (_sessionLock)
                {
                    if (_session == null)
                    {
                        // Uses the platform of whichever instance reads Session first; platforms
                        // given to later instances do not affect the shared session.
                        _session = new Session(_platform, Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
                    }

                    return _session;
                }
            }
        }
    }
}
