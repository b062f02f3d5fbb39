/*
 * Holds the drawing switches the overlay reads: per-zone flags for ring, defects and scratches,
 * plus an alpha and two further flags. The default has four zone entries with all three layers on,
 * full opacity and both flags true.
 */
namespace Ralsanex.Fip.Images.Overlay
{
    public class OverlayOptions
    {
        public ZoneOverlayOptions[] ZoneOptions { get; private set; }
        
        public bool DrawWatermark { get; set; }

        public bool CheckProtectron { get; set; }

        /// <summary>
        /// Scaled by 255 into the alpha byte of drawn defect and scratch pixels, so 1.0 is opaque.
        /// </summary>
        public float Alpha { get; set; }

        public OverlayOptions()
        {
            // ZoneOverlayOptions is a struct, so ZoneOptions[i].NoDraw() changes the array element
            // in place, while a call on ZoneOverlayOptions.Default acts only on a returned copy.
            ZoneOptions = new[] {ZoneOverlayOptions.Default, ZoneOverlayOptions.Default, ZoneOverlayOptions.Default, ZoneOverlayOptions.Default}; 
            Alpha = 1.0f;
            DrawWatermark = true;
            CheckProtectron = true;
        }
    }

    public struct ZoneOverlayOptions
    {
        private bool _drawDefinition;
        private bool _drawStratches;
        private bool _drawDefects;

        public bool DrawDefinition { get { return _drawDefinition; } set { _drawDefinition = value; } }
        public bool DrawStratches { get { return _drawStratches; } set { _drawStratches = value; } }
        public bool DrawDefects { get { return _drawDefects; } set { _drawDefects = value; } }

        public ZoneOverlayOptions(bool drawDefinition, bool drawStractches, bool drawDefects)
        {
            _drawDefinition = drawDefinition;
            _drawStratches = drawStractches;
            _drawDefects = drawDefects;
        }

        public void Set(bool drawDefinition, bool drawStractches, bool drawDefects)
        {
            _drawDefinition = drawDefinition;
            _drawStratches = drawStractches;
            _drawDefects = drawDefects;
        }

        public void NoDraw()
        {
            Set(false, false, false);
        }

        public static ZoneOverlayOptions Default { get; private set; }

        static ZoneOverlayOptions()
        {
            Default = new ZoneOverlayOptions(true, true, true);
        }
    }
}
