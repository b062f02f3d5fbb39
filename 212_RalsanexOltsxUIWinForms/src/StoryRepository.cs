/*
 * Caches animation stories and their shared resources, and preloads them on background threads.
 * The repository is a lazily created singleton: Initialize builds a Story for every requested
 * animation value and loads a chosen subset while a progress view is shown. It then starts a
 * long-lived worker thread that loads stories queued through QueryLoad. Story definitions come
 * from a fixed switch in CreateStory, and StoryResource objects are shared by name through
 * GetStoryResource. Initialize must run before QueryLoad, because the wake-up event and worker
 * thread are created there. Dispose stops the worker and disposes every cached resource.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Oltsx.UI.WinForms
{
    /// <summary>
    /// Sealed singleton, so all callers share one cache of stories and resources through Instance.
    /// </summary>
    public sealed class StoryRepository : IStoryRepository, IDisposable
    {
        /// <summary>
        /// Minimum time in milliseconds that the initial progress view stays up; it is compared
        /// with Stopwatch.ElapsedMilliseconds.
        /// </summary>
        private const        int                       InitLoadMinDuration = 300;
        /// <summary>
        /// Created on first access to Instance and reset to null by DisposeInstance, so a later
        /// access builds a fresh repository.
        /// </summary>
        private static       StoryRepository           instance;

        /// <summary>
        /// Story cache keyed by animation value; GetStory fills it on demand, and Dispose clears it
        /// without disposing the stories.
        /// </summary>
        private readonly     Dictionary<AnimToPlay,Story>           stories;
        /// <summary>
        /// StoryResource cache keyed by resource name, so several stories that use the same name
        /// get one shared instance, which Dispose disposes.
        /// </summary>
        private readonly     Dictionary<string,StoryResource>       resources;
        /// <summary>
        /// Pending load requests, written by QueryLoad callers and drained by the worker thread;
        /// every access goes through syncRoot.
        /// </summary>
        private readonly     Queue<AnimToPlay>                      loadQueue;
        /// <summary>
        /// Worker thread running StoryThreadProc; it is non-null only between Initialize and
        /// Dispose, which Dispose uses to decide whether there is a thread to stop.
        /// </summary>
        private              Thread                    storyThread;
        /// <summary>
        /// Volatile so that the worker sees Dispose clearing the flag without a lock, both at the
        /// loop test and between load steps.
        /// </summary>
        private volatile     bool                      runThread;
        /// <summary>
        /// Auto-reset, so each Set wakes the worker for one pass and the event resets by itself
        /// once the wait is released.
        /// </summary>
        private              AutoResetEvent            storyEvent;
        /// <summary>
        /// The next three fields hand the initial-load state to InitialStoryThreadProc, which
        /// clears them when it finishes.
        /// </summary>
        private              IProgressView             initProgView;
        private              IWindowView               initOwnerView;
        private              int[]                     initAnims;

        /// <summary>
        /// Raised at the start of Dispose, before the worker stops or resources are disposed, with
        /// a null sender.
        /// </summary>
        public   event      EventHandler               Clearing;

        /// <summary>
        /// Guards loadQueue only; the stories and resources dictionaries are used without it.
        /// </summary>
        private readonly     object syncRoot = new object();



        /// <summary>
        /// Private so instances come only through Instance.
        /// </summary>
        private StoryRepository()
        {
            stories         = new Dictionary<AnimToPlay,Story>();
            resources       = new Dictionary<string,StoryResource>();
            loadQueue       = new Queue<AnimToPlay>();
        }

        /// <summary>
        /// Lazily creates the singleton on first read; every later read returns the same object
        /// until DisposeInstance runs.
        /// </summary>
        public static StoryRepository Instance        { get { if (instance == null)  instance = new StoryRepository();  return instance; } }

        /// <summary>
        /// Disposes the current singleton, if any, and forgets it; calling this when no instance
        /// exists does nothing.
        /// </summary>
        public static void DisposeInstance()
        {
            if (instance != null)
            {
                instance.Dispose();
                instance = null;
            }
        }

        /// <summary>
        /// Tears down in a fixed order: notify Clearing subscribers, stop and join the worker, then
        /// drop stories and dispose resources, so the worker is no longer loading while resources
        /// are disposed.
        /// </summary>
        public  void Dispose()
        {
            // Copied to a local so the null check and the call see the same delegate.
            EventHandler eh = Clearing;
            if (eh != null)  eh(null, EventArgs.Empty);

            // Skipped when Initialize never ran, since then neither the thread nor the event
            // exists.
            if (storyThread != null)
            {
                // The flag is cleared before the event is set, so the woken worker fails its
                // runThread check and leaves the loop instead of draining the queue.
                runThread = false;
                storyEvent.Set();
                // Blocks until the worker exits; a story that is mid-load finishes its current
                // step first, because the flag is only checked between steps.
                storyThread.Join();
                storyThread = null;
                storyEvent.Close();
                storyEvent = null;
            }

            stories.Clear();

            // Resources are disposed here, not stories; stories are only removed from the cache.
            foreach (StoryResource storyRes in resources.Values)
                storyRes.Dispose();
            resources.Clear();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Builds and caches a Story for every value in allAnims, loads initAnims behind a progress
        /// view, and then starts the worker thread. Example: with allAnims holding five values and
        /// initAnims two of them, all five are created but only those two are loaded up front.
        /// </summary>
        public void Initialize(IWindowView ownerView, IMessageDialogService msgDlgSvc, int[] allAnims, int[] initAnims)
        {
            // Creates definitions only; GetStory does not load them.
            foreach (int anim in allAnims)
                GetStory((AnimToPlay) anim);

            // The progress view and initial load thread are used only when there is something to
            // preload; a null or empty initAnims goes straight to starting the worker.
            if (initAnims != null  &&  initAnims.Length > 0)
            {
                using (IProgressView progView = msgDlgSvc.CreateProgressView(ownerView.Title, Properties.Resources.LoadingAnims, false))
                {
                    // Stored in fields so the load thread, which takes no arguments, can reach
                    // them.
                    this.initProgView     = progView;
                    this.initOwnerView    = ownerView;
                    this.initAnims        = initAnims;

                    // The load thread starts only once the view raises ViewLoaded, so the HideView
                    // call at its end comes after the view has loaded.
                    progView.ViewLoaded  +=
                        delegate
                        {
                            // Background thread, so it does not keep the process alive on exit.
                            Thread loadThread = new Thread(InitialStoryThreadProc);
                            loadThread.IsBackground = true;
                            loadThread.Start();
                        };

                    // The using block disposes the view after ShowView returns.
                    progView.ShowView(ownerView, true);
                }
            }

            // The worker is created after the progress view block is left, so it does not start
            // during ShowView.
            storyThread               = new Thread(StoryThreadProc);
            storyThread.IsBackground  = true;
            // Set before Start so the worker's first loop test sees true.
            runThread                 = true;
            storyEvent                = new AutoResetEvent(false);
            storyThread.Start();
        }

        /// <summary>
        /// Queues animation values for background loading and wakes the worker; duplicates are
        /// queued as given, and a value already loaded is loaded again when dequeued.
        /// </summary>
        public void QueryLoad(params int[] anims)
        {
            // The lock covers only the enqueues, matching the worker's brief lock while it drains
            // the queue.
            lock (syncRoot)
            {
                foreach (int anim in anims)
                    loadQueue.Enqueue((AnimToPlay) anim);
            }

            // Set outside the lock; several calls before the worker wakes collapse into one
            // wake-up, which is enough because the worker drains the whole queue each pass.
            storyEvent.Set();
        }

        /// <summary>
        /// Calls Release on each story in turn on the caller's thread; a value not yet cached is
        /// created first by GetStory and then released.
        /// </summary>
        public void QueryClear(params int[] anims)
        {
            foreach (int anim in anims)
                GetStory((AnimToPlay) anim).Release();
        }

        /// <summary>
        /// Returns the cached Story for anim, creating and caching it on first request. None, or a
        /// value CreateStory does not map, yields null, which is not cached, so the switch runs
        /// again on the next request.
        /// </summary>
        internal Story GetStory(AnimToPlay anim)
        {
            Story story = null;

            // TryGetValue is skipped for None, so story stays null for it.
            if (anim != AnimToPlay.None  &&  !stories.TryGetValue(anim, out story))
            {
                story = CreateStory(anim);

                if (story != null)
                    stories.Add(anim, story);
            }

            return story;
        }

        /// <summary>
        /// Returns the StoryResource for a name, creating one the first time; repeated calls with
        /// the same name return the same object until Dispose.
        /// </summary>
        internal StoryResource GetStoryResource(string resxName)
        {
            StoryResource storyRes = null;

            if (!resources.TryGetValue(resxName, out storyRes))
            {
                storyRes = new StoryResource(resxName);
                resources.Add(resxName, storyRes);
            }

            return storyRes;
        }

        /// <summary>
        /// Runs on the initial load thread: loads each preload story, keeps the progress view
        /// visible for at least InitLoadMinDuration, then hides it on the owner's thread.
        /// </summary>
        private void InitialStoryThreadProc()
        {
            // Timing starts before loading, so load time counts toward the minimum.
            Stopwatch loadTimer = Stopwatch.StartNew();

            foreach (int anim in initAnims)
                GetStory((AnimToPlay) anim).Load();

            // Example: loading takes 120 ms, so remaining is 300 - 120 = 180 and the thread sleeps
            // 180 ms; if it takes 450 ms, remaining is -150 and no sleep happens.
            int remaining = (int) (InitLoadMinDuration - loadTimer.ElapsedMilliseconds);
            if (remaining > 0)
                Thread.Sleep(remaining);

            // HideView runs through the owner view's Invoke rather than directly on this
            // background thread.
            initOwnerView.Invoke(new Action(() => initProgView.HideView()), new object[0]);
            // Cleared after hiding so these references are not held after the initial load.
            initProgView   = null;
            initOwnerView  = null;
            initAnims      = null;
        }

        /// <summary>
        /// Worker loop: waits for a signal, moves queued requests into a private queue, and loads
        /// each story in three steps, checking runThread between them so Dispose is not held up by
        /// a long queue.
        /// </summary>
        private void StoryThreadProc()
        {
            // Local to the worker, so it needs no lock while stories are processed.
            Queue<AnimToPlay> threadQueue = new Queue<AnimToPlay>();

            while (runThread)
            {
                // Blocks until QueryLoad or Dispose sets the event.
                storyEvent.WaitOne();

                // Rechecked after waking because Dispose clears the flag and then sets the event
                // to end the loop.
                if (runThread)
                {
                    // Moves all pending requests in one short locked section, so callers of
                    // QueryLoad wait at most for the move and not for story loading.
                    lock (syncRoot)
                    {
                        while (loadQueue.Count > 0)
                            threadQueue.Enqueue(loadQueue.Dequeue());
                    }

                    // Each step may take time, so the flag is tested after each one; leaving early
                    // drops the remaining local requests.
                    while (threadQueue.Count > 0)
                    {
                        Story story = GetStory(threadQueue.Dequeue());

                        story.LoadFirst();
                        if (!runThread)   break;
                        story.LoadSecond();
                        if (!runThread)   break;
                        story.LoadCentral();
                        if (!runThread)   break;

                        // Sleep(0) gives up the rest of the time slice between stories.
                        Thread.Sleep(0);
                    }
                }
            }
        }

        /// <summary>
        /// Maps an animation value to a new Story built from resource names, optional numeric
        /// arguments and one or more FrameCursorPair entries, each pairing a FrameIndex or
        /// FrameRange for one side with one for the other. Any value without a case returns null.
        /// </summary>
        private static Story CreateStory(AnimToPlay anim)
        {
            Story story = null;

            // Every case creates a new Story; caching is done by GetStory, so each value's case
            // runs at most once per repository while its result is cached.
            switch (anim)
            {
                // Constructor calls take two, three, four or five arguments after anim; the extra
                // numeric arguments are passed through unchanged.
                case AnimToPlay.SxConnTc1Lpbk:
                    story = new Story(anim, "SxMnConnTc1Lpbk", "SxRmOff", 100, 10);
                    story.Add(new FrameCursorPair(new FrameRange(0, 19), new FrameIndex(0)));
                    break;

                case AnimToPlay.SxConnTc2Lpbk:
                    story = new Story(anim, "SxMnOff", "SxRmConnTc2Lpbk", 100, 10);
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameRange(0, 19)));
                    break;

                case AnimToPlay.SxInsertTc2Lpbk:
                    story = new Story(anim, "SxMnInsertTc2Lpbk", "SxRmOff", 40);
                    story.Add(new FrameCursorPair(new FrameRange(0, 80), new FrameIndex(0)));
                    break;

                case AnimToPlay.SxInsertTc3Lpbk:
                    story = new Story(anim, "SxMnInsertTc3Lpbk", "SxRmOff", 40);
                    story.Add(new FrameCursorPair(new FrameRange(0, 65), new FrameIndex(0)));
                    break;

                case AnimToPlay.SxInsertTcLpbk:
                    story = new Story(anim, "SxMnInsertTcVerifLpbk", "SxRmOff", 40);
                    story.Add(new FrameCursorPair(new FrameRange(0, 80), new FrameIndex(0)));
                    break;

                case AnimToPlay.SxInsertTcRmLpbk:
                    story = new Story(anim, "SxMnOff", "SxRmInsertTcVerifLpbk", 40);
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameRange(0, 80)));
                    break;

                case AnimToPlay.SxConnTc1Tc2ToRm:
                    story = new Story(anim, "SxMnConnTc1Tc2Lpbk", "SxRmOff", 60);
                    story.Add(new FrameCursorPair(new FrameRange(0, 29), new FrameIndex(0)));
                    break;

                case AnimToPlay.SxOrlTc1Tc2ToRm:
                    // Stories with more than one pair add them in order, so the pair list follows
                    // the sequence of Add calls.
                    story = new Story(anim, "SxMnOrlLpbkTc1Tc2Rm", "SxBvIakUifyMb9Dx5Ao", 60);
                    story.Add(new FrameCursorPair(new FrameRange(0, 29), new FrameRange(0, 29)));
                    story.Add(new FrameCursorPair(new FrameIndex(30), new FrameRange(30, 69)));
                    break;

                case AnimToPlay.SxOrlTc1Tc3Tc2ToRm:
                    story = new Story(anim, "SxMnOrlLpbkTc1Tc3Tc2Rm", "SxMuOeoQdehHg0Jf6Sn9Hc", 60);
                    story.Add(new FrameCursorPair(new FrameRange(0, 29), new FrameRange(0, 29)));
                    story.Add(new FrameCursorPair(new FrameIndex(30), new FrameRange(30, 79)));
                    break;

                // Here the first side holds one frame while the second runs 0 to 20, then the
                // second holds frame 20 while the first runs 1 to 13, then both advance together.
                case AnimToPlay.SxMoveTc1Tc2ToRm:
                    story = new Story(anim, "SxMnMoveTc1Tc2ToRm", "SxSzSsqgGn3Wm6GhHn", 60);
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameRange(0, 20)));
                    story.Add(new FrameCursorPair(new FrameRange(1, 13), new FrameIndex(20)));
                    story.Add(new FrameCursorPair(new FrameRange(14, 30), new FrameRange(21, 37)));
                    break;

                // Uses the same names and the same last three pairs as SxInsertTc3ToRm, but its
                // first pair starts at frame 65 rather than 0 and it does not set
                // VoidsResumingFrames.
                case AnimToPlay.SxMoveTc3ToRm:
                    story = new Story(anim, "SxMnInsertTc3ToRm", "SxFyCikyenDa9VtKy", 60);
                    story.Add(new FrameCursorPair(new FrameRange(65, 75), new FrameIndex(0)));
                    story.Add(new FrameCursorPair(new FrameIndex(75), new FrameRange(1, 20)));
                    story.Add(new FrameCursorPair(new FrameRange(76, 78), new FrameIndex(20)));
                    story.Add(new FrameCursorPair(new FrameRange(79, 100), new FrameRange(21, 42)));
                    break;

                case AnimToPlay.SxConnTc1Tc2Rt2Rm:
                    // VoidsResumingFrames is set only in the cases that assign it; the other cases
                    // leave it at whatever the Story constructor gives.
                    story = new Story(anim, "SxMnConnTc1Tc2ToRm", "SxMbXamsIb2Dd1QaUh", 80);
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameRange(0, 9)));
                    story.Add(new FrameCursorPair(new FrameRange(1, 20), new FrameRange(10, 29)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.SxInsertTc2ToRm:
                    story = new Story(anim, "SxMnInsertTc2ToRm", "SxBgUckcjuWk3JzRf", 60);
                    story.Add(new FrameCursorPair(new FrameRange(0, 20), new FrameIndex(0)));
                    story.Add(new FrameCursorPair(new FrameRange(21, 60), new FrameRange(1, 40)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.SxConnTc1Tc3ToRm:
                    story = new Story(anim, "SxMnConnTc1Tc3Tc2ToRm", "SxMzIsmuJf8Ax7Yg1EsDt");
                    story.Add(new FrameCursorPair(new FrameRange(0, 20), new FrameRange(0, 20)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.SxConnTc3Tc2Rt2Tc1ToRm:
                    story = new Story(anim, "SxMnConnTc3Tc2ToTc1ToRm", "SxHrZubdYn5Gp4TvZz5HvGk", 50);
                    story.Add(new FrameCursorPair(new FrameRange(0, 40), new FrameIndex(0)));
                    story.Add(new FrameCursorPair(new FrameIndex(40), new FrameRange(1, 20)));
                    story.Add(new FrameCursorPair(new FrameRange(41, 80), new FrameRange(21, 60)));
                    story.VoidsResumingFrames = true;
                    break;

                // Starts its first range at frame 0; compare with SxMoveTc3ToRm, which starts at
                // 65 with otherwise identical pairs.
                case AnimToPlay.SxInsertTc3ToRm:
                    story = new Story(anim, "SxMnInsertTc3ToRm", "SxFyCikyenDa9VtKy", 60);
                    story.Add(new FrameCursorPair(new FrameRange(0, 75), new FrameIndex(0)));
                    story.Add(new FrameCursorPair(new FrameIndex(75), new FrameRange(1, 20)));
                    story.Add(new FrameCursorPair(new FrameRange(76, 78), new FrameIndex(20)));
                    story.Add(new FrameCursorPair(new FrameRange(79, 100), new FrameRange(21, 42)));
                    story.VoidsResumingFrames = true;
                    break;

                // Link cases use a single pair of fixed frames; here frame 19 is the last frame of
                // the range used by SxConnTc1Lpbk with the same resource names.
                case AnimToPlay.LinkConnTc1Lpbk:
                    story = new Story(anim, "SxMnConnTc1Lpbk", "SxRmOff");
                    story.Add(new FrameCursorPair(new FrameIndex(19), new FrameIndex(0)));
                    break;

                case AnimToPlay.LinkConnTc2Lpbk:
                    story = new Story(anim, "SxMnOff", "SxRmConnTc2Lpbk");
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameIndex(19)));
                    break;

                case AnimToPlay.LinkInsertTcLpbk:
                    story = new Story(anim, "SxMnInsertTcVerifLpbk", "SxRmOff", 40);
                    story.Add(new FrameCursorPair(new FrameIndex(80), new FrameIndex(0)));
                    break;

                case AnimToPlay.LinkInsertTcRmLpbk:
                    story = new Story(anim, "SxMnOff", "SxRmInsertTcVerifLpbk", 40);
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameIndex(80)));
                    break;

                case AnimToPlay.LinkInsertTc2Lpbk:
                    story = new Story(anim, "SxMnInsertTc2Lpbk", "SxRmOff");
                    story.Add(new FrameCursorPair(new FrameIndex(80), new FrameIndex(0)));
                    break;

                case AnimToPlay.LinkInsertTc3Lpbk:
                    story = new Story(anim, "SxMnInsertTc3Lpbk", "SxRmOff");
                    story.Add(new FrameCursorPair(new FrameIndex(65), new FrameIndex(0)));
                    break;

                case AnimToPlay.LinkConnTc1Tc2ToRm:
                    story = new Story(anim, "SxMnConnTc1Tc2ToRm", "SxMbXamsIb2Dd1QaUh");
                    story.Add(new FrameCursorPair(new FrameIndex(20), new FrameIndex(29)));
                    break;

                case AnimToPlay.LinkConnTc1Tc3ToRm:
                    story = new Story(anim, "SxMnConnTc1Tc3Tc2ToRm", "SxMzIsmuJf8Ax7Yg1EsDt");
                    story.Add(new FrameCursorPair(new FrameIndex(20), new FrameIndex(20)));
                    break;

                case AnimToPlay.LinkOrlTc1Tc2ToRm:
                    story = new Story(anim, "SxMnOrlLpbkTc1Tc2Rm", "SxBvIakUifyMb9Dx5Ao");
                    // Frames 30 and 69 match the fixed frame and range end of the second pair in
                    // SxOrlTc1Tc2ToRm.
                    story.Add(new FrameCursorPair(new FrameIndex(30), new FrameIndex(69)));
                    break;

                case AnimToPlay.LinkOrlTc1Tc3Tc2ToRm:
                    story = new Story(anim, "SxMnOrlLpbkTc1Tc3Tc2Rm", "SxMuOeoQdehHg0Jf6Sn9Hc");
                    story.Add(new FrameCursorPair(new FrameIndex(30), new FrameIndex(79)));
                    break;

                case AnimToPlay.SxReadyConnTc1Tc2ToRm:
                    story = new Story(anim, "SxMnReadyTc1Tc2", "SxRmReadyTc1Tc2", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 30), new FrameRange(0, 30)));
                    break;

                case AnimToPlay.LinkReadyConnTc1Tc2ToRm:
                    story = new Story(anim, "SxMnReadyTc1Tc2", "SxRmReadyTc1Tc2");
                    story.Add(new FrameCursorPair(new FrameIndex(30), new FrameIndex(30)));
                    break;

                case AnimToPlay.SxReadyConnTc1Tc3ToRm:
                    story = new Story(anim, "SxMnReadyTc1Tc3Tc2", "SxRkKtvvlMd9Uq9Lo9", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 40), new FrameRange(0, 40)));
                    break;

                case AnimToPlay.SxReadyInsertTcLpbk:
                    story = new Story(anim, "SxMnReadyLpbkRefMn", "SxRmReadyLpbkRefMn", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 30), new FrameIndex(0)));
                    story.Add(new FrameCursorPair(new FrameIndex(30), new FrameRange(1, 10)));
                    story.Add(new FrameCursorPair(new FrameRange(31, 50), new FrameRange(11, 30)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.SxReadyInsertTcRmLpbk:
                    story = new Story(anim, "SxMnReadyLpbkRefRm", "SxRmReadyLpbkRefRm", 65);
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameRange(0, 50)));
                    story.Add(new FrameCursorPair(new FrameRange(1, 10), new FrameIndex(50)));
                    story.Add(new FrameCursorPair(new FrameRange(10, 29), new FrameRange(51, 70)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.LinkReadyInsertTcLpbk:
                    story = new Story(anim, "SxMnReadyLpbkVerifMn", "SxRmReadyLpbkVerifMn", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 19), new FrameIndex(0)));
                    story.Add(new FrameCursorPair(new FrameIndex(20), new FrameRange(1, 10)));
                    story.Add(new FrameCursorPair(new FrameRange(21, 39), new FrameRange(11, 29)));
                    break;

                case AnimToPlay.LinkReadyInsertTcRmLpbk:
                    story = new Story(anim, "SxMnReadyLpbkVerifRm", "SxRmReadyLpbkVerifRm", 80);
                    story.Add(new FrameCursorPair(new FrameIndex(0), new FrameRange(0, 39)));
                    story.Add(new FrameCursorPair(new FrameRange(1, 10), new FrameIndex(40)));
                    story.Add(new FrameCursorPair(new FrameRange(11, 30), new FrameRange(41, 60)));
                    break;

                case AnimToPlay.DxConnTc1ToRm:
                    story = new Story(anim, "DxMnConnTc1", "DxRmConnTc1", 90);
                    story.Add(new FrameCursorPair(new FrameRange(0, 19), new FrameRange(0, 19)));
                    break;

                case AnimToPlay.DxInsertTc2ToRm:
                    story = new Story(anim, "DxMnInsertTc2", "DxRmInsertTc2", 60);
                    story.Add(new FrameCursorPair(new FrameRange(0, 55), new FrameRange(0, 55)));
                    break;

                case AnimToPlay.DxInsertTc3ToRm:
                    story = new Story(anim, "DxMnInsertTc3", "DxRmInsertTc3", 60);
                    story.Add(new FrameCursorPair(new FrameRange(0, 50), new FrameRange(0, 50)));
                    break;

                case AnimToPlay.DxConnTc1Tc2Rt2Rm:
                    story = new Story(anim, "DxMnConnTc1Tc2", "DxRmConnTc1Tc2", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 20), new FrameRange(0, 20)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.DxConnTc1Tc3Tc2ToRm:
                    story = new Story(anim, "DxMnConnTc1Tc3Tc2", "DxTbUlagYc9Ix4Gs8", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 20), new FrameRange(0, 20)));
                    break;

                case AnimToPlay.DxConnTc3Tc2ToTc1ToRm:
                    story = new Story(anim, "DxMnConnTc3Tc2ToTc1", "DxUdTrrbYs4Vq9NfKr6", 70);
                    story.Add(new FrameCursorPair(new FrameRange(0, 65), new FrameRange(0, 65)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.DxLinkConnTc1ToRm:
                    story = new Story(anim, "DxMnConnTc1", "DxRmConnTc1");
                    story.Add(new FrameCursorPair(new FrameIndex(19), new FrameIndex(19)));
                    break;

                case AnimToPlay.DxLinkInsertTc2ToRm:
                    story = new Story(anim, "DxMnInsertTc2", "DxRmInsertTc2");
                    story.Add(new FrameCursorPair(new FrameIndex(55), new FrameIndex(55)));
                    break;

                case AnimToPlay.DxLinkInsertTc3ToRm:
                    story = new Story(anim, "DxMnInsertTc3", "DxRmInsertTc3");
                    story.Add(new FrameCursorPair(new FrameIndex(50), new FrameIndex(50)));
                    break;

                case AnimToPlay.DxReadyConnTc1Tc2ToRm:
                    story = new Story(anim, "DxMnReadyTc1Tc2", "DxRmReadyTc1Tc2", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 50), new FrameRange(0, 50)));
                    break;

                case AnimToPlay.DxReadyInsertTc2ToRm:
                    story = new Story(anim, "DxMnReadyInsertDutTc2", "DxRmReadyInsertDutTc2", 70);
                    story.Add(new FrameCursorPair(new FrameRange(0, 65), new FrameRange(0, 65)));
                    story.VoidsResumingFrames = true;
                    break;

                case AnimToPlay.DxReadyConnTc1Tc3ToRm:
                    story = new Story(anim, "DxMnReadyTc1Tc3Tc2", "DxBnOfxowIv3Xu8Er1", 80);
                    story.Add(new FrameCursorPair(new FrameRange(0, 40), new FrameRange(0, 40)));
                    break;

                // The two Bidir cases pass a third resource name and set frame and zone sizes on
                // the story after creation instead of through the constructor.
                case AnimToPlay.DxBidirUpper:
                    story = new Story(anim, "DxMnBidir", "DxRmBidir", "DxBidirDut", 100, 5);
                    story.Add(new FrameCursorPair(new FrameRange(0, 34), new FrameRange(0, 34)));
                    // PostTicks is set only for the upper variant.
                    story.PostTicks       = 10;
                    story.FrameWidth      = 137;
                    story.FrameHeight     = 120;
                    story.CentralZoneWidth  = 166;
                    break;

                // Same names and sizes as DxBidirUpper, but with a single fixed frame 34, the last
                // frame of the upper variant's ranges.
                case AnimToPlay.DxBidirLower:
                    story = new Story(anim, "DxMnBidir", "DxRmBidir", "DxBidirDut", 100, 5);
                    story.Add(new FrameCursorPair(new FrameIndex(34), new FrameIndex(34)));
                    story.FrameWidth        = 137;
                    story.FrameHeight       = 120;
                    story.CentralZoneWidth  = 166;
                    break;

                // Unmapped values fall through with story still null.
                default:
                    break;
            }

            return story;
        }
    }
}
