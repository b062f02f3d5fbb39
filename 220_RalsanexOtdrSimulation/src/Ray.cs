/*
 * Defines the per-ray state that LinkReflectance.PropagateRay mutates while stepping through the
 * event table, and the Reflection record of each bounce. A ray carries its event index, direction,
 * round-trip path length, power, a running product of linear reflectances and, for backscatter
 * rays, the path span its power covers. Every branch in PropagateRay works on a Clone, and the
 * reflections list is copied, so sibling branches never see each other's bounces.
 */
using System;
using System.Collections.Generic;
namespace Ralsanex.Otdr.Simulation
{
	public partial class LinkReflectance
	{
		/// <summary>
		/// One bounce: where it happened, the event index, the power arriving before reflection and
		/// the linear reflectance applied.
		/// </summary>
		public struct Reflection
		{
			public double position;
			public int eventIndex;
			public double incidentPower;
			public double apparentReflectance;
		}
		protected internal class Ray : ICloneable
		{
			private bool isBackscatterPresent;
			private int eventIndex;
			private PhysicalEventNode eventNode;
			private int direction;
			private double distance;
			private double power;
			private int reflectionCount;
			/// <summary>
			/// For backscatter rays, the path-length span converted to trace samples at detection;
			/// both ends advance with Distance.
			/// </summary>
			private double sectionEnd;
			private double sectionStart;
			/// <summary>
			/// NaN on backscatter rays; on other rays it is multiplied by each reflectance met,
			/// starting at 1.
			/// </summary>
			private double reflectance;
			private List<LinkReflectance.Reflection> reflections;
			public bool IsBackscatter
			{
				get
				{
					return this.isBackscatterPresent;
				}
				set
				{
					this.isBackscatterPresent = value;
				}
			}
			public int EventIndex
			{
				get
				{
					return this.eventIndex;
				}
				set
				{
					this.eventIndex = value;
				}
			}
			public PhysicalEventNode EventNode
			{
				get
				{
					return this.eventNode;
				}
				set
				{
					this.eventNode = value;
				}
			}
			public int Direction
			{
				get
				{
					return this.direction;
				}
				set
				{
					this.direction = value;
				}
			}
			public double Distance
			{
				get
				{
					return this.distance;
				}
				set
				{
					this.distance = value;
				}
			}
			public double Power
			{
				get
				{
					return this.power;
				}
				set
				{
					this.power = value;
				}
			}
			public int ReflectionCount
			{
				get
				{
					return this.reflectionCount;
				}
				set
				{
					this.reflectionCount = value;
				}
			}
			public double SectionEnd
			{
				get
				{
					return this.sectionEnd;
				}
				set
				{
					this.sectionEnd = value;
				}
			}
			public double SectionStart
			{
				get
				{
					return this.sectionStart;
				}
				set
				{
					this.sectionStart = value;
				}
			}
			public double Reflectance
			{
				get
				{
					return this.reflectance;
				}
				set
				{
					this.reflectance = value;
				}
			}
			public PhysicalEvent PhysicalEvent
			{
				get
				{
					return this.eventNode.PhysicalEvent;
				}
			}
			internal List<LinkReflectance.Reflection> Reflections
			{
				get
				{
					return this.reflections;
				}
				set
				{
					this.reflections = value;
				}
			}
			public Ray()
			{
				this.reflections = new List<LinkReflectance.Reflection>();
			}
			public virtual object Clone()
			{
				LinkReflectance.Ray ray = (LinkReflectance.Ray)base.MemberwiseClone();
				ray.CloneReferenceMembers();
				return ray;
			}
			/// <summary>
			/// Reflection is a struct, so copying the elements into a new list leaves the clone's
			/// history fully independent.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{
				List<LinkReflectance.Reflection> list = new List<LinkReflectance.Reflection>();
				foreach (LinkReflectance.Reflection current in this.reflections)
				{
					list.Add(current);
				}
				this.reflections = list;
			}
			/// <summary>
			/// Prints power in scientific notation with direction, event index, distance and the
			/// section span in metres, prefixed by the ray kind.
			/// </summary>
			public override string ToString()
			{
				string str = "Ray: ";
				if (this.IsBackscatter)
				{
					str = "Backscatter ray: ";
				}
				return string.Format("{6}: Power={0,-10:0.###E0}  Dir={1,-2:0}  #Event ={2,-3:0}  Dist={3,10:0.#}m  Range[{4}m-{5}m]", new object[]
				{
					this.power,
					this.direction,
					this.eventIndex,
					this.distance,
					this.sectionStart,
					this.sectionEnd,
					str
				});
			}
		}
	}
}
