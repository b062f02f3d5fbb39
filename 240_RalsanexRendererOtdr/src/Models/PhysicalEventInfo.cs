/*
 * Bundles what drawing one physical event needs: its trace, the event, its position text and
 * state, macrobending and comment flags, and whether a fiber section lies on each side, along with
 * those sections' states.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Renderer.Otdr.Models
{
	public struct PhysicalEventInfo
	{
		public SinglePulseTrace SinglePulseTrace;
		public PhysicalEvent PhysicalEvent;
		public String PhysicalEventPosition;
		public PhysicalEventState PhysicalEventState;

		public Boolean HasMacrobending;
		
		public Boolean HasLeftFiberSection;
		public FiberSectionState LeftFiberSectionState;
		
		public Boolean HasRightFiberSection;
		public FiberSectionState RightFiberSectionState;
		public Boolean IsRightFiberSectionLastElement;
		
		public Boolean HasComment;
	}
}
