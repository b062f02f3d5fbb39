/*
 * Loads a GIF embedded in this assembly as a Bitmap the first time it is asked for, and keeps it
 * until it is freed. Callers pair AddRef and Release, and the bitmap is disposed once the count
 * falls to zero or below, or when Dispose is called. Every public and internal member locks
 * syncRoot, so loading, counting and freeing do not interleave. After the bitmap is freed, the
 * next GetBitmap call loads it again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Ralsanex.Oltsx.UI.WinForms
{
    internal sealed class StoryResource : IDisposable
    {
        private readonly string name;

        private Bitmap bitmap;

        /// <summary>
        /// AddRef raises this count and Release lowers it. Reaching zero frees the bitmap but does
        /// not reset the count.
        /// </summary>
        private int refCount;

        private readonly object syncRoot = new Object();

        #region [ .ctor ] = Members related to creation and initialization =

        public StoryResource(string name)
        {
            this.name = name;
        }

        #endregion

        #region [ IDisposable ] = Members from IDisposable =

        public void Dispose()
        {
            lock (syncRoot)
            {
                Clear();
            }
        }

        #endregion

        #region [ Name ] = Members related to Name (Read Only) =

        public string Name
        {
            get { return name; }
        }

        #endregion

        #region [ Public ] = Members intended for general public use =

        public Bitmap GetBitmap()
        {
            lock (syncRoot)
            {
                // If the resource is missing, the loader returns null, so the field stays null and
                // each later call repeats the lookup.
                if (bitmap == null)
                {
                    bitmap = CreateBitmapFromEmbeddedStream(name);
                }

                return bitmap;
            }
        }

        public bool IsLoaded()
        {
            lock (syncRoot)
            {
                return (bitmap != null);
            }
        }

        #endregion

        #region [ Internal ] = Members meant for internal use only =

        internal void AddRef()
        {
            lock (syncRoot)
            {
                this.refCount++;
            }
        }

        internal void Release()
        {
            lock (syncRoot)
            {
                this.refCount--;

                // Clearing leaves this object usable, because a later GetBitmap reloads the GIF.
                if (this.refCount <= 0)
                {
                    Clear();
                }
            }
        }

        #endregion

        #region [ Private ] = Members not intended for any use at all =

        /// <summary>
        /// This is called only with syncRoot held. Any Bitmap that GetBitmap handed out earlier is
        /// disposed here, so its holders must not use it afterwards.
        /// </summary>
        private void Clear()
        {
            if (bitmap != null)
            {
                bitmap.Dispose();
                bitmap = null;
            }
        }

        private static Bitmap CreateBitmapFromEmbeddedStream(string resxName)
        {
            Bitmap image = null;
            // Name "Open" gives "Ralsanex.Oltsx.UI.WinForms.Resources.Open.gif". The GIF must be
            // embedded in this assembly under that name.
            string name = String.Format("{0}.Resources.{1}.gif", typeof(StoryResource).Namespace, resxName);

            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            // GetManifestResourceStream returns null when no resource has exactly this name, and
            // then the method returns null instead of throwing.
            using (Stream stream = executingAssembly.GetManifestResourceStream(name))
            {
                if (stream != null)
                {
                    // The bitmap keeps reading from its stream, so it gets a copy that stays open.
                    MemoryStream buffer = new MemoryStream();
                    stream.CopyTo(buffer);
                    // CopyTo leaves the copy positioned at its end, and the Bitmap reads from the
                    // current position.
                    buffer.Position = 0;
                    image = new Bitmap(buffer);
                }
            }

            return image;
        }

        #endregion
    }
}
