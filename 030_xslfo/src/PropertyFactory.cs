/*
 * Builds property objects by numeric id from a table of constructors, checking a table of shared
 * instances first. Instances are created by reflection, with either no arguments or the writer as
 * the single argument, and are then initialised with the writer. Any exception during construction
 * yields null instead. GetSpecifiedProperty swaps a shared instance for a new one before marking
 * it as specified, so the shared copy is not altered.
 */
using System;
using System.Reflection;
using xslfo;
using xslfo.datatypes;
using xslfo.formatter;
using xslfo.formatter.datatypes;
using xslfo.properties;
using xslfo.elements.table;
using torbera;
using torbera.logging;

internal class PropertyFactory : PropertyTableBase
{
  /// <summary>
  /// writer is assigned first because every builder here passes it to a constructor or to
  /// initialise.
  /// </summary>
  public PropertyFactory(PdfWriter rc)
  { writer = rc;
    new PropertyNames();
    this.InitializeSharedInstances();
  }

  public xslfo.properties.Property GetProperty(int a)
  { xslfo.properties.Property b = SharedPropertyInstances[a];
    if (b != null)
      { return b;
      }
    ConstructorInfo c = (ConstructorInfo) PropertyConstructors[a];
    if (c == null)
      { return null;
      }
    // A throwing constructor and a non-Property result both give null; only a real Property is
    // initialised.
    try
      { object d = c.Invoke (emptyArgs);
        if (d is xslfo.properties.Property)
          { b = (xslfo.properties.Property) d; }
        else
          { b = null; }
      }
      catch (Exception)
      { b = null; }
      if (b != null)
        { b.initialise (writer);
        }
      return b;
  }

  /// <summary>
  /// Uses the writer's handler for id c when one exists; otherwise it builds one with the
  /// no-argument constructor. If neither works, nothing happens.
  /// </summary>
  public void CreateRealProperties(PdfWriter a, FormattingObject b, int c, String d) 
  { OperatorHandler e = a.GetPageDefinition (c);
    if (e == null) {
      ConstructorInfo f = (ConstructorInfo) PropertyConstructors [c];
      if (f == null) {
        return;
      }
      try {
        e = (OperatorHandler) f.Invoke (emptyArgs);
      } catch (Exception) { }
    }
    if (e != null) {
      e.createRealProperties (a, b, d);
    }
  }

  public xslfo.properties.Property GetSpecifiedProperty(int a, String b) 
  { xslfo.properties.Property c = this.GetProperty(a);
    // A reference comparison detects the shared instance, and a fresh writable instance replaces
    // it so the specified value stays local.
    if (c != null)
      { if ((object) c == (object) SharedPropertyInstances[a])
          { c = this.CreateWriterProperty(a);
            c.setReadOnly (false); 
          }
        c.setSpecified (writer, b);
      }
    return c;
  }

  public xslfo.properties.Property CreateDefaultProperty(int a) 
  { xslfo.properties.Property b = SharedPropertyInstances[a];
    if (b != null)
      { return b;
      }
    ConstructorInfo c = (ConstructorInfo) PropertyConstructors[a];
    // Ids inside the name table are logged as unsupported; other ids return null without a log.
    if (c == null)
      { if (a >= 0 && a < global::PropertyNames.Names.Length)
          { torbera.logging.Logger.getLogger().severe ("The attribute '" + global::PropertyNames.Names [a] + "' is not supported");
          }
        return null;
      }
    object[] d = new object[0];
    xslfo.properties.Property e = null;
    try
      { e = (xslfo.properties.Property) c.Invoke (d);
      }
    catch (Exception) { }
    if (e != null)
      { e.initialise (writer); }
    return e;
  }

  public xslfo.properties.Property CreateWriterProperty(int a)
  { ConstructorInfo b = (ConstructorInfo) PropertyConstructors[a];
    if (b == null)
      { if (a >= 0 && a < global::PropertyNames.Names.Length)
          { torbera.logging.Logger.getLogger().severe ("The attribute '" + global::PropertyNames.Names [a] + "' is not supported");
          }
        return null;
      }
    // Unlike GetProperty, this invokes the constructor with the writer as its one argument.
    object[] c = new object[1];
    c[0] = writer;
    xslfo.properties.Property d = null;
    try
      { d = (xslfo.properties.Property) b.Invoke (c);
      }
    catch (Exception) { }
    if (d != null)
      { d.initialise (writer); }
    return d;
  }

  /// <summary>
  /// Builds the same way as CreateWriterProperty, producing the shared instance for an id.
  /// </summary>
  public override xslfo.properties.Property makeSingleSharedInstance(int id) {
    ConstructorInfo b = (ConstructorInfo) PropertyConstructors[id];
    if (b == null) {
      if (id >= 0 && id < global::PropertyNames.Names.Length) {
        torbera.logging.Logger.getLogger().severe ("The attribute '" + global::PropertyNames.Names [id] + "' is not supported");
      }
      return null;
    }
    object[] c = new object[1];
    c[0] = writer;
    xslfo.properties.Property d = null;
    try {
      d = (xslfo.properties.Property) b.Invoke (c);
    } catch (Exception) { }
    if (d != null) {
      d.initialise (writer); }
    return d;
  }

  private PdfWriter writer;
  private Object[] emptyArgs = new Object [0];

  private RegexMatcher xmlnsMatcher = new RegexMatcher ("^xmlns:");
}
