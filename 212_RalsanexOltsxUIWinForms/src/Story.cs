/*
 * Holds an ordered list of frame cursor pairs and plays them as one animation built from two
 * sprite-sheet bitmaps and an optional central strip. MoveNext walks the pairs in list order and
 * moves to the next pair when the current one is exhausted; Frame1 and Frame2 read the current
 * pair. The constructor takes a reference on each named resource from StoryRepository, and Release
 * gives those references back once. CombineFrames cuts the current frames out of the sheets and
 * draws them side by side, with optional role images on top.
 */
namespace Ralsanex.Oltsx.UI.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Container for FrameCursorPair.
    /// </summary>
    internal class Story : List<FrameCursorPair>
    {
        internal const int DefaultFrameDuration = 110;
        internal const int DefaultResumeFrameDuration = 5;

        internal const int DefaultPreTicks = 4;
        internal const int DefaultPostTicks = 7;

        private int centralZoneWidth;
        private readonly AnimToPlay animation;
        private readonly StoryResource resx1;
        private readonly StoryResource resx2;
        private readonly StoryResource resxCentral;
        private readonly int frameDuration;
        private readonly int resumeFrameDuration;
        private int preTicks;
        private int postTicks;

        private int pairIndex = 0;
        private bool voidsResumingFrames;
        private bool released = false;

        public Story(AnimToPlay animation, string resxName1, string resxName2)
            : this(animation, resxName1, resxName2, null, DefaultFrameDuration, DefaultResumeFrameDuration)
        {
            // empty
        }

        public Story(AnimToPlay animation, string resxName1, string resxName2, int frameDuration)
            : this(animation, resxName1, resxName2, null, frameDuration, DefaultResumeFrameDuration)
        {
            // empty
        }

        public Story(AnimToPlay animation, string resxName1, string resxName2, int frameDuration, int resumeFrameDuration)
            : this(animation, resxName1, resxName2, null, frameDuration, resumeFrameDuration)
        {
            // empty
        }

        public Story(
            AnimToPlay animation, 
            string resxName1, 
            string resxName2,
            string resxNameCentral,
            int frameDuration,
            int resumeFrameDuration)
        {
            this.animation = animation;
            // Each AddRef here is matched by one Release call in Release(). The central resource
            // takes a reference only when a name was given.
            this.resx1 = StoryRepository.Instance.GetStoryResource(resxName1);
            this.resx1.AddRef();

            this.resx2 = StoryRepository.Instance.GetStoryResource(resxName2);
            this.resx2.AddRef();

            if (String.IsNullOrEmpty(resxNameCentral) == false)
            {
                this.resxCentral = StoryRepository.Instance.GetStoryResource(resxNameCentral);
                this.resxCentral.AddRef();
            }

            this.frameDuration = frameDuration;
            this.resumeFrameDuration = resumeFrameDuration;

            // At the default duration of 110, the fixed counts 4 and 7 equal 440 and 770 divided
            // by 110.
            if (frameDuration == DefaultFrameDuration)
            {
                preTicks = DefaultPreTicks;
                postTicks = DefaultPostTicks;
            }
            else
            {
                // Other durations round 440 and 770 divided by the duration upward; for example,
                // 100 gives ceil(4.4) = 5 and ceil(7.7) = 8.
                this.preTicks = (int)Math.Ceiling((float)440 / frameDuration);
                this.postTicks = (int)Math.Ceiling((double)770 / frameDuration);
            }
        }

        public AnimToPlay Animation
        {
            get { return animation; }
        }

        public int Frame1
        {
            // Reads the pair at pairIndex, so it is valid only until MoveNext runs past the last
            // pair. Once pairIndex reaches Count, the List indexer throws.
            get { return base[pairIndex].Frame1; }
        }

        public int Frame2
        {
            get { return base[pairIndex].Frame2; }
        }

        public bool HasOnlyOneFrame
        {
            // True only for a story with a single pair built from two FrameIndex cursors.
            get { return this.Count == 1 && this[0].HasOnlyOneFrame; }
        }
    
        private int frameWidth = 220;
        public int FrameWidth 
        {
            get
            {
                return frameWidth;
            }
            set
            {
                frameWidth = value;
            }
        }

        public int CentralZoneWidth
        {
            get { return centralZoneWidth; }
            set { centralZoneWidth = value; }
        }

        private int frameHeight = 200;
        public int FrameHeight
        {
            get
            {
                return frameHeight;
            }
            set
            {
                frameHeight = value;
            }
        }

        public int CombinedFrameWidth
        {
            // Two frames plus the central zone; for example, 220 * 2 + 40 = 480 pixels.
            get { return this.frameWidth * 2  + this.centralZoneWidth; }
        }

        public int FrameDuration
        {
            get { return frameDuration; }
        }

        public int ResumeFrameDuration
        {
            get { return resumeFrameDuration; }
        }

        public int PreTicks
        {
            get { return this.preTicks; }
            set { this.preTicks = value; }
        }

        public int PostTicks
        {
            get { return postTicks; }
            set { postTicks = value; }
        }

        public bool VoidsResumingFrames
        {
            get { return voidsResumingFrames; }
            set { voidsResumingFrames = value; }
        }
        
        public bool IsLoaded()
        {
            // A null central resource counts as loaded, because none was requested.
            return this.resx1.IsLoaded() && this.resx2.IsLoaded() && (this.resxCentral == null || this.resxCentral.IsLoaded());
        }

        public void Load()
        {
            // Calls GetBitmap on each resource and discards the result; LoadFirst, LoadSecond and
            // LoadCentral do the same for one resource each.
            this.resx1.GetBitmap();
            this.resx2.GetBitmap();

            if (this.resxCentral != null)
            {
                this.resxCentral.GetBitmap();
            }
        }

        public void LoadFirst()
        {
            this.resx1.GetBitmap();
        }

        public void LoadSecond()
        {
            this.resx2.GetBitmap();
        }

        public void LoadCentral()
        {
            if (this.resxCentral != null)
            {
                this.resxCentral.GetBitmap();
            }
        }

        public void Release()
        {
            // The flag makes repeated calls do nothing, so each Story releases each resource at
            // most once, matching the constructor's AddRef.
            if (this.released == false)
            {
                this.resx1.Release();
                this.resx2.Release();

                if (this.resxCentral != null)
                {
                    this.resxCentral.Release();
                }

                this.released = true;
            }
        }

        public bool MoveNext()
        {
            if (this.pairIndex < this.Count)
            {
                // When the current pair is exhausted, pairIndex moves on and the result of the new
                // pair's first MoveNext is returned. Once pairIndex passes the end, the story
                // stays at its end until Reset.
                if (this[this.pairIndex].MoveNext())
                {
                    return true;
                }

                // go to the next cursorPair
                if (++this.pairIndex < this.Count)
                {
                    return this[pairIndex].MoveNext();
                }
            }

            // end
            return false;
        }

        public void Reset()
        {
            foreach (FrameCursorPair pair in this)
            {
                pair.Reset();
            }

            // Resets the cursors of every pair, not only those already visited, then rewinds to
            // the first pair.
            pairIndex = 0;
        }

        public Bitmap CombineFrames(
            Bitmap mainRole, 
            Bitmap remoteRole,
            int marginX,
            int marginTop)
        {
            // The result is a new bitmap: CombinedFrameWidth plus a margin on each side wide, and
            // frameHeight plus the top margin high. For example, 480 + 2 * 10 by 200 + 30 gives
            // 500 x 230.
            Bitmap bmp = new Bitmap(this.CombinedFrameWidth + marginX * 2, this.frameHeight + marginTop);
            Bitmap bmpAnim1 = this.resx1.GetBitmap();
            Bitmap bmpAnim2 = this.resx2.GetBitmap();
            Bitmap bmpAnimMiddle = null;
            // This local width stays 0 unless a central resource exists and a positive zone width
            // is set; in that case the second frame is drawn right after the first.
            int centralZoneWidth = 0;

            if (this.resxCentral != null && this.centralZoneWidth > 0)
            {
                bmpAnimMiddle = this.resxCentral.GetBitmap();
                centralZoneWidth = this.centralZoneWidth;
            }

            // Sheets are grids of frameWidth x frameHeight cells, read row by row. With an
            // 880-pixel-wide sheet and width 220 there are 4 columns, so frame 6 is column 2, row
            // 1, clipped from (440, 200).
            int nCol1 = bmpAnim1.Width / this.frameWidth;
            int frame1 = this.Frame1;
            int c1 = frame1 % nCol1;
            int r1 = frame1 / nCol1;

            Rectangle clip1 = new Rectangle(
                (int)(c1 * this.frameWidth), 
                (int)(r1 * this.frameHeight), this.frameWidth, 
                this.frameHeight);

            int nCol2 = bmpAnim2.Width / this.frameWidth;
            int frame2 = this.Frame2;
            int c2 = frame2 % nCol2;
            int r2 = frame2 / nCol2;

            Rectangle clip2 = new Rectangle(
                (int)(c2 * this.frameWidth), 
                (int)(r2 * this.frameHeight),
                this.frameWidth,
                this.frameHeight);

            using (Graphics gx = Graphics.FromImage(bmp))
            {
                // Margins are filled white; with no margins the new bitmap is not cleared before
                // drawing.
                if (marginX > 0 || marginTop > 0)
                {
                    gx.Clear(Color.White);
                }

                gx.DrawImage(bmpAnim1, marginX, marginTop, clip1, GraphicsUnit.Pixel);

                if (bmpAnimMiddle != null)
                {
                    Rectangle clipMiddle = new Rectangle(0, 0, bmpAnimMiddle.Width, bmpAnimMiddle.Height);
                    // The central strip is drawn whole, not clipped to a frame cell, starting
                    // right after the first frame.
                    gx.DrawImage(bmpAnimMiddle, marginX + this.frameWidth, marginTop, clipMiddle, GraphicsUnit.Pixel);
                }

                gx.DrawImage(bmpAnim2, marginX + this.frameWidth + centralZoneWidth, marginTop, clip2, GraphicsUnit.Pixel);

                // Role images are drawn last, over the frames: the main one at the top-left corner
                // and the remote one against the right edge at the top.
                if (mainRole != null)
                {
                    gx.DrawImage(mainRole, 0, 0);
                }

                if (remoteRole != null)
                {
                    gx.DrawImage(remoteRole, bmp.Width - remoteRole.Width, 0);
                }
            }

            return bmp;
        }

        internal void WaitLoaded()
        {
            // Loops on IsLoaded without sleeping and returns once every requested resource reports
            // loaded.
            do
            {
            } while (this.IsLoaded() == false);
        }
    }
}
