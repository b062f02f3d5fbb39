class ResourceMapBuilder
{

	/// <summary>
	/// Maps each font's unique name to an indirect reference to its font entry. A null or empty
	/// list gives an empty dictionary. rc must be a ResourceWriter, or the cast throws.
	/// </summary>
	public static PdfDictionary BuildResources(VisitableList fdo, PdfWriter rc)
	{
		PdfDictionary fonts = new PdfDictionary();

		if (fdo == null || fdo.Count == 0)
		{
			return fonts;
		}

		ResourceWriter resources;
		IRenderable tf;
		foreach (IFont font in fdo)
		{
			resources = (ResourceWriter) rc;
			tf = resources.GetOrCreateFontEntry((IFontMetrics) font);
			
			// assign a unique number if the font does not yet have one
			if (tf.getNumber() == 0)
			{
				// A number is needed before the indirect reference can point at the object.
				tf.setNumber(rc.GetVersion());
			}

			fonts.SetEntry(new PdfName(tf.getUniqueName()), new PdfIndirectRef((IReferenceable) tf));
		}

		return fonts;
	}
}
