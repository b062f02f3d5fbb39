/*
 * Shared start handler for region-* elements. It requires the current flow area to be a
 * SimplePageMaster and fills in a default region-name when none is given. It then builds and
 * initialises a RegionBlock, stores it in the page master under the subclass's index, and makes it
 * the new flow area. Subclasses only supply the default name and the index.
 */
using System;
using torbera.logging;
using xslfo.collections;

abstract class RegionElementBase : FoElementHandler {
    abstract internal String getDefaultName();
    
    abstract internal int getIndex();

	public override void start(XmlContext context, GenericMap attrs) {
		Object _flowArea = context.GetFlowArea();
		// Any other flow area, including null, throws with the source location.
		if (!(_flowArea is SimplePageMaster)) {
			throw new torbera.exceptions.TORBERAException(context.GetLocationInfo() + " Found region-* element not inside a fo:simple-page-master element");	
		}
        
        SimplePageMaster _master = (SimplePageMaster)_flowArea;
        String _name = attrs.getString( "region-name" );
        
        if (_name == null) {
            _name = getDefaultName();
            // The default is written back into attrs before initialiseFromSource, so the block
            // sees it as if it had been given.
            attrs.setString("region-name", _name );
        }

		RegionBlock _region = new RegionBlock( context.Renderer );
        _region.initialiseFromSource( attrs, context);
        _master.AddRegion( getIndex() , _region );
        // The region replaces the page master as the context's flow area.
        context.SetFlowArea(_region);
	}

	protected RegionElementBase() {
	}
}
