/*
 * Contract for a graph that renders to an image, clears, and is disposable.
 */
using System;
using System.Drawing;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Interfaces
{
    public interface IGraph : IDisposable
    {
        Image GetImage();
        void Clear();
    }
}
