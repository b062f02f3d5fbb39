/*
 * Region handler for region-end, with default name RegionEnd and slot index 3.
 */
using System;

class RegionEndElement : RegionElementBase {
	override internal String getDefaultName() {
        return RegionNames.RegionEnd;
	}
	
	override internal int getIndex() {
		return 3;
	}
}
