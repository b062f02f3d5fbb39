/*
 * Abstract base that has only a protected constructor, so it can only be created through a derived
 * class.
 */
using xslfo.area;
using xslfo.area.image;
using xslfo.properties;

// SVG image
using SharpVectors.Rendering.Gdi;

using torbera;
using torbera.exceptions;
using torbera.images;
using torbera.logging;
using torbera.util;
using xslfo.collections;

internal abstract partial class BreakUtil {

	protected BreakUtil() {
	}
}
