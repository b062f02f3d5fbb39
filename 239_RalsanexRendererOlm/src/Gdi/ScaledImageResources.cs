/*
 * Hands out the icons the GDI renderer draws, picking for each icon either a standard bitmap or a
 * second variant from PlatformDependantResources125, depending on whether the IDpiScaling's
 * PixelRatio is exactly 1.0. Each getter loads its bitmap on first use, stamps it with that call's
 * DpiX and DpiY through SetResolution, and keeps it in a private static field, so every later call
 * on the same path returns that same instance. GetElementStateImage and GetElementTypeImage sit on
 * top of the getters: the first turns a MeasureState into a state icon, the second turns a link
 * element's Type, plus a fiber's relative Position or an unbalanced splitter's ratio, name and
 * pass-through flag, into a type icon. The only state is the pairs of static fields, which nothing
 * here clears or reassigns once filled.
 */
namespace Ralsanex.Renderer.Olm.Gdi
{
	/// <summary>
	/// Static, so the cached bitmaps are shared by all code that calls these methods, whatever
	/// IDpiScaling each caller passes in.
	/// </summary>
	public static class ScaledImageResources
	{
		/// <summary>
		/// Cache for the PixelRatio 1.0 Success icon; null until GetSuccess first takes that path,
		/// then kept for good. Every icon below has the same pair: one unsuffixed field for ratio
		/// 1.0 and one _125 field for every other ratio.
		/// </summary>
		private static System.Drawing.Bitmap success;
		
		/// <summary>
		/// The _125 fields hold the bitmap from PlatformDependantResources125, which is picked for
		/// every PixelRatio other than exactly 1.0, so ratios of 1.25, 1.5 and 2.0 all share this
		/// one cached bitmap.
		/// </summary>
		private static System.Drawing.Bitmap success_125;
		
		private static System.Drawing.Bitmap fail;
		
		private static System.Drawing.Bitmap fail_125;
		
		/// <summary>
		/// State icon caches; GetElementStateImage reaches all three pairs, state 2 for Done, state
		/// 4 for Running and state 0 for everything else.
		/// </summary>
		private static System.Drawing.Bitmap element_state_0;
		
		private static System.Drawing.Bitmap element_state_0_125;
		
		private static System.Drawing.Bitmap element_state_2;
		
		private static System.Drawing.Bitmap element_state_2_125;
		
		private static System.Drawing.Bitmap element_state_4;
		
		private static System.Drawing.Bitmap element_state_4_125;
		
		/// <summary>
		/// Element type icon caches; which pair is used for a given element is chosen by
		/// GetElementTypeImage from the element's Type and, for fibers, its relative position.
		/// </summary>
		private static System.Drawing.Bitmap element_type_0_0;
		
		private static System.Drawing.Bitmap element_type_0_0_125;
		
		private static System.Drawing.Bitmap element_type_0_1;
		
		private static System.Drawing.Bitmap element_type_0_1_125;
		
		private static System.Drawing.Bitmap element_type_1_1;
		
		private static System.Drawing.Bitmap element_type_1_1_125;
		
		private static System.Drawing.Bitmap element_type_1_2;
		
		private static System.Drawing.Bitmap element_type_1_2_125;
		
		private static System.Drawing.Bitmap element_type_1_4;
		
		private static System.Drawing.Bitmap element_type_1_4_125;
		
		private static System.Drawing.Bitmap element_type_2_1;
		
		private static System.Drawing.Bitmap element_type_2_1_125;
		
		private static System.Drawing.Bitmap element_type_3_1;
		
		private static System.Drawing.Bitmap element_type_3_1_125;
		
		private static System.Drawing.Bitmap element_type_4_4;
		
		private static System.Drawing.Bitmap element_type_4_4_125;
		
		private static System.Drawing.Bitmap element_type_5_1;
		
		private static System.Drawing.Bitmap element_type_5_1_125;
		
		private static System.Drawing.Bitmap element_type_7_1;
		
		private static System.Drawing.Bitmap element_type_7_1_125;
		
