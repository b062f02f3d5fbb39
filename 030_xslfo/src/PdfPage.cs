/*
 * Builds the dictionary and content stream for one PDF page from a layout page. WriteContent runs
 * the region writers, which feed drawable items through AddItem and words through AppendItem.
 * WriteStream then merges the words into the item list, sorts by priority and writes everything
 * into the content stream, grouping adjacent words into text blocks. WritePageState afterwards
 * gathers fonts, images, patterns, shadings and an optional overprint graphics state into the
 * resources dictionary, so it must run after the content stream is built. The item list, word
 * array and resource dictionaries are per-page state filled across these calls.
 */
using xslfo;
using System;
using System.Collections;
using System.IO;
using xslfo.collections;
using torbera.logging;

internal class PdfPage : PdfDictionary2
{
	/// <summary>
	/// Created on the first AddNamedEntry; until then HasNamedEntry reports false for every name.
	/// </summary>
	private GenericMap namedEntries;

	/// <summary>
	/// Set only by WritePageState when IsFontSubsetting is true; WriteContent emits it as a
	/// separate object only when set.
	/// </summary>
	private PdfResourceEntry graphicsState;

	/// <summary>
	/// Allocated at 512 and doubled by AppendItem; only the first wordCount slots hold words.
	/// </summary>
	private WordArea[] words;

	private int wordCount;

	private Page page;

	private readonly PdfWriter renderContext;

	/// <summary>
	/// The page's resources dictionary; each sub-entry is added only when it has content.
	/// </summary>
	private NamedDictionary resources = new NamedDictionary();

	private PdfDictionary xObjects = new PdfDictionary();

	private PdfDictionary patterns = new PdfDictionary();

	private PdfDictionary shadings = new PdfDictionary();

	private PdfDictionary extGStates = new PdfDictionary();

	/// <summary>
	/// Drawable items from AddItem; WriteStream appends the words and sorts the whole list by
	/// priority.
	/// </summary>
	private VisitableList items = new VisitableList();

	public PdfPage(Page source, PdfWriter rc)
	{
		page = source;
		renderContext = rc;
		addEntry(PdfNames.Type, (PdfValue)PdfNames.Page);
	}

	public NamedDictionary GetResources()
	{
		return resources;
	}

	public PdfWriter GetRenderContext()
	{
		return renderContext;
	}

