/*
 * Keeps at most one shared painter per type in a static dictionary keyed by type.
 * AcquireReusablePainter returns the stored instance, or creates one with the parameterless
 * constructor and stores it. ResuablePainter stores or replaces an instance,
 * ReleaseResuablePainter removes a type's entry and ClearResuablePainters empties the pool.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Ralsanex.Olm.UI.LinkView
{
    internal static class PainterPooling
    {
        static readonly Dictionary<Type, Object> ReusablePool;
        static PainterPooling()
        {
            ReusablePool = new Dictionary<Type, object>();
        }
        public static T AcquireReusablePainter<T>() where T : class, new()
        {
            T reusablePainter = default(T);

            if (ReusablePool.ContainsKey(typeof(T)))
            {
                // Later calls for the same T return this same object until its entry is replaced
                // or removed.
                reusablePainter = (T)ReusablePool[typeof(T)];
            }
            else
            {
                reusablePainter = new T();
                ResuablePainter(reusablePainter);
            }
            return reusablePainter;
        }

        /// <summary>
        /// The key is the static type T, so a painter passed as a base type is stored under that
        /// base type.
        /// </summary>
        public static void ResuablePainter<T>(T painter)
        {
            if (ReusablePool.ContainsKey(typeof(T)))
            {
                ReusablePool[typeof(T)] = painter;
            }
            else
            {
                ReusablePool.Add(typeof(T), painter);
            }
        }

        public static void ReleaseResuablePainter<T>(T painter)
        {
            // Removes the entry for T whichever instance is passed in.
            if (ReusablePool.ContainsKey(typeof(T)))
            {
                ReusablePool.Remove(typeof(T));
            }
        }

        public static void ClearResuablePainters()
        {
            ReusablePool.Clear();
        }
    }
}
