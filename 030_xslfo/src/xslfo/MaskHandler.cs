/*
 * Builds a soft mask from per-channel colour range attributes and attaches it to the enclosing
 * external graphic's image area. It then applies the attributes and the page mode through the
 * ancestors.
 */
using System;

namespace xslfo {
class MaskHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		FormattingObject currentParent = context.GetFlowArea();
		// Outside an image reference area the handler only warns and returns, so no mask is
		// created and the ancestors receive nothing.
		if (!(currentParent is  ImageReferenceArea))
		{
			torbera.logging.Logger.getLogger().warning("found an ibex:mask element not inside an fo:external-graphic element");
			return ;
		}
		 ImageReferenceArea img = (ImageReferenceArea) currentParent;
		 SoftMask mask = new  SoftMask();
		// The defaults span the full 0 to 255 range for every channel, so any omitted bound stays
		// fully open.
		mask.blueMax = mask.greenMax = mask.redMax = 0xff;
		mask.blueMin = mask.greenMin = mask.redMin = 0;
		// One try covers all six conversions. A non-numeric value such as red-max="abc" throws, so
		// the later attributes are skipped. The mask is still attached, keeping the values parsed
		// before the failure.
		try
		{
			System.String tmp;
			tmp = attrs.getString("red-min");
			if ((System.Object) tmp != null && tmp.Length > 0)
			{
				mask.redMin = System.Convert.ToInt32(tmp);
			}
			tmp = attrs.getString("red-max");
			if ((System.Object) tmp != null && tmp.Length > 0)
			{
				mask.redMax = System.Convert.ToInt32(tmp);
			}

			tmp = attrs.getString("green-min");
			if ((System.Object) tmp != null && tmp.Length > 0)
			{
				mask.greenMin = System.Convert.ToInt32(tmp);
			}
			tmp = attrs.getString("green-max");
			if ((System.Object) tmp != null && tmp.Length > 0)
			{
				mask.greenMax = System.Convert.ToInt32(tmp);
			}

			tmp = attrs.getString("blue-min");
			if ((System.Object) tmp != null && tmp.Length > 0)
			{
				mask.blueMin = System.Convert.ToInt32(tmp);
			}
			tmp = attrs.getString("blue-max");
			if ((System.Object) tmp != null && tmp.Length > 0)
			{
				mask.blueMax = System.Convert.ToInt32(tmp);
			}
		}
		catch (System.Exception e)
		{
			torbera.logging.Logger.getLogger().warning("exception setting attribute of mask from ibex:mask element", e);
		}
		img.SetMask(mask);

		if (context.Ancestors != null)
		{
			context.Ancestors.applyAttributes(context, attrs);
			context.Ancestors.ApplyPageMode(attrs);
		}
	}
	override public void  end(XmlContext context)
	{
	}
}
}
