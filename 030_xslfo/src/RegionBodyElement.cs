/*
 * Region handler for region-body, with default name RegionBody and slot index 4.
 */
using System;

class RegionBodyElement : RegionElementBase {
	override internal String getDefaultName() {
        return RegionNames.RegionBody;
	}
	
	override internal int getIndex() {
		return 4;
	}
}
