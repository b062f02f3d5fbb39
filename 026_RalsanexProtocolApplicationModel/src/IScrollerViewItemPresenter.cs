/*
 * Extends the base view item presenter with two scroller settings: a maximum position and an
 * auto-scroll flag.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface IScrollerViewItemPresenter : IViewItemPresenter
	{

		// Properties
		// ==========

        int MaximumPosition  // write-only
        {
            // Both properties are setter-only, so callers can push these values but cannot read
            // them back through this interface.
            set;
        }

        bool AutoScroll      // write-only
        {
            set;
        }

	}

}
