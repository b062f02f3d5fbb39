/*
 * Caches one drawing context per image width for the life of the process, creating each on first
 * request under a lock on the dictionary.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Fip.Images
{
    public static class DrawingContextFactory
    {
        private static Dictionary<int, DrawingContextBase> _contextDictionnary = new Dictionary<int, DrawingContextBase>();

        public static DrawingContextBase Get(Size size)
        {
            int width = size.Width;
            lock (_contextDictionnary)
            {
                // Width alone is the key: a request for 640x400 after one for 640x480 returns the
                // context sized 640x480.
                if (!_contextDictionnary.ContainsKey(width))
                {
                    _contextDictionnary[width] = DrawingContextBase.Create(size);
                }

                return _contextDictionnary[width];
            }
        }
    }
}