	/// <summary>
	/// a is the output writer, b receives the indirect objects to write, and c is the object
	/// referenced from the Parent entry.
	/// </summary>
	public void WriteContent(PdfWriter a, VisitableList b, PdfIndirectObject c)
	{
		// Region writers must run first: they fill items and words, which every later step reads.
		ObjectWriters.WriteAll(this, (ICollection)page.GetRegions());
		// Collects procedure-set names; CollectImageResources adds the image names to it.
		PdfStandardList d = new PdfStandardList();
		PdfStream e = this.BuildRootContent(a, d);
		FontResourceMap f = new FontResourceMap();
		this.WritePageState(a, d, f);
		if (d.GetCount() > 0)
		{
			resources.SetEntry(PdfNames.ProcSet, (PdfValue)d);
		}
		if (!((PdfDictionary)resources).IsEmpty())
		{
			addEntry(PdfNames.Resources, (PdfValue)resources);
		}
		if (graphicsState != null)
		{
			b.Add(new PdfObjectEntry(a, (PdfIndirectObject)graphicsState));
		}
		b.Add(new PdfObjectEntry(a, (PdfIndirectObject)e));
		this.AddAnnotations(a, b);
		this.EmitFragments(a, f);
		// The media box spans from the origin to the page master's Start and End divided by 1000,
		// e.g. 612000 and 792000 give [0 0 612 792].
		float[] array = new float[4] { 0.0f, 0.0f, (float)((PageMasterContainer)page).PageMaster.Start / 1000f, (float)((PageMasterContainer)page).PageMaster.End / 1000f };
		addEntry(PdfNames.MediaBox, (PdfValue)new PdfFloatArray(array));
		// Bleed and trim boxes are added only on this path, the same condition that creates the
		// overprint graphics state.
		if (a.IsFontSubsetting())
		{
			// Each nonzero inset moves one edge of the media box inward: left and bottom raise the
			// lower-left corner, right and top lower the upper-right one; e.g. a left value of
			// 9000 makes bleed[0] equal 9.
			float[] bleed = (float[])array.Clone();
			int left = page.getProperty(293).getMps((FormattingObject)page);
			int right = page.getProperty(295).getMps((FormattingObject)page);
			int top = page.getProperty(292).getMps((FormattingObject)page);
			int bottom = page.getProperty(294).getMps((FormattingObject)page);
			if (left != 0)
			{
				bleed[0] += (float)left / 1000f;
			}
			if (right != 0)
			{
				bleed[2] -= (float)right / 1000f;
			}
			if (top != 0)
			{
				bleed[3] -= (float)top / 1000f;
			}
			if (bottom != 0)
			{
				bleed[1] += (float)bottom / 1000f;
			}
			addEntry(PdfNames.BleedBox, (PdfValue)new PdfFloatArray(bleed));
			// The trim box starts from the bleed box, so insets add up: a bleed left of 9 plus a
			// trim left of 9000 puts trim[0] at 18.
			float[] trim = (float[])bleed.Clone();
			left = page.getProperty(298).getMps((FormattingObject)page);
			right = page.getProperty(300).getMps((FormattingObject)page);
			top = page.getProperty(297).getMps((FormattingObject)page);
			bottom = page.getProperty(299).getMps((FormattingObject)page);
			if (left != 0)
			{
				trim[0] += (float)left / 1000f;
			}
			if (right != 0)
			{
				trim[2] -= (float)right / 1000f;
			}
			if (top != 0)
			{
				trim[3] -= (float)top / 1000f;
			}
			if (bottom != 0)
			{
				trim[1] += (float)bottom / 1000f;
			}
			addEntry(PdfNames.TrimBox, (PdfValue)new PdfFloatArray(trim));
		}
		addEntry(PdfNames.Contents, new PdfIndirectRef(e));
		addEntry(PdfNames.Parent, new PdfIndirectRef(c));
		// The page dictionary goes into the list after its graphics state, content stream and
		// annotation array.
		b.Add(new PdfObjectEntry(a, (PdfIndirectObject)this));
		// Fonts are written here after EmitFragments already called ApplyResolvedFonts, so it runs
		// twice per page.
		f.ApplyResolvedFonts(a);
	}

	public void WritePageState(PdfWriter output, PdfObjectList procSet, FontResourceMap fonts)
	{
		// Both overprint flags are always written, as true or false, and the state is registered
		// as GSPDFX; WriteStream selects it only when either flag is true.
		if (output.IsFontSubsetting())
		{
			this.graphicsState = new PdfResourceEntry();
			this.graphicsState.setNumber(output.GetVersion());
			if (this.IsOverprintStroke())
			{
				this.graphicsState.addEntry(PdfNames.OverprintStroke, (PdfValue)PdfBoolean.TrueValue);
			}
			else
			{
				this.graphicsState.addEntry(PdfNames.OverprintStroke, (PdfValue)PdfBoolean.FalseValue);
			}
			if (this.IsOverprintFill())
			{
				this.graphicsState.addEntry(PdfNames.OverprintFill, (PdfValue)PdfBoolean.TrueValue);
			}
			else
			{
				this.graphicsState.addEntry(PdfNames.OverprintFill, (PdfValue)PdfBoolean.FalseValue);
			}
			this.extGStates.SetEntry(PdfNames.GSPDFX, new PdfIndirectRef(this.graphicsState));
			this.resources.SetEntry(PdfNames.ExtGState, (PdfValue)this.extGStates);
		}
		// Fonts are gathered from the item list and then from the word array.
		fonts.ApplyFontsToList(output, this.items);
		for (int i = 0; i < this.wordCount; i++)
		{
			fonts.ApplyFontToItem(output, this.words[i]);
		}
		// Fills the image, pattern and shading dictionaries and the image procedure-set names
		// before the checks below read them.
		this.CollectImageResources(output, procSet);
		// Each resource category is attached only when non-empty.
		if (!fonts.IsEmpty())
		{
			this.resources.SetEntry(PdfNames.Font, (PdfValue)fonts.BuildFontList(output));
		}
		if (!this.xObjects.IsEmpty())
		{
			this.resources.SetEntry(PdfNames.XObject, (PdfValue)this.xObjects);
		}
		if (!this.patterns.IsEmpty())
		{
			this.resources.SetEntry(PdfNames.Pattern, (PdfValue)this.patterns);
		}
		if (!this.shadings.IsEmpty())
		{
			this.resources.SetEntry(PdfNames.Shading, (PdfValue)this.shadings);
		}
		if (!procSet.IsEmpty())
		{
			this.resources.SetEntry(PdfNames.ProcSet, (PdfValue)procSet);
		}
	}

