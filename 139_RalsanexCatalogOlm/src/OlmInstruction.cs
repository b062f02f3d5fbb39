using System;
using System.Drawing;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// What a calibration step shows the user: a title, the text of the instruction, an image
    /// and a message. The instruction owns its image: disposing it disposes the image (an
    /// instruction that shares its image clears it first).
    /// </summary>
    public class OlmInstruction : IDisposable
    {
        public string Title { get; set; }

        public virtual string Text { get; set; }

        public virtual Image Image { get; set; }

        public virtual OlmMessage Message { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }
    }
}
