/*
 * Holds the session settings shared by the job, job element and task providers, which read Server,
 * Profile and Workspace from it when they build their clients. Changing Profile disposes all three
 * providers under _providerLock so their next call reconnects with the new profile. Setting
 * Monitoring to true starts one thread that, about every 2.5 seconds, reloads the job list when
 * the server reports new jobs; setting it false or calling StopMonitoring lets that thread finish.
 */
using System;
using System.Threading;

using Ralsanex.Catalog.Accounts;

namespace Ralsanex.Catalog 
{
    public class JobService : IJobService, IDisposable
    {
        private Profile profile;
        private const int MONITORING_DELAY = 2500;
        private bool alive = false;
        private const string DEFAULT_SUBFOLDER_NAME = "Job/";
        /// <summary>
        /// Resolves to the user's personal folder followed by "/Job/".
        /// </summary>
        private static string 	DEFAULT_WORKSPACE = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/" + DEFAULT_SUBFOLDER_NAME;

        private string workspace = DEFAULT_WORKSPACE;
        private object _lock = new object();
        private object _providerLock = new object();

        public JobService()
        {
            Job = new JobProvider(this);
            Task = new TaskProvider(this);
            JobElement = new JobElementProvider(this);
        }

        public IJobProvider Job
        {
            get; private set;
        }

        public IJobElementProvider JobElement
        {
            get; private set;
        }

        public ITaskProvider Task
        {
            get; private set;
        }

        public string[] AcceptedTestType { get; set; }

        public string Workspace
        {
            get
            {
                return workspace;
            }
        }

        public Profile Profile
        {
            get
            {
                return profile;
            }
            set
            {
                // Same lock as the monitor's poll, so providers are never reset in the middle of a
                // check and reload.
                lock (_providerLock)
                {
                    ResetProvider();
                    profile = value;
                }
            }
        }
        
        public string Server { get; set; }
        
        public bool Monitoring
        {
            get
            {
                return alive;
            }
            set
            {
                if (value)
                {
                    // Double-checked: the unlocked test returns early, and the locked test keeps
                    // two concurrent setters from starting two threads.
                    if (alive)
                        return;

                    lock (_lock)
                    {
                        if (!alive)
                        {
                            alive = true;
                            Thread thread = new Thread(new ThreadStart(MonitorJob));
                            thread.Start();
                        }
                        alive = true;
                    }
                }
                else
                    alive = false;
            }
        }

        private void MonitorJob()
        {
            // Wakes every 100 ms but contacts the server only when more than MONITORING_DELAY ms
            // have passed since the last check, so a stop request is seen within about 100 ms
            // while server calls stay about 2.5 s apart.
            int lastTick = Environment.TickCount;

            while (alive)
            {
                if ((Environment.TickCount - lastTick) > MONITORING_DELAY)
                {
                    lock (_providerLock)
                    {
                        try
                        {
                            // Skipped while no profile is set. Any failure clears Profile, which
                            // also resets the providers; the lock is already held here, which is
                            // allowed because Monitor locks are reentrant.
                            if ((Profile != null) && Job.NewAvailable())
                                Job.Load();
                        }
                        catch
                        {
                            // if an error happened we don't connected to the server anymore
                            Profile = null;
                        }
                    }

                    lastTick = Environment.TickCount;
                }

                Thread.Sleep(100);
            }
        }

        public void StopMonitoring()
        {
            alive = false;
        }

        private void ResetProvider()
        {
            Job.Dispose();
            JobElement.Dispose();
            Task.Dispose();
        }

        public void Dispose()
        {
            ResetProvider();
            alive = false;
        }
    }
}
