/*
 * Region handler for region-before, with default name RegionBefore and slot index 0.
 */
using System;

class RegionBeforeElement : RegionElementBase {
	override internal String getDefaultName() {
        return RegionNames.RegionBefore;
	}
	
	override internal int getIndex() {
		return 0;
	}
}
