/*
 * Wraps an IElement as a sub-element held in a shared list of sub-elements. The location, status,
 * type, position, version, span and splitter properties read and write straight through to the
 * wrapped element, so a change made through the wrapper shows on the element itself. Only Index
 * depends on the wrapper itself, as its place in the shared list.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.Utilities;
using DataEntity = Ralsanex.FastReporter.LinkViewData.LinkViewData.DataEntity;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
  public class OlmSubElement : ISubElement
  {
    /// <summary>
    /// The caller's list is kept by reference, so Index follows inserts and removals that other
    /// code makes later.
    /// </summary>
    private readonly List<ISubElement> container;

    public ElementLocation ElementLocation
    {
      get { return Element.ElementLocation; }
      set { Element.ElementLocation = value; }
    }

    public Status Status
    {
      get { return Element.Status; }
      set { Element.Status = value; }
    }

    public ElementType Type
    {
      get { return Element.Type; }
      set { Element.Type = value; }
    }

    public DataEntity Position
    {
      get { return Element.Position; }
      set
      {
        // A null position is ignored, and the element keeps its current one.
        if (value != null)
          Element.Position = value;
      }
    }

    public int Index
    {
      // Searched on every read, so each read scans the list and returns -1 when this wrapper is
      // not in it.
      get { return container.IndexOf(this); }
    }

    public bool CustomVersion
    {
      get { return Element.CustomVersion; }
      set { Element.CustomVersion = value; }
    }

    public IElement Element { get; private set; }

    public SpanInfo SpanInfo
    {
      get { return Element.SpanInfo; }
      set { Element.SpanInfo = value; }
    }

    public int SplitterRatio
    {
      get { return Element.SplitterRatio; }
      set { Element.SplitterRatio = value; }
    }

    public OlmSubElement(List<ISubElement> container, IElement element)
    {
      if (container == null)
      {
        throw new ArgumentNullException();
      }

      this.container = container;
      Element = element;
    }
  }
}