	public PdfStream BuildRootContent(PdfWriter output, PdfStandardList procSet)
	{
		PdfStream stream = new PdfStream(output.GetVersion());
		RenderedDocument document = output.GetRenderer();
		RenderStage stage = document.GetRenderStage();
		// wrap is false, so the stream is not bracketed by the ClearColors, EndTextBlock and
		// RestoreState calls.
		this.WriteStream(output, stream, procSet, stage, false);
		return stream;
	}

	public void AddAnnotations(PdfWriter output, VisitableList objects)
	{
		GenericMap map = this.page.GetAnnotationMap();
		bool hasLinks = map != null && map.Count > 0;
		bool hasFormFields = this.page.HasFormFields();
		// With neither links nor form fields the page gets no annotation array.
		if (!hasFormFields && !hasLinks)
		{
			return;
		}
		PdfIndirectArray annotations = new PdfIndirectArray();
		annotations.setNumber(output.GetVersion());
		if (hasLinks)
		{
			IDictionaryEnumerator dictionaryEnumerator = map.GetEnumerator();
			while (dictionaryEnumerator.MoveNext())
			{
				DictionaryEntry dictionaryEntry = (DictionaryEntry)dictionaryEnumerator.Current;
				// Each link annotation is numbered from the writer, handed to the resource catalog
				// when there is one, and referenced from the array.
				PdfPageObject2 annotation = (PdfPageObject2)dictionaryEntry.Value;
				((PdfIndirectObject)annotation).SetNumberFromWriter(output);
				PdfPageObject catalog = output.GetResourceCatalog();
				catalog?.AddRenderable(annotation);
				annotations.AddItem(new PdfIndirectRef(annotation));
			}
		}
		if (hasFormFields)
		{
			// Form fields contribute one reference, to the AcroForm dictionary, placed after all
			// link annotations.
			this.AddToAcroForm(annotations);
		}
		objects.Add(new PdfObjectEntry(output, (PdfIndirectObject)annotations));
		addEntry(PdfNames.Annotations, new PdfIndirectRef(annotations));
	}

	private void AddToAcroForm(PdfIndirectArray annotations)
	{
		AcroFormDictionary acroForm = this.renderContext.GetAcroForm();
		// The AcroForm's Permissions entry is pointed at this page, and the form itself is
		// referenced by its object number.
		acroForm.addEntry(PdfNames.Permissions, new PdfIndirectRef(this));
		annotations.AddItem(new IndirectReference(acroForm.getNumber()));
	}

	public void EmitFragments(PdfWriter output, FontResourceMap fonts)
	{
		fonts.ApplyResolvedFonts(output);
	}

	public PdfDictionary GetImageResources()
	{
		return this.xObjects;
	}

