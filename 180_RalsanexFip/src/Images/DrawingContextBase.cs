/*
 * Defines an abstract drawing surface of fixed size with a pixel-drawing mode, plus factory
 * methods that build the concrete DrawingContext. Each public text, image and extraction call
 * wraps its abstract Internal counterpart in a RestoreContext. That scope ends pixel drawing for
 * the duration of the call and restarts it afterwards, so subclasses never run those operations
 * while the pixel mode is open. The nested ReusableImages pool hands out disposable images under
 * one lock, keeping reusable ones in a free list on release and disposing the rest.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralsanex.Fip.Images
{
    public abstract class DrawingContextBase
    {
        /// <summary>
        /// True between StartPixelDrawing and EndPixelDrawing; the flag makes both calls
        /// idempotent, so each Internal hook runs once per transition.
        /// </summary>
        private bool _pixelDrawing;

        public Size Size { get; private set; }

        public DrawingImage Working
        {
            get
            {
                // Pixel drawing is closed and not reopened here, so a caller that reads Working
                // mid-session must call StartPixelDrawing again before more DrawPixel calls.
                EndPixelDrawing();
                return GetWorkingImage();
            }
        }

        public abstract void DrawPixel(Point point, Color col);

        public abstract void DrawPixel(PointF point, Color col);

        protected abstract void StartPixelDrawingInternal();

        protected abstract void EndPixelDrawingInternal();

        protected abstract void DrawTextInternal(string text, int size, Color color, Point position);

        protected abstract void DrawTextInternal(string text, int size, Color color, Point position, string fontName);

        protected abstract void DrawImageInternal(DrawingImage image, Point position, bool transparency);

        protected abstract void DrawImageInternal(DrawingImage image, Point position);

        public abstract void ApplyWatermark(out DrawingImage watermarkCorner);

        public abstract void ApplyWatermark();

        protected abstract DrawingImage ExtractImageInternal(Rectangle rectangle);

        public abstract GrayScaleBuffer ExtractGrayScale(DrawingImageBase image);

        protected abstract DrawingImage GetWorkingImage();

        public void StartPixelDrawing()
        {
            if (_pixelDrawing)
                return;

            _pixelDrawing = true;
            StartPixelDrawingInternal();
        }

        public void EndPixelDrawing()
        {
            if (!_pixelDrawing)
                return;

            _pixelDrawing = false;
            EndPixelDrawingInternal();
        }

        public void DrawText(string text, int size, Color color, Point position)
        {
            using (new RestoreContext(this))
            {
                DrawTextInternal(text, size, color, position);
            }
        }

        public void DrawText(string text, int size, Color color, Point position, string fontName)
        {
            using (new RestoreContext(this))
            {
                DrawTextInternal(text, size, color, position, fontName);
            }
        }

        public void DrawImage(DrawingImage image, Point position)
        {
            DrawImage(image, position, false);
        }

        public void DrawImage(DrawingImage image, Point position, bool transparency)
        {
            using (new RestoreContext(this))
            {
                DrawImageInternal(image, position, transparency);
            }
        }

        public DrawingImage ExtractImage(Rectangle rectangle)
        {
            using (new RestoreContext(this))
            {
                return ExtractImageInternal(rectangle);
            }
        }

        protected DrawingContextBase(Size size)
        {
            Size = size;
        }

        /// <summary>
        /// Defaults to reused = true.
        /// </summary>
        public static DrawingContextBase Create(Size size)
        {
            return Create(size, true);
        }

        public static DrawingContextBase Create(Size size, bool reused)
        {
            return new DrawingContext(size, reused);
        }

        public static DrawingContextBase Create(DrawingImage original)
        {
            return new DrawingContext(original);
        }

        /// <summary>
        /// Scope guard: records whether pixel drawing was active at construction and closes it. On
        /// Dispose it reopens the mode only if it had been active, so a call made outside pixel
        /// mode leaves the mode closed.
        /// </summary>
        private class RestoreContext : IDisposable
        {
            private readonly DrawingContextBase _context;
            private readonly bool _pixelDrawing;

            public RestoreContext(DrawingContextBase context)
            {
                _context = context;
                _pixelDrawing = _context._pixelDrawing;
                if (_pixelDrawing)
                    _context.EndPixelDrawing();
            }

            public void Dispose()
            {
                if (_pixelDrawing)
                    _context.StartPixelDrawing();
            }
        }

        /// <summary>
        /// Bookkeeping for one pooled image: Id comes from a static counter starting at 1,
        /// UsedCount rises on creation and on every reuse, and Reuse decides whether ReleaseImage
        /// keeps or disposes the image.
        /// </summary>
        private class CreationInfo
        {
            private static int _idGen;

            public bool Reuse { get; private set; }
            public int UsedCount { get; private set; }
            public int UnusedCount { get; set; }

            public int Id { get; private set; }

            public CreationInfo(bool reuse)
            {
                Id = ++_idGen;
                SetReuse(reuse);
            }

            public void SetReuse(bool reuse)
            {
                Reuse = reuse;
                UsedCount++;
            }
        }

        /// <summary>
        /// Pool of disposable images. _createdBitmaps holds every image the pool created and still
        /// tracks; _freeBitmaps holds those released and available again to GetImage. Both
        /// dictionaries are read and changed only under _bitmapLock.
        /// </summary>
        protected class ReusableImages<T>
            where T : class, IDisposable
        {
            readonly Dictionary<T, CreationInfo> _createdBitmaps;
            readonly Dictionary<T, CreationInfo> _freeBitmaps;

            readonly object _bitmapLock;

            /// <summary>
            /// When true, each release of a reusable image also disposes the free image with the
            /// lowest UsedCount, so the free list does not keep growing.
            /// </summary>
            private readonly bool _removeUnusedBitmap;

            public ReusableImages(bool removeUnusedBitmap)
            {
                _createdBitmaps = new Dictionary<T, CreationInfo>();
                _freeBitmaps = new Dictionary<T, CreationInfo>();

                _bitmapLock = new object();

                _removeUnusedBitmap = removeUnusedBitmap;
            }

            public T GetImage(int width, int height, bool reuse, Func<T> createFunc, Func<T, bool> compareFunc)
            {
                bool b;
                return GetImage(width, height, reuse, createFunc, compareFunc, out b);
            }

            /// <summary>
            /// Returns the first free image accepted by compareFunc, taking it off the free list
            /// and updating its reuse flag. Only if none matches is createFunc called and the new
            /// image tracked. imageCreated tells the caller which path was taken.
            /// </summary>
            public T GetImage(int width, int height, bool reuse, Func<T> createFunc, Func<T, bool> compareFunc, out bool imageCreated)
            {
                imageCreated = false;
                lock (_bitmapLock)
                {
                    try
                    {
                        foreach (var pair in _freeBitmaps)
                        {
                            if (compareFunc(pair.Key))
                            {
                                pair.Value.SetReuse(reuse);

                                // Removing during the foreach does not disturb the loop because
                                // the method returns before the enumerator advances again.
                                _freeBitmaps.Remove(pair.Key);

                                return pair.Key;
                            }
                        }
                        var bitmap = createFunc();
                        var info = new CreationInfo(reuse);
                        _createdBitmaps.Add(bitmap, info);
                        imageCreated = true;
                        return bitmap;
                    }
                    catch (Exception)
                    {
                        // Breaks into an attached debugger, then rethrows so the caller still sees
                        // the original exception.
                        if (Debugger.IsAttached)
                            Debugger.Break();
                        throw;
                    }
                }
            }

            /// <summary>
            /// An image the pool does not track, or tracks with Reuse false, is disposed and
            /// disposed is set true; a reusable one stays alive and goes to the free list.
            /// </summary>
            public void ReleaseImage(T bitmap, out bool disposed)
            {
                disposed = false;

                lock (_bitmapLock)
                {
                    CreationInfo info;
                    var dispose = true;
                    if (_createdBitmaps.TryGetValue(bitmap, out info))
                    {
                        if (!info.Reuse)
                        {
                            _createdBitmaps.Remove(bitmap);
                        }
                        else
                        {
                            dispose = false;
                        }
                    }

                    if (dispose)
                    {
                        // Exceptions from Dispose are swallowed; the image still counts as
                        // disposed.
                        try
                        {
                            bitmap.Dispose();
                        }
                        catch (Exception)
                        {
                        }

                        disposed = true;

                        return;
                    }

                    if (_removeUnusedBitmap)
                    {
                        T toDispose = null;
                        var val = int.MaxValue;
                        foreach (var pair in _freeBitmaps)
                        {
                            // The image being released is skipped, so it is never the one evicted.
                            // With free images used 3, 1 and 5 times, the one used once is
                            // disposed.
                            if (pair.Key != bitmap && val > pair.Value.UsedCount)
                            {
                                val = pair.Value.UsedCount;
                                toDispose = pair.Key;
                            }
                        }

                        if (toDispose != null)
                        {
                            _freeBitmaps.Remove(toDispose);
                            _createdBitmaps.Remove(toDispose);
                            toDispose.Dispose();
                        }
                    }

                    // info is non-null here: reaching this point requires TryGetValue to have
                    // succeeded with Reuse true.
                    info.UnusedCount = 0;

                    // A second release of the same image would otherwise add a duplicate key and
                    // throw.
                    if (!_freeBitmaps.ContainsKey(bitmap))
                    {
                        _freeBitmaps.Add(bitmap, info);
                    }
                }
            }
        }
    }
}
