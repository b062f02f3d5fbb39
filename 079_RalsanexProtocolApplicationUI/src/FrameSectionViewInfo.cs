/*
 * Carries what a frame section view needs beyond a title and description: the section descriptor,
 * the kind of section view to show, and a fixed size. The two shorter constructors pass an empty
 * title and description, and Size.Empty when no size is given. Only the fixed size can change
 * after construction.
 */
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
  public class FrameSectionViewInfo : ViewInfo
  {
    private readonly FrameSectionDescriptor m_frameSectionDescriptor;
    private readonly FrameSectionViewType m_sectionViewType;
    private Size m_fixedSize;

    public FrameSectionViewInfo(FrameSectionDescriptor frameSectionDescriptor, FrameSectionViewType frameSectionViewType) : this(string.Empty, string.Empty, frameSectionDescriptor, frameSectionViewType, Size.Empty)
    {
    }

    public FrameSectionViewInfo(FrameSectionDescriptor frameSectionDescriptor, FrameSectionViewType frameSectionViewType, Size fixedSize) : this(string.Empty, string.Empty, frameSectionDescriptor, frameSectionViewType, fixedSize)
    {
    }

    public FrameSectionViewInfo(string title, string description, FrameSectionDescriptor frameSectionDescriptor, FrameSectionViewType frameSectionViewType, Size fixedSize)
      : base(title, description)
    {
      m_frameSectionDescriptor = frameSectionDescriptor;
      m_sectionViewType = frameSectionViewType;
      m_fixedSize = fixedSize;
    }

    public FrameSectionDescriptor FrameSectionDescriptor
    {
      get
      {
        return m_frameSectionDescriptor;
      }
    }

    public FrameSectionViewType SectionViewType
    {
      get
      {
        return m_sectionViewType;
      }
    }

    /// <summary>
    /// Settable so that a size can be supplied after construction; a view info built without one
    /// holds Size.Empty.
    /// </summary>
    public Size FixedSize
    {
      get
      {
        return m_fixedSize;
      }
      set
      {
        m_fixedSize = value;
      }
    }

  }
}
