/*
 * Tool strip item whose Scale resizes only its width by the factor. It then calls the empty
 * virtual OnScale, where subclasses can scale anything further.
 */
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework
{
public class XToolStripItem : ToolStripItem, IScalable
{
	public void Scale (ScaleFactor factor, ScaleFactorType scaleFactorType)
	{
		Width = factor.ScaleWidth(Width);
		OnScale(factor);
	}
	
	protected virtual void OnScale(ScaleFactor factor)
	{
	}
	
}
}
