/*
 * Base for the nodes of a PDF outline tree. makePDFObjects writes one node's entries, links the
 * node to its parent and siblings, recurses into its children, and collects every node in a list.
 * Subclasses supply the destination and any extra fields through two hooks.
 */
using torbera.logging;

internal abstract class OutlineItem : PdfDictionary2
{
  public 
  OutlineItem(int number, string title, PdfIndirectObject target, float x, float y, bool open) : base(number)
  { this.title = title;
    this.target = target;
    this.x = x;
    this.y = y;
    this.open = open;
  }

  private string title;
  private PdfIndirectObject target;
  private float x;
  private float y;
  private bool open;
  private VisitableList children = new VisitableList();

  public void SetOpen(bool a) 
  { open = a; 
  }

  public string GetTitle() 
  { return title; 
  }

  public PdfIndirectObject GetDestination() 
  { return target; 
  }

  /// <summary>
  /// A null title is stored and written as an empty string.
  /// </summary>
  public virtual void makePDFObjects(PdfWriter rc, VisitableList objs, PdfIndirectObject parent, PdfIndirectObject next, PdfIndirectObject prev)
  { if (title == null)
    { title = ""; }
    PdfString b = PdfObjectFactory.CreateEscapedTextObject (title, rc.GetRenderer(), this);
    addEntry (PdfNames.Title, b);
    if (prev != null) 
      { addEntry (PdfNames.Prev, new PdfIndirectRef (prev)); }
    if (next != null) 
      { addEntry (PdfNames.Next, new PdfIndirectRef (next)); }
    addEntry (PdfNames.Parent, new PdfIndirectRef (parent));
    appendDetailsOfDestination();
    appendOtherFields();
    // Count holds the number of direct children, negated when the item is closed: three children
    // give 3 when open and -3 when closed.
    if (children.Count > 0) 
      { int c = 1;
        if (!open) 
          { c = -1; }
        addEntry (PdfNames.Count, new PdfInteger (c * children.Count));
        addEntry (PdfNames.First, new PdfIndirectRef ((PdfIndirectObject) children[0]));
        addEntry (PdfNames.Last, new PdfIndirectRef ((PdfIndirectObject) children [children.Count - 1]));
        PdfIndirectObject d = null;
        PdfIndirectObject f = null;
        OutlineItem[] g = (OutlineItem[]) children.ToArray (typeof(OutlineItem));
        // Each child gets its neighbours as prev and next, with null at both ends, and this item
        // as its parent.
        for (int h = 0; h < g.Length; h++)
          { if (h == 0)
              { d = null; }
            else
              { d = g[h-1]; }
            if (h + 1 == g.Length)
              { f = null; }
            else
              { f = g[h+1]; }
            g[h].makePDFObjects (rc, objs, this, f, d);
          }
      }
    // Children are added to objs before their parent, so the list ends with the topmost item.
    objs.Add (new PdfObjectEntry (rc, this));
  }

  protected abstract void appendDetailsOfDestination();
  protected abstract void appendOtherFields();

  /// <summary>
  /// Null children are ignored.
  /// </summary>
  public void AddChild(OutlineItem a) 
  { if (a == null)
      { return; }
    children.Add (a); 
  }

  public float GetX() 
  { return x; 
  }

  public float GetY() 
  { return y; 
  }
}
