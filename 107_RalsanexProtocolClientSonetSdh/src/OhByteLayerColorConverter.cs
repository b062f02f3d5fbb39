/*
 * Maps each overhead byte layer to a fixed background color for its display boxes: Rs, Ms, Hop and
 * Lop each get their own named color, and any other value throws ArgumentOutOfRangeException
 * naming layer.
 */
using System;
using System.Drawing;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    class OhByteLayerColorConverter
    {
        public static Color FromOhByteLayer(OhByteLayer layer)
        {
            switch (layer)
            {
                case OhByteLayer.Rs:
                    return Color.LightSteelBlue;

                case OhByteLayer.Ms:
                    return Color.Khaki;

                case OhByteLayer.Hop:
                    return Color.MistyRose;

                case OhByteLayer.Lop:
                    return Color.PaleTurquoise;

                default:
                    throw new ArgumentOutOfRangeException("layer");
            }
        }
    }
}
