/*
 * Region handler for region-after, with default name RegionAfter and slot index 1.
 */
using System;

class RegionAfterElement : RegionElementBase {
	override internal String getDefaultName() {
        return RegionNames.RegionAfter;
	}
	
	override internal int getIndex() {
		return 1;
	}
}
