/*
 * Wraps another expand/collapse listener and forwards each call swapped: Collapse calls the
 * wrapped Expand, and Expand calls the wrapped Collapse.
 */
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public class ExpandCollapseInverter:IExpandCollapseListener
	{
	    private IExpandCollapseListener m_expandCollapseListener;
		
	    public ExpandCollapseInverter(IExpandCollapseListener expandCollapseListener)
	    {
		    // A null listener is rejected here, so the forwarding methods need no null check.
		    Guard.ThrowIfParamNull(expandCollapseListener, "expandCollapseListener");
		    m_expandCollapseListener = expandCollapseListener;
	    }
		
	    public void Collapse()
	    {
		    m_expandCollapseListener.Expand();
	    }

	    public void Expand()
	    {
		    m_expandCollapseListener.Collapse();
	    }
	}
}