	private void CollectImageResources(PdfWriter output, PdfObjectList procSet)
	{
		// Each flag keeps its procedure-set name from being added more than once per call; since
		// all three are set together, the first image or form found adds all three.
		bool colorAdded = false;
		bool bitmapAdded = false;
		bool indexedAdded = false;
		for (int i = 0; i < this.items.Count; i++)
		{
			object obj = this.items[i];
			// An item implementing both provider interfaces is handled only as an image object.
			if (obj is IImageObjectProvider)
			{
				IImageObjectProvider provider = (IImageObjectProvider)obj;
				ImageXObject imageXObject = provider.getImageXObject();
				if (imageXObject != null)
				{
					if (!colorAdded)
					{
						colorAdded = true;
						procSet.AddItem((IPdfWritable)PdfNames.ImageColor);
					}
					if (!bitmapAdded)
					{
						bitmapAdded = true;
						procSet.AddItem((IPdfWritable)PdfNames.ImageBitmap);
					}
					if (!indexedAdded)
					{
						indexedAdded = true;
						procSet.AddItem((IPdfWritable)PdfNames.ImageIndexed);
					}
					this.xObjects.SetEntry(imageXObject.GetImageName(), new PdfIndirectRef(imageXObject));
				}
			}
			else
			{
				if (!(obj is IImageFormProvider))
				{
					continue;
				}
				IImageFormProvider formProvider = (IImageFormProvider)obj;
				PdfContentObject imageFormXObject = formProvider.getImageFormXObject();
				if (imageFormXObject != null)
				{
					if (!colorAdded)
					{
						colorAdded = true;
						procSet.AddItem((IPdfWritable)PdfNames.ImageColor);
					}
					if (!bitmapAdded)
					{
						bitmapAdded = true;
						procSet.AddItem((IPdfWritable)PdfNames.ImageBitmap);
					}
					if (!indexedAdded)
					{
						indexedAdded = true;
						procSet.AddItem((IPdfWritable)PdfNames.ImageIndexed);
					}
					this.xObjects.SetEntry(imageFormXObject.GetImageName(), new PdfIndirectRef(imageFormXObject));
					VisitableList patternPDFObjects = imageFormXObject.getPatternPDFObjects();
					// Patterns and shadings used by a form are registered under their own names in
					// the page's pattern and shading dictionaries.
					if (patternPDFObjects != null && patternPDFObjects.Size() > 0)
					{
						foreach (NamedBox item in patternPDFObjects)
						{
							// Objects still numbered 0 get a number from the writer before being
							// referenced; already-numbered ones keep theirs.
							if (item.getNumber() == 0)
							{
								((PdfIndirectObject)item).SetNumberFromWriter(output);
							}
							this.patterns.SetEntry(item.GetNameBytes(), new PdfIndirectRef(item));
						}
					}
					VisitableList shadingPDFObjects = imageFormXObject.getShadingPDFObjects();
					if (shadingPDFObjects == null || shadingPDFObjects.Size() <= 0)
					{
						continue;
					}
					foreach (NamedShading shading in shadingPDFObjects)
					{
						if (shading.getNumber() == 0)
						{
							((PdfIndirectObject)shading).SetNumberFromWriter(output);
						}
						this.shadings.SetEntry(shading.GetNameBytes(), new PdfIndirectRef(shading));
					}
				}
			}
		}
	}

	public void WriteStream(PdfWriter output, PdfStream stream, PdfStandardList procSet, RenderStage stage, bool wrap)
	{
		// All drawing goes through a sub-writer over the stream's content stream.
		PdfWriter content = output.CreateSubWriter((Stream)stream.GetContentStream());
		int index;
		// Words join the item list here so they sort together with the other items by priority.
		for (index = 0; index < this.wordCount; index++)
		{
			this.items.Add(this.words[index]);
		}
		// An empty page leaves the stream empty and also skips the wrap steps.
		if (this.items.Count < 1)
		{
			return;
		}
		this.items.Sort(new PriorityComparer());
		PdfContentWriter contentWriter = StaticHelpers.GetContentWriter(stage);
		if (wrap)
		{
			contentWriter.ClearColors();
			contentWriter.EndTextBlock(content);
		}
		VisitableList pending = new VisitableList();
		content.GetResourceCatalog();
		if (content.IsFontSubsetting() && (this.IsOverprintFill() || this.IsOverprintStroke()))
		{
			// Selects the overprint graphics state registered under the GSPDFX name; it is emitted
			// only when that state was created.
			content.WriteString(" /GSPDFX gs\n");
		}
		// Consecutive words are buffered; each non-word item flushes them as text and closes the
		// text block, so non-text operators are written outside it.
		foreach (object item in this.items)
		{
			if (item is WordArea)
			{
				pending.Add(item);
				continue;
			}
			if (pending.Size() > 0)
			{
				this.WriteWords(content, contentWriter, pending);
			}
			contentWriter.CloseTextBlockIfOpen(content);
			// An item implementing both interfaces has both writeAsPDF methods called, stream form
			// first.
			if (item is IPdfStreamWritable)
			{
				((IPdfStreamWritable)item).writeAsPDF(content, contentWriter);
			}
			if (item is IPdfWritable)
			{
				((IPdfWritable)item).writeAsPDF(content);
			}
		}
		// Words at the end of the sorted list are flushed here, then the last text block is
		// closed.
		if (pending.Size() > 0)
		{
			this.WriteWords(content, contentWriter, pending);
		}
		contentWriter.CloseTextBlockIfOpen(content);
		// RestoreState pairs with the ClearColors and EndTextBlock done at the start when wrap is
		// true.
		if (wrap)
		{
			contentWriter.RestoreState(content);
		}
	}

	private bool IsOverprintStroke()
	{
		// Only the exact, case-sensitive string "true" enables overprint; a null value yields
		// false.
		string text = this.page.getProperty(302).getString(this.page);
		return "true".Equals(text);
	}