		private static System.Drawing.Bitmap element_type_9_1;
		
		private static System.Drawing.Bitmap element_type_9_1_125;
		
		private static System.Drawing.Bitmap element_type_10_1;
		
		private static System.Drawing.Bitmap element_type_10_1_125;
		
		/// <summary>
		/// Unbalanced splitter icon caches; GetElementTypeImage chooses among these three from
		/// SplitterRatio, CustomElementName and UnbalancedSplitterPassThru.
		/// </summary>
		private static System.Drawing.Bitmap unbalanced_splitter_thru;
		
		private static System.Drawing.Bitmap unbalanced_splitter_thru_125;
		
		private static System.Drawing.Bitmap unbalanced_splitter_tap;
		
		private static System.Drawing.Bitmap unbalanced_splitter_tap_125;
		
		private static System.Drawing.Bitmap unbalanced_splitter_none_splitter;
		
		private static System.Drawing.Bitmap unbalanced_splitter_none_splitter_125;
		
		private static System.Drawing.Bitmap type_2n_splitter;
		
		private static System.Drawing.Bitmap type_2n_splitter_125;
		
		private static System.Drawing.Bitmap diagnosed;
		
		private static System.Drawing.Bitmap diagnosed_125;
		
		private static System.Drawing.Bitmap positionA;
		
		private static System.Drawing.Bitmap positionA_125;
		
		private static System.Drawing.Bitmap positionB;
		
		private static System.Drawing.Bitmap positionB_125;
		
		private static System.Drawing.Bitmap positionAB;
		
		private static System.Drawing.Bitmap positionAB_125;
		
		/// <summary>
		/// For the overview icons the unsuffixed fields are filled from Properties.Resources, while
		/// their _125 partners still come from PlatformDependantResources125, so the two ratios
		/// draw from different resource sets.
		/// </summary>
		private static System.Drawing.Bitmap overviewelementselected;
		
		private static System.Drawing.Bitmap overviewelementselected_125;
		
		private static System.Drawing.Bitmap overviewelementselectedfiberend;
		
		private static System.Drawing.Bitmap overviewelementselectedfiberend_125;
		
		private static System.Drawing.Bitmap overviewelementselectedfiberstart;
		
		private static System.Drawing.Bitmap overviewelementselectedfiberstart_125;
		
		private static System.Drawing.Bitmap overviewelementselectednofiber;
		
		private static System.Drawing.Bitmap overviewelementselectednofiber_125;
		
		private static System.Drawing.Bitmap overviewelementunselected;
		
		private static System.Drawing.Bitmap overviewelementunselected_125;
		
		private static System.Drawing.Bitmap overviewelementunselectedfiberend;
		
		private static System.Drawing.Bitmap overviewelementunselectedfiberend_125;
		
		private static System.Drawing.Bitmap overviewelementunselectedfiberstart;
		
		private static System.Drawing.Bitmap overviewelementunselectedfiberstart_125;
		
		private static System.Drawing.Bitmap overviewelementunselectednofiber;
		
		private static System.Drawing.Bitmap overviewelementunselectednofiber_125;
		
		/// <summary>
		/// Fiber loop icon caches; unlike the overview icons, both variants here come from the
		/// PlatformDependantResources pair.
		/// </summary>
		private static System.Drawing.Bitmap fiberLoopStart;
		
		private static System.Drawing.Bitmap fiberLoopStart_125;
		
		private static System.Drawing.Bitmap fiberLoopEnd;
		
		private static System.Drawing.Bitmap fiberLoopEnd_125;
		
		private static System.Drawing.Bitmap fiberLoopMiddle;
		
		private static System.Drawing.Bitmap fiberLoopMiddle_125;
		
