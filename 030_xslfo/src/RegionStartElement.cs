/*
 * Region handler for region-start, with default name RegionStart and slot index 2.
 */
using System;

class RegionStartElement : RegionElementBase {
	override internal String getDefaultName() {
        return RegionNames.RegionStart;
	}
	
	override internal int getIndex() {
		return 2;
	}
}