	private bool IsOverprintFill()
	{
		string text = this.page.getProperty(303).getString(this.page);
		return "true".Equals(text);
	}

	/// <summary>
	/// Draws one run in two passes: decorations for every word first, then the words, so all
	/// decorations of the run are painted before its text.
	/// </summary>
	private void WriteWordRange(PdfWriter output, PdfContentWriter contentWriter, VisitableList list, int start, int count)
	{
		for (int i = start; i < start + count; i++)
		{
			WordArea word = (WordArea)list[i];
			contentWriter.SetSpacing(0f, 0f);
			word.RenderDecorations(output, contentWriter);
		}
		WordArea previous = null;
		for (int j = start; j < start + count; j++)
		{
			bool first = j == start;
			bool last = j == start + count - 1;
			WordArea current = (WordArea)list[j];
			contentWriter.SetSpacing(0f, 0f);
			// previous advances only when Render returns true, so each word receives the last word
			// that reported true.
			if (current.Render(output, contentWriter, first, last, previous))
			{
				previous = current;
			}
			FormattingObject source = ((ISourced)current).getSource();
			// A word whose source specifies property 221 with a non-empty string registers a link
			// on the catalog with the current character and word spacing.
			if (source != null && source.isPropertySpecified(221))
			{
				string link = source.getProperty(221).getString(source);
				if (link != null && link.Length > 0)
				{
					PdfPageObject catalog = output.GetResourceCatalog();
					catalog.AddLink(link, this, contentWriter.GetCharSpacing(), contentWriter.GetWordSpacing());
				}
			}
		}
	}

	private void WriteWords(PdfWriter output, PdfContentWriter contentWriter, VisitableList list)
	{
		contentWriter.EnsureTextBlockOpen(output);
		list.Sort(new SubPriorityComparer());
		// Splits the sorted words into maximal runs whose members each IsSameRun with the run's
		// first word, writing each run through WriteWordRange; e.g. A, B, C, D where B and C match
		// A but D does not give start 0 count 3, then start 3 count 1.
		int i = 0;
		int j = 0;
		WordArea current = null;
		int index = 0;
		foreach (WordArea item in list)
		{
			if (j == 0)
			{
				current = item;
				i = index;
				j = 1;
			}
			else if (current.IsSameRun(item))
			{
				j++;
			}
			else
			{
				this.WriteWordRange(output, contentWriter, list, i, j);
				current = item;
				i = index;
				j = 1;
			}
			index++;
		}
		// An empty list leaves j at 0, so no range is written.
		if (j > 0)
		{
			this.WriteWordRange(output, contentWriter, list, i, j);
		}
		// Clearing empties the caller's pending buffer for the next batch of words.
		list.Clear();
	}

	public void AddItem(object item)
	{
		// Items that are none of IPdfWritable, IPdfStreamWritable or PageContentItem are dropped
		// with a warning.
		if (!(item is IPdfWritable) && !(item is IPdfStreamWritable) && !(item is PageContentItem))
		{
			Logger.getLogger().warning("Attempted to add non-writable object to page");
			return;
		}
		this.items.Add(item);
	}

	public void AppendItem(WordArea word)
	{
		// The first word allocates 512 slots; a full array is doubled and copied, so the 513th
		// word grows it to 1024.
		if (this.wordCount == 0)
		{
			this.words = new WordArea[512];
		}
		else if (this.wordCount == this.words.Length)
		{
			WordArea[] previousWords = this.words;
			this.words = new WordArea[this.wordCount * 2];
			Array.Copy(previousWords, 0, this.words, 0, this.wordCount);
		}
		WordArea[] target = this.words;
		int index;
		// Stores the word at the old count, then increments the count.
		this.wordCount = (index = this.wordCount) + 1;
		target[index] = word;
	}

	public Page GetPageSource()
	{
		return this.page;
	}

	public bool HasNamedEntry(string name)
	{
		if (this.namedEntries != null)
		{
			return this.namedEntries.ContainsKey(name);
		}
		return false;
	}

	public void AddNamedEntry(string name, WordArea word)
	{
		if (this.namedEntries == null)
		{
			this.namedEntries = new GenericMap();
		}
		// The name serves as both key and value; the word is then queued like any other.
		this.namedEntries.Add(name, name);
		this.AppendItem(word);
	}
}