		/// <summary>
		/// Returns the Success icon for the given scaling. dpiScaling is dereferenced before
		/// anything else, so passing null throws NullReferenceException without touching the cache.
		/// </summary>
		public static System.Drawing.Bitmap GetSuccess(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			// Exact float equality: only a PixelRatio of precisely 1.0f takes the standard bitmap,
			// and a computed value such as 1.0000001f falls through to the _125 variant.
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((success == null))
				{
					// The field is filled only once, so the DpiX and DpiY of that first call stay
					// on the bitmap; a first call at 96 DPI followed by a call at 120 DPI with
					// ratio 1.0 still returns the 96 DPI bitmap.
					success = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Success;
					// SetResolution changes the Bitmap object itself, so the resolution becomes
					// part of the cached state every later caller sees; GDI+ uses it when the
					// image is drawn without an explicit size.
					success.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				// The same Bitmap instance goes to every caller; disposing or editing it would
				// leave the field pointing at that disposed or altered object for all later calls.
				return success;
			}
			// Any ratio other than 1.0 lands here, smaller or larger alike: 0.75 and 2.0 both get
			// the same _125 bitmap.
			if ((success_125 == null))
			{
				success_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Success;
				// The _125 cache fills independently of the 1.0 cache, so a process that meets
				// both ratios holds both bitmaps, each carrying the DPI of its own first call.
				success_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return success_125;
		}
		
		/// <summary>
		/// Same lazy two-variant lookup as GetSuccess, for the Fail icon. Example: a first call
		/// with PixelRatio 1.5 and DPI 144 by 144 loads the _125 Fail bitmap at 144 DPI; a later
		/// call with ratio 1.0 and DPI 96 loads the separate standard bitmap at 96 DPI, and neither
		/// call alters the other's bitmap.
		/// </summary>
		public static System.Drawing.Bitmap GetFail(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((fail == null))
				{
					fail = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Fail;
					fail.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return fail;
			}
			if ((fail_125 == null))
			{
				fail_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Fail;
				fail_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return fail_125;
		}
		
		/// <summary>
		/// Icon used by GetElementStateImage for every state other than Done and Running.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_STATE_0(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_state_0 == null))
				{
					// Because GetElementStateImage's default branch lands here, this bitmap is
					// loaded by the first state that is neither Done nor Running.
					element_state_0 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_STATE_0;
					element_state_0.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_state_0;
			}
			if ((element_state_0_125 == null))
			{
				element_state_0_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_STATE_0;
				element_state_0_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_state_0_125;
		}
		
		/// <summary>
		/// Icon used by GetElementStateImage for the Done state.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_STATE_2(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_state_2 == null))
				{
					// Loaded on the first Done state passed to GetElementStateImage, or on a
					// direct call, whichever comes first; both share this field.
					element_state_2 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_STATE_2;
					element_state_2.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_state_2;
			}
			if ((element_state_2_125 == null))
			{
				element_state_2_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_STATE_2;
				element_state_2_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_state_2_125;
		}
		
		/// <summary>
		/// Icon GetElementStateImage returns for the Running state; same exact-1.0 choice and
		/// one-time SetResolution as the other getters.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_STATE_4(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_state_4 == null))
				{
					element_state_4 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_STATE_4;
					element_state_4.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_state_4;
			}
			if ((element_state_4_125 == null))
			{
				element_state_4_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_STATE_4;
				element_state_4_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_state_4_125;
		}
		
		/// <summary>
		/// Same cached two-variant lookup for the ELEMENT_TYPE_0_0 resource.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_0_0(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_0_0 == null))
				{
					element_type_0_0 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_0_0;
					element_type_0_0.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_0_0;
			}
			if ((element_type_0_0_125 == null))
			{
				element_type_0_0_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_0_0;
				element_type_0_0_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_0_0_125;
		}
		
		/// <summary>
		/// Fallback icon of GetElementTypeImage for every LinkElementType without a case of its
		/// own.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_0_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_0_1 == null))
				{
					element_type_0_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_0_1;
					element_type_0_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_0_1;
			}
			if ((element_type_0_1_125 == null))
			{
				element_type_0_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_0_1;
				element_type_0_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_0_1_125;
		}
		
		/// <summary>
		/// Returned by GetElementTypeImage for a Fiber whose position holds all bits of Middle,
		/// MiddleFirst or MiddleLast.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_1_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_1_1 == null))
				{
					element_type_1_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_1_1;
					element_type_1_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_1_1;
			}
			if ((element_type_1_1_125 == null))
			{
				element_type_1_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_1_1;
				element_type_1_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_1_1_125;
		}
		
		/// <summary>
		/// Returned for a Fiber whose position holds the First bits, but only when none of the
		/// three middle tests matched first.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_1_2(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_1_2 == null))
				{
					element_type_1_2 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_1_2;
					element_type_1_2.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_1_2;
			}
			if ((element_type_1_2_125 == null))
			{
				element_type_1_2_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_1_2;
				element_type_1_2_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_1_2_125;
		}
		
		/// <summary>
		/// Returned for a Fiber whose position holds the Last bits and neither the middle tests nor
		/// the First test matched.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_1_4(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_1_4 == null))
				{
					element_type_1_4 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_1_4;
					element_type_1_4.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_1_4;
			}
			if ((element_type_1_4_125 == null))
			{
				element_type_1_4_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_1_4;
				element_type_1_4_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_1_4_125;
		}
		
		/// <summary>
		/// Icon for the OLTBranchingUnit link element type.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_2_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_2_1 == null))
				{
					element_type_2_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_2_1;
					element_type_2_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_2_1;
			}
			if ((element_type_2_1_125 == null))
			{
				element_type_2_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_2_1;
				element_type_2_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_2_1_125;
		}
		
		/// <summary>
		/// Icon for the OSMSwitch link element type.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_3_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_3_1 == null))
				{
					element_type_3_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_3_1;
					element_type_3_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_3_1;
			}
			if ((element_type_3_1_125 == null))
			{
				element_type_3_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_3_1;
				element_type_3_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_3_1_125;
		}
		
		/// <summary>
		/// Icon for the OSMPitstop link element type.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_4_4(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_4_4 == null))
				{
					element_type_4_4 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_4_4;
					element_type_4_4.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_4_4;
			}
			if ((element_type_4_4_125 == null))
			{
				element_type_4_4_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_4_4;
				element_type_4_4_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_4_4_125;
		}
		
		/// <summary>
		/// Icon for the AttenuatorUp link element type.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_5_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_5_1 == null))
				{
					element_type_5_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_5_1;
					element_type_5_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_5_1;
			}
			if ((element_type_5_1_125 == null))
			{
				element_type_5_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_5_1;
				element_type_5_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_5_1_125;
		}
		
		/// <summary>
		/// Icon for the Coupler link element type.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_7_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_7_1 == null))
				{
					element_type_7_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_7_1;
					element_type_7_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_7_1;
			}
			if ((element_type_7_1_125 == null))
			{
				element_type_7_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_7_1;
				element_type_7_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_7_1_125;
		}
		
		/// <summary>
		/// Icon for the PassThru link element type.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_9_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_9_1 == null))
				{
					element_type_9_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_9_1;
					element_type_9_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_9_1;
			}
			if ((element_type_9_1_125 == null))
			{
				element_type_9_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_9_1;
				element_type_9_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_9_1_125;
		}
		
		/// <summary>
		/// Icon shared by the OpSwitch and Unknown link element types.
		/// </summary>
		public static System.Drawing.Bitmap GetELEMENT_TYPE_10_1(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((element_type_10_1 == null))
				{
					element_type_10_1 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.ELEMENT_TYPE_10_1;
					element_type_10_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return element_type_10_1;
			}
			if ((element_type_10_1_125 == null))
			{
				element_type_10_1_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.ELEMENT_TYPE_10_1;
				element_type_10_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return element_type_10_1_125;
		}
		
		/// <summary>
		/// Returned for an unbalanced splitter whose SplitterRatio is not 1 and that either has a
		/// non-empty CustomElementName or has UnbalancedSplitterPassThru set to true.
		/// </summary>
		public static System.Drawing.Bitmap GetUnbalancedSplitterThru(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((unbalanced_splitter_thru == null))
				{
					unbalanced_splitter_thru = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Unbalanced_Splitter_Thru;
					unbalanced_splitter_thru.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return unbalanced_splitter_thru;
			}
			if ((unbalanced_splitter_thru_125 == null))
			{
				unbalanced_splitter_thru_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Unbalanced_Splitter_Thru;
				unbalanced_splitter_thru_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return unbalanced_splitter_thru_125;
		}
		
		/// <summary>
		/// The last choice for an unbalanced splitter: ratio not 1, a null or empty
		/// CustomElementName, and a pass-through flag that is not true.
		/// </summary>
		public static System.Drawing.Bitmap GetUnbalancedSplitterTap(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((unbalanced_splitter_tap == null))
				{
					unbalanced_splitter_tap = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Unbalanced_Splitter_Tap;
					unbalanced_splitter_tap.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return unbalanced_splitter_tap;
			}
			if ((unbalanced_splitter_tap_125 == null))
			{
				unbalanced_splitter_tap_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Unbalanced_Splitter_Tap;
				unbalanced_splitter_tap_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return unbalanced_splitter_tap_125;
		}
		
		/// <summary>
		/// Returned for an unbalanced splitter whose SplitterRatio is 1, before its name or
		/// pass-through flag is looked at.
		/// </summary>
		public static System.Drawing.Bitmap GetUnbalancedSplitterNoneSplitter(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((unbalanced_splitter_none_splitter == null))
				{
					unbalanced_splitter_none_splitter = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Unbalanced_Splitter_None_Splitter;
					unbalanced_splitter_none_splitter.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return unbalanced_splitter_none_splitter;
			}
			if ((unbalanced_splitter_none_splitter_125 == null))
			{
				unbalanced_splitter_none_splitter_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Unbalanced_Splitter_None_Splitter;
				unbalanced_splitter_none_splitter_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return unbalanced_splitter_none_splitter_125;
		}
		
		/// <summary>
		/// Same cached two-variant lookup for the TYPE_2N_SPLITTER resource.
		/// </summary>
		public static System.Drawing.Bitmap GetTYPE_2N_SPLITTER(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((type_2n_splitter == null))
				{
					type_2n_splitter = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.TYPE_2N_SPLITTER;
					type_2n_splitter.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return type_2n_splitter;
			}
			if ((type_2n_splitter_125 == null))
			{
				type_2n_splitter_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.TYPE_2N_SPLITTER;
				type_2n_splitter_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return type_2n_splitter_125;
		}
		
		/// <summary>
		/// Same cached two-variant lookup for the Diagnosed resource.
		/// </summary>
		public static System.Drawing.Bitmap GetDiagnosed(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((diagnosed == null))
				{
					diagnosed = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Diagnosed;
					diagnosed.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return diagnosed;
			}
			if ((diagnosed_125 == null))
			{
				diagnosed_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Diagnosed;
				diagnosed_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return diagnosed_125;
		}
		
		/// <summary>
		/// PositionA, PositionB and PositionAB each have their own fields and resources; asking for
		/// AB loads its own bitmap rather than combining the A and B bitmaps.
		/// </summary>
		public static System.Drawing.Bitmap GetPositionA(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((positionA == null))
				{
					positionA = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.PositionA;
					positionA.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return positionA;
			}
			if ((positionA_125 == null))
			{
				positionA_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.PositionA;
				positionA_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return positionA_125;
		}
		
		public static System.Drawing.Bitmap GetPositionB(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((positionB == null))
				{
					positionB = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.PositionB;
					positionB.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return positionB;
			}
			if ((positionB_125 == null))
			{
				positionB_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.PositionB;
				positionB_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return positionB_125;
		}
		
		/// <summary>
		/// Loads the AB resource into its own pair of fields, independent of the A and B caches
		/// above.
		/// </summary>
		public static System.Drawing.Bitmap GetPositionAB(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((positionAB == null))
				{
					positionAB = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.PositionAB;
					positionAB.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return positionAB;
			}
			if ((positionAB_125 == null))
			{
				positionAB_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.PositionAB;
				positionAB_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return positionAB_125;
		}
		
		/// <summary>
		/// Unlike the getters above, the ratio 1.0 path reads Properties.Resources, while the other
		/// path still reads PlatformDependantResources125.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementSelected(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementselected == null))
				{
					// Changing this resource in Properties.Resources affects only ratio 1.0
					// displays; every other ratio keeps drawing the PlatformDependantResources125
					// bitmap.
					overviewelementselected = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementSelected;
					overviewelementselected.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementselected;
			}
			if ((overviewelementselected_125 == null))
			{
				overviewelementselected_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementSelected;
				overviewelementselected_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementselected_125;
		}
		
		/// <summary>
		/// Selected overview icon for a fiber end, with the same Resources versus
		/// PlatformDependantResources125 split.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementSelectedFiberEnd(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementselectedfiberend == null))
				{
					overviewelementselectedfiberend = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementSelectedFiberEnd;
					overviewelementselectedfiberend.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementselectedfiberend;
			}
			if ((overviewelementselectedfiberend_125 == null))
			{
				overviewelementselectedfiberend_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementSelectedFiberEnd;
				overviewelementselectedfiberend_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementselectedfiberend_125;
		}
		
		/// <summary>
		/// Selected overview icon for a fiber start, with the same resource split.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementSelectedFiberStart(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementselectedfiberstart == null))
				{
					overviewelementselectedfiberstart = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementSelectedFiberStart;
					overviewelementselectedfiberstart.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementselectedfiberstart;
			}
			if ((overviewelementselectedfiberstart_125 == null))
			{
				overviewelementselectedfiberstart_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementSelectedFiberStart;
				overviewelementselectedfiberstart_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementselectedfiberstart_125;
		}
		
		/// <summary>
		/// Selected overview icon for the no-fiber case, with the same resource split.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementSelectedNoFiber(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementselectednofiber == null))
				{
					overviewelementselectednofiber = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementSelectedNoFiber;
					overviewelementselectednofiber.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementselectednofiber;
			}
			if ((overviewelementselectednofiber_125 == null))
			{
				overviewelementselectednofiber_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementSelectedNoFiber;
				overviewelementselectednofiber_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementselectednofiber_125;
		}
		
		/// <summary>
		/// Unselected counterpart of GetOverviewElementSelected; the four unselected getters mirror
		/// the four selected ones field for field.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementUnSelected(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementunselected == null))
				{
					overviewelementunselected = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementUnSelected;
					overviewelementunselected.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementunselected;
			}
			if ((overviewelementunselected_125 == null))
			{
				overviewelementunselected_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementUnSelected;
				overviewelementunselected_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementunselected_125;
		}
		
		/// <summary>
		/// Unselected overview icon for a fiber end.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementUnSelectedFiberEnd(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementunselectedfiberend == null))
				{
					overviewelementunselectedfiberend = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementUnSelectedFiberEnd;
					overviewelementunselectedfiberend.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementunselectedfiberend;
			}
			if ((overviewelementunselectedfiberend_125 == null))
			{
				overviewelementunselectedfiberend_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementUnSelectedFiberEnd;
				overviewelementunselectedfiberend_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementunselectedfiberend_125;
		}
		
		/// <summary>
		/// Unselected overview icon for a fiber start.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementUnSelectedFiberStart(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementunselectedfiberstart == null))
				{
					overviewelementunselectedfiberstart = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementUnSelectedFiberStart;
					overviewelementunselectedfiberstart.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementunselectedfiberstart;
			}
			if ((overviewelementunselectedfiberstart_125 == null))
			{
				overviewelementunselectedfiberstart_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementUnSelectedFiberStart;
				overviewelementunselectedfiberstart_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementunselectedfiberstart_125;
		}
		
		/// <summary>
		/// Unselected overview icon for the no-fiber case.
		/// </summary>
		public static System.Drawing.Bitmap GetOverviewElementUnSelectedNoFiber(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((overviewelementunselectednofiber == null))
				{
					overviewelementunselectednofiber = Ralsanex.Renderer.Olm.Properties.Resources.OverviewElementUnSelectedNoFiber;
					overviewelementunselectednofiber.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return overviewelementunselectednofiber;
			}
			if ((overviewelementunselectednofiber_125 == null))
			{
				overviewelementunselectednofiber_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.OverviewElementUnSelectedNoFiber;
				overviewelementunselectednofiber_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return overviewelementunselectednofiber_125;
		}
		
		/// <summary>
		/// The fiber loop getters go back to PlatformDependantResources for the ratio 1.0 path,
		/// unlike the overview getters just above.
		/// </summary>
		public static System.Drawing.Bitmap GetFiber_LoopStart(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((fiberLoopStart == null))
				{
					fiberLoopStart = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Fiber_LoopStart;
					fiberLoopStart.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return fiberLoopStart;
			}
			if ((fiberLoopStart_125 == null))
			{
				fiberLoopStart_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Fiber_LoopStart;
				fiberLoopStart_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return fiberLoopStart_125;
		}
		
		/// <summary>
		/// Loop end icon; same exact-1.0 choice, one-time SetResolution and shared instance as the
		/// other getters.
		/// </summary>
		public static System.Drawing.Bitmap GetFiber_LoopEnd(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((fiberLoopEnd == null))
				{
					fiberLoopEnd = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Fiber_LoopEnd;
					fiberLoopEnd.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return fiberLoopEnd;
			}
			if ((fiberLoopEnd_125 == null))
			{
				fiberLoopEnd_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Fiber_LoopEnd;
				fiberLoopEnd_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return fiberLoopEnd_125;
		}
		
		/// <summary>
		/// Loop middle icon, cached the same way as the start and end icons.
		/// </summary>
		public static System.Drawing.Bitmap GetFiber_LoopMiddle(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling)
		{
			if ((dpiScaling.PixelRatio == 1.0f))
			{
				if ((fiberLoopMiddle == null))
				{
					fiberLoopMiddle = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources.Fiber_LoopMiddle;
					fiberLoopMiddle.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
				}
				return fiberLoopMiddle;
			}
			if ((fiberLoopMiddle_125 == null))
			{
				fiberLoopMiddle_125 = Ralsanex.Renderer.Olm.Properties.PlatformDependantResources125.Fiber_LoopMiddle;
				fiberLoopMiddle_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
			}
			return fiberLoopMiddle_125;
		}
		
		/// <summary>
		/// Maps a measurement state to its state icon. Only Done and Running get their own
		/// icons. Every other MeasureState value, including values added later, falls to
		/// ELEMENT_STATE_0.
		/// </summary>
		public static System.Drawing.Bitmap GetElementStateImage(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling, Ralsanex.Kernos.MeasureState state)
		{
			switch (state)
			{
				case Ralsanex.Kernos.MeasureState.Done:
					// dpiScaling is passed through unchanged, so the state icon follows the same
					// exact-1.0 rule and shares its cached bitmap with direct callers of
					// GetELEMENT_STATE_2.
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_STATE_2(dpiScaling);
				case Ralsanex.Kernos.MeasureState.Running:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_STATE_4(dpiScaling);
				default:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_STATE_0(dpiScaling);
			}
		}
		
		/// <summary>
		/// Maps a link element to its type icon. linkElement.Type is read first, so a null
		/// linkElement throws NullReferenceException before any icon loads; relativePosition is
		/// read only for Fiber, and the splitter properties only for UnbalancedSplitter.
		/// </summary>
		public static System.Drawing.Bitmap GetElementTypeImage(Ralsanex.Renderer.Interfaces.IDpiScaling dpiScaling, Ralsanex.Olm.BaseLinkElement linkElement, Ralsanex.Renderer.Olm.Models.Position relativePosition)
		{
			switch (linkElement.Type)
			{
				case Ralsanex.Olm.LinkElementType.Fiber:
					// Position is tested as bit flags: (relativePosition & X) == X holds when
					// every bit of X is set. The three middle tests run before First and Last, so
					// a value carrying Middle bits together with First bits still returns
					// ELEMENT_TYPE_1_1.
					if ((((relativePosition & Ralsanex.Renderer.Olm.Models.Position.Middle) 
								== Ralsanex.Renderer.Olm.Models.Position.Middle) 
								|| (((relativePosition & Ralsanex.Renderer.Olm.Models.Position.MiddleFirst) 
								== Ralsanex.Renderer.Olm.Models.Position.MiddleFirst) 
								|| ((relativePosition & Ralsanex.Renderer.Olm.Models.Position.MiddleLast) 
								== Ralsanex.Renderer.Olm.Models.Position.MiddleLast))))
					{
						return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_1_1(dpiScaling);
					}
					// Reached only when no middle test matched; a value holding the bits of both
					// First and Last returns ELEMENT_TYPE_1_2 here, because First is tested before
					// Last.
					if (((relativePosition & Ralsanex.Renderer.Olm.Models.Position.First) 
								== Ralsanex.Renderer.Olm.Models.Position.First))
					{
						return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_1_2(dpiScaling);
					}
					// Last is tested only after First fails, so it decides the icon only for
					// positions without First bits.
					if (((relativePosition & Ralsanex.Renderer.Olm.Models.Position.Last) 
								== Ralsanex.Renderer.Olm.Models.Position.Last))
					{
						return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_1_4(dpiScaling);
					}
					// A Fiber position that matches none of the five tests leaves the switch here
					// and ends at the null return below.
					break;
				// OpSwitch and Unknown share one case body and so one icon.
				case Ralsanex.Olm.LinkElementType.OpSwitch:
				case Ralsanex.Olm.LinkElementType.Unknown:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_10_1(dpiScaling);
				case Ralsanex.Olm.LinkElementType.OLTBranchingUnit:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_2_1(dpiScaling);
				case Ralsanex.Olm.LinkElementType.OSMSwitch:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_3_1(dpiScaling);
				case Ralsanex.Olm.LinkElementType.OSMPitstop:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_4_4(dpiScaling);
				case Ralsanex.Olm.LinkElementType.AttenuatorUp:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_5_1(dpiScaling);
				case Ralsanex.Olm.LinkElementType.Coupler:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_7_1(dpiScaling);
				case Ralsanex.Olm.LinkElementType.PassThru:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_9_1(dpiScaling);
				case Ralsanex.Olm.LinkElementType.UnbalancedSplitter:
					// The ratio test runs first, so a splitter with SplitterRatio 1 gets
					// NoneSplitter even when it has a custom name or the pass-through flag set.
					if ((linkElement.SplitterRatio == 1))
					{
						return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetUnbalancedSplitterNoneSplitter(dpiScaling);
					}
					// Any non-empty custom name gives the Thru icon whatever
					// UnbalancedSplitterPassThru holds; a null or empty name moves on to the flag.
					if ((string.IsNullOrEmpty(linkElement.CustomElementName) 
								== false))
					{
						return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetUnbalancedSplitterThru(dpiScaling);
					}
					// Example: SplitterRatio 4, an empty CustomElementName and
					// UnbalancedSplitterPassThru true return Thru; the same element with the flag
					// false falls through to Tap.
					if ((linkElement.UnbalancedSplitterPassThru == true))
					{
						return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetUnbalancedSplitterThru(dpiScaling);
					}
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetUnbalancedSplitterTap(dpiScaling);
				// Every LinkElementType without a case above, including any value added later,
				// gets ELEMENT_TYPE_0_1.
				default:
					return Ralsanex.Renderer.Olm.Gdi.ScaledImageResources.GetELEMENT_TYPE_0_1(dpiScaling);
			}
			// Reached only through the Fiber break, so this method returns null only for a Fiber
			// whose position matched none of its tests; callers get null then and must handle it
			// before drawing.
			return null;
		}
	}
}
