/*
 * Tracks sync offsets for one job: server and local offsets for job data and test data, plus a
 * queue-process counter. When given a folder, it persists them to SyncState.txt as KEY=value
 * lines. An update is available when a server offset is ahead of the local one and nothing is
 * stalled. Stalling pins the current server offsets; it is lifted when the server reports a
 * different value or when local offsets are set. SyncToServerOffsets makes the next
 * SetServerOffsets copy the server offsets into the local ones.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public class JobSyncState : IJobSyncState
    {
        private object syncLock = new object();
        private const string syncStateFileName = "SyncState.txt";
        private const string keySrvJobOffset = "KSJO";
        private const string keySrvTestOffset = "KSTO";
        private const string keyJobOffset = "KJO";
        private const string keyTestOffset = "KTO";
        private const string keyQueueProcessCounter = "QPC";
        private readonly Guid jobID;
        private readonly string fileName;
        private readonly string filePath;
        /// <summary>
        /// True only when a persistency folder was given; otherwise the state lives in memory only.
        /// </summary>
        private readonly bool diskBacked;
        private long _localJobOffset;
        private long _localTestOffset;
        private long _queueProcessCounter;
        private long _serverJobOffset;
        private long _serverTestOffset;
        /// <summary>
        /// The server offset captured when stalling. Null means not stalled.
        /// </summary>
        private long? _stalledJobOffset = null;
        private long? _stalledTestOffset = null;
        /// <summary>
        /// Set by SyncToServerOffsets and consumed once by SetServerOffsets; volatile so that
        /// SetServerOffsets sees the latest write.
        /// </summary>
        private volatile bool _syncToServer = false;
        private object _syncRoot = new object();

        public JobSyncState(string localPersistencyPath, Guid jobID)
        {
            if (!string.IsNullOrEmpty(localPersistencyPath))
            {
                LogMsg(localPersistencyPath);

                diskBacked = true;

                filePath = localPersistencyPath;
                fileName = Path.Combine(localPersistencyPath, syncStateFileName);
                // Without an existing file, all offsets start at 0.
                if (File.Exists(fileName))
                {
                    LoadFile();
                }
            }
            else
            {
                LogMsg("empty");
            }

            this.jobID = jobID;
        }

        public void SetLocalOffsets(long? jobOffset, long? testOffset, long? queueProcessCounter)
        {
            bool changed = false;

            // Reporting local progress always lifts any stall.
            UnStallUpdates();

            // Uses the non-short-circuit | so all three ChangedValue calls run and assign. With
            // ||, a change in the job offset would skip updating the test offset and the counter.
            if (changed | ChangedValue(ref _localJobOffset, jobOffset) |
                ChangedValue(ref _localTestOffset, testOffset) |
                ChangedValue(ref _queueProcessCounter, queueProcessCounter))
            {
                Commit();
            }
        }

        public void SyncToServerOffsets()
        {
            _syncToServer = true;
        }

        public void StallJobUpdates()
        {
            _stalledJobOffset = _serverJobOffset;
        }

        public void StallTestUpdates()
        {
            _stalledTestOffset = _serverTestOffset;
        }

        public void UnStallUpdates()
        {
            _stalledJobOffset = null;
            _stalledTestOffset = null;
        }

        public bool Stalled => ((_stalledTestOffset != null) || (_stalledJobOffset != null));

        public void SetServerOffsets(long serverJobOffset, long serverTestOffset)
        {
            bool changed = false;

            // |= also evaluates every call, so both server offsets are always stored.
            changed |= ChangedValue(ref _serverJobOffset, serverJobOffset);
            changed |= ChangedValue(ref _serverTestOffset, serverTestOffset);

            if (_syncToServer)
            {
                _syncToServer = false;

                // Runs only on the first SetServerOffsets after SyncToServerOffsets. The local
                // offsets jump to the server's, which marks everything as already received.
                changed |= ChangedValue(ref _localJobOffset, _serverJobOffset);
                changed |= ChangedValue(ref _localTestOffset, _serverTestOffset);
            }

            // The stall ends once the server moves away from the pinned value. For example,
            // stalled at 10, the server now reports 12, so updates resume.
            if ((_stalledTestOffset != null && _stalledTestOffset != _serverTestOffset) ||
                (_stalledJobOffset != null && _stalledJobOffset != _serverJobOffset))
                UnStallUpdates();

            if (changed)
                Commit();
        }

        public long LocalJobOffset => _localJobOffset;
        public long LocalTestOffset => _localTestOffset;
        public long QueueProcessCounter => _queueProcessCounter;
        public long ServerJobOffset => _serverJobOffset;
        public long ServerTestOffset => _serverTestOffset;

        public bool TestUpdatesAvailable
        {
            get
            {
                // Any stall, of job or test, hides test updates as well.
                return (!Stalled && (ServerTestOffset > LocalTestOffset));
            }
        }

        public bool JobUpdatesAvailable
        {
            get
            {
                return (!Stalled && (ServerJobOffset > LocalJobOffset));
            }
        }

        #region Persistency
        private void Commit()
        {
            lock (_syncRoot)
            {
                // Writes only when disk-backed and the folder still exists; otherwise the change
                // stays in memory.
                if (diskBacked)
                {
                    if (Directory.Exists(filePath))
                    {
                        SaveFile();
                    }
                }
            }
        }

        private void LoadFile()
        {
            string text = null;

            using (StreamReader sr = File.OpenText(fileName))
            {
                text = sr.ReadToEnd();
            }

            // A missing key falls back to -1.
            _serverJobOffset = GetValue(text, keySrvJobOffset, -1L);
            _serverTestOffset = GetValue(text, keySrvTestOffset, -1L);
            _localJobOffset = GetValue(text, keyJobOffset, -1L);
            _localTestOffset = GetValue(text, keyTestOffset, -1L);
            _queueProcessCounter = GetValue(text, keyQueueProcessCounter, -1L);

            LogValues("load");
        }

        private void SaveFile()
        {
            if (Directory.Exists(filePath))
            {
                // CreateText overwrites the whole file, so every save writes all five values.
                using (StreamWriter sw = File.CreateText(fileName))
                {
                    sw.WriteLine($"{keySrvJobOffset}={ServerJobOffset}");
                    sw.WriteLine($"{keySrvTestOffset}={ServerTestOffset}");
                    sw.WriteLine($"{keyJobOffset}={LocalJobOffset}");
                    sw.WriteLine($"{keyTestOffset}={LocalTestOffset}");
                    sw.WriteLine($"{keyQueueProcessCounter}={QueueProcessCounter}");
                }

                LogValues("save");
            }
        }

        private long GetValue(string text, string name, long defaultValue)
        {
            // The ^ anchor with Multiline keeps "KJO" from matching inside the "KSJO" line. \d+
            // accepts no sign, so a saved "KJO=-1" does not match and the default -1 is returned.
            string pattern = $"^{name}=(\\d+)";
            Match m = Regex.Match(text, pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            if (m.Success)
                return long.Parse(m.Groups[1].Value);

            return defaultValue;
        }

        private bool ChangedValue(ref long localRef, long? newValue)
        {
            // Null means "leave unchanged" and returns false. For example, 5 with a new value of 7
            // sets the field to 7 and returns true; 5 with 5 returns false.
            if (newValue != null && (localRef != (long)newValue))
            {
                localRef = (long)newValue;

                return true;
            }

            return false;
        }
        #endregion
        private void LogValues(string msg)
        {
        }
        private void LogMsg(string msg)
        {
            
        }
    }
}
