/*
 * Lazily loads and caches the status, event and info icon bitmaps used for GDI drawing, picking
 * between two resource variants from an IDpiScaling value. Every getter that takes a scaling
 * argument asks IsNormalScaling whether PixelRatioPercentage equals 100. If it does, the getter
 * uses one static field and the smaller-suffixed resource; otherwise it uses a second field ending
 * in _125 and the larger-suffixed resource. On the first request for a field, the bitmap is read
 * from PlatformDependantResources, stamped with the caller's DpiX and DpiY through SetResolution,
 * and stored. Every later request returns that same instance untouched. The three Segment
 * properties skip both the scaling choice and the resolution stamp.
 */
using Ralsanex.Renderer.Interfaces;
using System.Drawing;

using Ralsanex.Renderer.Otdr.Properties;

namespace Ralsanex.Renderer.Otdr.Gdi
{
	/// <summary>
	/// Being static, the class keeps every cached bitmap in static fields for the life of the
	/// application domain. Nothing here disposes, clears or reloads them, so a returned Bitmap is
	/// shared by every caller of the same getter and branch. A caller that disposes it or draws
	/// onto it changes what all later callers receive.
	/// </summary>
	public static class ScaledImageResources
    {
        /// <summary>
        /// Each icon has a pair of fields. The plain one caches the variant used when
        /// PixelRatioPercentage is exactly 100, and the one ending in _125 caches the variant used
        /// for every other ratio, not only 125. Both stay null until their getter's branch first
        /// runs.
        /// </summary>
        static Bitmap bg_fail_small;
        static Bitmap bg_fail_small_125;

        /// <summary>
        /// Large background pair: the getter loads the _48 resource at 100 percent and the _60
        /// resource otherwise, as opposed to _32 and _40 for the small pair above.
        /// </summary>
        static Bitmap bg_fail_large;
        static Bitmap bg_fail_large_125;

        static Bitmap bg_nostatus_small;
        static Bitmap bg_nostatus_small_125;

        static Bitmap bg_nostatus_large;
        static Bitmap bg_nostatus_large_125;

        /// <summary>
        /// The pass, nostatus and warning background pairs follow the same small and large layout
        /// as the fail pairs, differing only in which coloured BG_ resource their getters read.
        /// </summary>
        static Bitmap bg_pass_small;
        static Bitmap bg_pass_small_125;

        static Bitmap bg_pass_large;
        static Bitmap bg_pass_large_125;

        static Bitmap bg_warning_small;
        static Bitmap bg_warning_small_125;

        static Bitmap bg_warning_large;
        static Bitmap bg_warning_large_125;

        /// <summary>
        /// Plain pass and fail icon fields, filled from Pass_ and Fail_ resources rather than the
        /// BG_ backgrounds above.
        /// </summary>
        static Bitmap pass_large;
        static Bitmap pass_large_125;

        static Bitmap pass_small;
        static Bitmap pass_small_125;

        static Bitmap fail_large;
        static Bitmap fail_large_125;

        static Bitmap fail_small;
        static Bitmap fail_small_125;

        /// <summary>
        /// Twelve event kinds follow, four fields per kind: small and large, each at normal and
        /// non-normal scaling. They are filled only by the matching GetBk_ getters.
        /// </summary>
        static Bitmap bk_continuous_small;
        static Bitmap bk_continuous_small_125;

        static Bitmap bk_continuous_large;
        static Bitmap bk_continuous_large_125;

        static Bitmap bk_echo_small;
        static Bitmap bk_echo_small_125;

        static Bitmap bk_echo_large;
        static Bitmap bk_echo_large_125;

        static Bitmap bk_endoffiber_small;
        static Bitmap bk_endoffiber_small_125;

        static Bitmap bk_endoffiber_large;
        static Bitmap bk_endoffiber_large_125;

        static Bitmap bk_gainer_small;
        static Bitmap bk_gainer_small_125;

        static Bitmap bk_gainer_large;
        static Bitmap bk_gainer_large_125;

        static Bitmap bk_launchlevel_small;
        static Bitmap bk_launchlevel_small_125;

        static Bitmap bk_launchlevel_large;
        static Bitmap bk_launchlevel_large_125;

        static Bitmap bk_merged_small;
        static Bitmap bk_merged_small_125;

        static Bitmap bk_merged_large;
        static Bitmap bk_merged_large_125;

        static Bitmap bk_nonreflective_small;
        static Bitmap bk_nonreflective_small_125;

        static Bitmap bk_nonreflective_large;
        static Bitmap bk_nonreflective_large_125;

        static Bitmap bk_reflective_small;
        static Bitmap bk_reflective_small_125;

        static Bitmap bk_reflective_large;
        static Bitmap bk_reflective_large_125;

        static Bitmap bk_Splitter_small;
        static Bitmap bk_Splitter_small_125;

        static Bitmap bk_Splitter_large;
        static Bitmap bk_Splitter_large_125;

        static Bitmap bk_reflectiveecho_small;
        static Bitmap bk_reflectiveecho_small_125;

        static Bitmap bk_reflectiveecho_large;
        static Bitmap bk_reflectiveecho_large_125;

        static Bitmap bk_CouplerPort_small;
        static Bitmap bk_CouplerPort_small_125;

        static Bitmap bk_CouplerPort_large;
        static Bitmap bk_CouplerPort_large_125;

        static Bitmap bk_reflectivegainer_small;
        static Bitmap bk_reflectivegainer_small_125;

        static Bitmap bk_reflectivegainer_large;
        static Bitmap bk_reflectivegainer_large_125;

        /// <summary>
        /// Span start and end, warning and macrobend fields use the same four-field layout as the
        /// event kinds, with _32/_40 for small and _48/_60 for large.
        /// </summary>
        static Bitmap spanend_small;
        static Bitmap spanend_small_125;

        static Bitmap spanend_large;
        static Bitmap spanend_large_125;

        static Bitmap spanstart_small;
        static Bitmap spanstart_small_125;

        static Bitmap spanstart_large;
        static Bitmap spanstart_large_125;

        static Bitmap warning_small;
        static Bitmap warning_small_125;

        static Bitmap warning_large;
        static Bitmap warning_large_125;

        static Bitmap macrobend_small;
        static Bitmap macrobend_small_125;

        static Bitmap macrobend_large;
        static Bitmap macrobend_large_125;

        /// <summary>
        /// The three segment fields have no _125 partner because their properties take no scaling
        /// argument. Each is filled once from its resource and returned with whatever resolution
        /// that resource carries.
        /// </summary>
        static Bitmap segmentneutral;

        static Bitmap segmentfail;

        static Bitmap segmentpass;

        /// <summary>
        /// The wh_ fields mirror the twelve bk_ kinds above one for one, but their getters read the
        /// WH_ resources instead of the BK_ ones.
        /// </summary>
        static Bitmap wh_continuous_small;
        static Bitmap wh_continuous_small_125;

        static Bitmap wh_continuous_large;
        static Bitmap wh_continuous_large_125;

        static Bitmap wh_echo_small;
        static Bitmap wh_echo_small_125;

        static Bitmap wh_echo_large;
        static Bitmap wh_echo_large_125;

        static Bitmap wh_endoffiber_small;
        static Bitmap wh_endoffiber_small_125;

        static Bitmap wh_endoffiber_large;
        static Bitmap wh_endoffiber_large_125;

        static Bitmap wh_gainer_small;
        static Bitmap wh_gainer_small_125;

        static Bitmap wh_gainer_large;
        static Bitmap wh_gainer_large_125;

        static Bitmap wh_launchlevel_small;
        static Bitmap wh_launchlevel_small_125;

        static Bitmap wh_launchlevel_large;
        static Bitmap wh_launchlevel_large_125;

        static Bitmap wh_merged_small;
        static Bitmap wh_merged_small_125;

        static Bitmap wh_merged_large;
        static Bitmap wh_merged_large_125;

        static Bitmap wh_nonreflective_small;
        static Bitmap wh_nonreflective_small_125;

        static Bitmap wh_nonreflective_large;
        static Bitmap wh_nonreflective_large_125;

        static Bitmap wh_reflective_small;
        static Bitmap wh_reflective_small_125;

        static Bitmap wh_reflective_large;
        static Bitmap wh_reflective_large_125;

        static Bitmap wh_Splitter_small;
        static Bitmap wh_Splitter_small_125;

        static Bitmap wh_Splitter_large;
        static Bitmap wh_Splitter_large_125;

        static Bitmap wh_reflectiveecho_small;
        static Bitmap wh_reflectiveecho_small_125;

        static Bitmap wh_reflectiveecho_large;
        static Bitmap wh_reflectiveecho_large_125;

        static Bitmap wh_CouplerPort_small;
        static Bitmap wh_CouplerPort_small_125;

        static Bitmap wh_CouplerPort_large;
        static Bitmap wh_CouplerPort_large_125;

        static Bitmap wh_reflectivegainer_small;
        static Bitmap wh_reflectivegainer_small_125;

        static Bitmap wh_reflectivegainer_large;
        static Bitmap wh_reflectivegainer_large_125;

        /// <summary>
        /// The info icon fields have no small or large split. Each getter has one size per scaling,
        /// loading the _16 resource at 100 percent and the _20 resource otherwise; the plain, White
        /// and Disabled forms are cached separately.
        /// </summary>
        static Bitmap eventsinfo;
        static Bitmap eventsinfo_125;

        static Bitmap eventsinfowhite;
        static Bitmap eventsinfowhite_125;

        static Bitmap eventsinfodisabled;
        static Bitmap eventsinfodisabled_125;

        static Bitmap fibersectioninfo;
        static Bitmap fibersectioninfo_125;

        static Bitmap fibersectioninfowhite;
        static Bitmap fibersectioninfowhite_125;

        static Bitmap fibersectioninfodisabled;
        static Bitmap fibersectioninfodisabled_125;

        /// <summary>
        /// Only three comment fields exist. comment_small_125 is written and returned both by
        /// GetComment_Small at non-100 scaling and by GetComment_Large at exactly 100, so those two
        /// calls yield the same Bitmap.
        /// </summary>
        static Bitmap comment_small;
        static Bitmap comment_small_125;

        /// <summary>
        /// Reached only from GetComment_Large when the ratio is not 100; there is no plain
        /// comment_large field.
        /// </summary>
        static Bitmap comment_large_125;

        /// <summary>
        /// Returns the cached small fail background: BG_Red_32 when PixelRatioPercentage is 100,
        /// BG_Red_40 for any other ratio. A null dpiScaling throws NullReferenceException inside
        /// IsNormalScaling before any field is touched.
        /// </summary>
        public static Bitmap GetBG_Fail_Small(IDpiScaling dpiScaling)
        {
            // The branch is chosen again on every call, so one process can hold both variants at
            // once. For example, a call at 100 followed by one at 150 fills bg_fail_small and then
            // bg_fail_small_125, and later calls move between those two instances without
            // reloading.
            if (IsNormalScaling(dpiScaling))
            {
                // Null means this branch has never run, so the resource read and the SetResolution
                // stamp happen only on this first pass.
                if (bg_fail_small == null)
                {
                    bg_fail_small = PlatformDependantResources.BG_Red_32;
                    // SetResolution changes only the bitmap's DPI metadata, not its pixel size.
                    // DrawImage at a point uses that metadata to size the output, so a stamp
                    // matching the target Graphics DPI draws one source pixel per device pixel.
                    bg_fail_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                // Later calls get this instance with the resolution from the first call, even if
                // the current dpiScaling reports a different DpiX or DpiY.
                return bg_fail_small;
            }

            // Reached for every ratio other than 100, including values below it such as 75 and
            // values above 125 such as 200; all of them share this single field.
            if (bg_fail_small_125 == null)
            {
                bg_fail_small_125 = PlatformDependantResources.BG_Red_40;
                // The stamp comes from the first non-100 caller only. For example, a first call at
                // 125 with DpiX 120 fixes 120 here, and a later call at 150 with DpiX 144 still
                // receives the bitmap marked 120.
                bg_fail_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bg_fail_small_125;
        }

        /// <summary>
        /// Large counterpart of GetBG_Fail_Small, loading BG_Red_48 at exactly 100 percent and
        /// BG_Red_60 otherwise, each cached in its own field with the DPI of whichever caller first
        /// reached that branch.
        /// </summary>
        public static Bitmap GetBG_Fail_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bg_fail_large == null)
                {
                    bg_fail_large = PlatformDependantResources.BG_Red_48;
                    bg_fail_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bg_fail_large;
            }

            if (bg_fail_large_125 == null)
            {
                bg_fail_large_125 = PlatformDependantResources.BG_Red_60;
                bg_fail_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bg_fail_large_125;
        }

        /// <summary>
        /// Small no-status background: BG_Gray_32 at 100 percent, BG_Gray_40 for any other ratio.
        /// The lookup, caching and one-time resolution stamp work exactly as in GetBG_Fail_Small.
        /// </summary>
        public static Bitmap GetBG_NoStatus_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bg_nostatus_small == null)
                {
                    bg_nostatus_small = PlatformDependantResources.BG_Gray_32;
                    bg_nostatus_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bg_nostatus_small;
            }

            if (bg_nostatus_small_125 == null)
            {
                bg_nostatus_small_125 = PlatformDependantResources.BG_Gray_40;
                bg_nostatus_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bg_nostatus_small_125;
        }

        /// <summary>
        /// Large no-status background from BG_Gray_48 or BG_Gray_60. Switching between small and
        /// large never shares a field, so asking for both sizes at one scaling loads two separate
        /// bitmaps.
        /// </summary>
        public static Bitmap GetBG_NoStatus_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bg_nostatus_large == null)
                {
                    bg_nostatus_large = PlatformDependantResources.BG_Gray_48;
                    bg_nostatus_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bg_nostatus_large;
            }

            if (bg_nostatus_large_125 == null)
            {
                bg_nostatus_large_125 = PlatformDependantResources.BG_Gray_60;
                bg_nostatus_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bg_nostatus_large_125;
        }

        /// <summary>
        /// Small pass background, BG_Green_32 at 100 percent and BG_Green_40 otherwise; the
        /// instance returned is shared with every other caller at the same scaling branch.
        /// </summary>
        public static Bitmap GetBG_Pass_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bg_pass_small == null)
                {
                    bg_pass_small = PlatformDependantResources.BG_Green_32;
                    bg_pass_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bg_pass_small;
            }

            if (bg_pass_small_125 == null)
            {
                bg_pass_small_125 = PlatformDependantResources.BG_Green_40;
                bg_pass_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bg_pass_small_125;
        }

        /// <summary>
        /// Large pass background from BG_Green_48 or BG_Green_60. The non-normal field is filled
        /// once and then returned for 125, 150 or any other non-100 ratio alike.
        /// </summary>
        public static Bitmap GetBG_Pass_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bg_pass_large == null)
                {
                    bg_pass_large = PlatformDependantResources.BG_Green_48;
                    bg_pass_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bg_pass_large;
            }

            if (bg_pass_large_125 == null)
            {
                bg_pass_large_125 = PlatformDependantResources.BG_Green_60;
                bg_pass_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);

            }
            return bg_pass_large_125;
        }

        /// <summary>
        /// Small warning background, loading BG_Yellow_32 when the ratio is exactly 100 and
        /// BG_Yellow_40 otherwise, with the first caller's DpiX and DpiY stamped on the cached
        /// copy.
        /// </summary>
        public static Bitmap GetBG_Warning_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bg_warning_small == null)
                {
                    bg_warning_small = PlatformDependantResources.BG_Yellow_32;
                    bg_warning_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bg_warning_small;
            }

            if (bg_warning_small_125 == null)
            {
                bg_warning_small_125 = PlatformDependantResources.BG_Yellow_40;
                bg_warning_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bg_warning_small_125;
        }

        /// <summary>
        /// Large warning background from BG_Yellow_48 or BG_Yellow_60, following the same null
        /// check, load, stamp and return order as the other background getters.
        /// </summary>
        public static Bitmap GetBG_Warning_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bg_warning_large == null)
                {
                    bg_warning_large = PlatformDependantResources.BG_Yellow_48;
                    bg_warning_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bg_warning_large;
            }

            if (bg_warning_large_125 == null)
            {
                bg_warning_large_125 = PlatformDependantResources.BG_Yellow_60;
                bg_warning_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bg_warning_large_125;
        }

        /// <summary>
        /// Large pass icon from Pass_48 at 100 percent or Pass_60 otherwise. It is separate from
        /// the green background getters, so a caller wanting both calls two getters and receives
        /// two bitmaps.
        /// </summary>
        public static Bitmap GetPass_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (pass_large == null)
                {
                    pass_large = PlatformDependantResources.Pass_48;
                    pass_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return pass_large;
            }

            if (pass_large_125 == null)
            {
                pass_large_125 = PlatformDependantResources.Pass_60;
                pass_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return pass_large_125;
        }

        /// <summary>
        /// Small pass icon, Pass_32 at 100 percent and Pass_40 at any other ratio; cached per
        /// branch, with the resolution fixed by the first call into that branch.
        /// </summary>
        public static Bitmap GetPass_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (pass_small == null)
                {
                    pass_small = PlatformDependantResources.Pass_32;
                    pass_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return pass_small;
            }

            if (pass_small_125 == null)
            {
                pass_small_125 = PlatformDependantResources.Pass_40;
                pass_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return pass_small_125;
        }

        /// <summary>
        /// Large fail icon, loaded from Fail_48 when PixelRatioPercentage equals 100 and from
        /// Fail_60 otherwise, then kept in fail_large or fail_large_125 for all later calls.
        /// </summary>
        public static Bitmap GetFail_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (fail_large == null)
                {
                    fail_large = PlatformDependantResources.Fail_48;
                    fail_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return fail_large;
            }

            if (fail_large_125 == null)
            {
                fail_large_125 = PlatformDependantResources.Fail_60;
                fail_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return fail_large_125;
        }

        /// <summary>
        /// Small fail icon from Fail_32 or Fail_40. As with every getter here, a null dpiScaling
        /// fails in IsNormalScaling before either field is examined.
        /// </summary>
        public static Bitmap GetFail_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (fail_small == null)
                {
                    fail_small = PlatformDependantResources.Fail_32;
                    fail_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return fail_small;
            }

            if (fail_small_125 == null)
            {
                fail_small_125 = PlatformDependantResources.Fail_40;
                fail_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return fail_small_125;
        }

        /// <summary>
        /// Small continuous-fiber event icon in the BK_ set: BK_ContinuousFiber_32 at 100 percent,
        /// BK_ContinuousFiber_40 otherwise. GetWh_Continuous_Small is the WH_ twin with separate
        /// fields.
        /// </summary>
        public static Bitmap GetBk_Continuous_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_continuous_small == null)
                {
                    bk_continuous_small = PlatformDependantResources.BK_ContinuousFiber_32;
                    bk_continuous_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_continuous_small;
            }

            if (bk_continuous_small_125 == null)
            {
                bk_continuous_small_125 = PlatformDependantResources.BK_ContinuousFiber_40;
                bk_continuous_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_continuous_small_125;
        }

        /// <summary>
        /// Large continuous-fiber icon, BK_ContinuousFiber_48 or BK_ContinuousFiber_60, cached in
        /// bk_continuous_large or its _125 partner after a single load and resolution stamp.
        /// </summary>
        public static Bitmap GetBk_Continuous_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_continuous_large == null)
                {
                    bk_continuous_large = PlatformDependantResources.BK_ContinuousFiber_48;
                    bk_continuous_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_continuous_large;
            }

            if (bk_continuous_large_125 == null)
            {
                bk_continuous_large_125 = PlatformDependantResources.BK_ContinuousFiber_60;
                bk_continuous_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_continuous_large_125;
        }

        /// <summary>
        /// Small echo event icon, BK_Echo_32 at exactly 100 percent and BK_Echo_40 for every other
        /// ratio.
        /// </summary>
        public static Bitmap GetBk_Echo_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_echo_small == null)
                {
                    bk_echo_small = PlatformDependantResources.BK_Echo_32;
                    bk_echo_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_echo_small;
            }

            if (bk_echo_small_125 == null)
            {
                bk_echo_small_125 = PlatformDependantResources.BK_Echo_40;
                bk_echo_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_echo_small_125;
        }

        /// <summary>
        /// Large echo icon from BK_Echo_48 or BK_Echo_60; the returned bitmap is the same object on
        /// each call within a branch.
        /// </summary>
        public static Bitmap GetBk_Echo_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_echo_large == null)
                {
                    bk_echo_large = PlatformDependantResources.BK_Echo_48;
                    bk_echo_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_echo_large;
            }

            if (bk_echo_large_125 == null)
            {
                bk_echo_large_125 = PlatformDependantResources.BK_Echo_60;
                bk_echo_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_echo_large_125;
        }

        /// <summary>
        /// Small end-of-fiber icon. The resource actually read is BK_EndOfAnalysis_32 at 100
        /// percent and BK_EndOfAnalysis_40 otherwise, so changing the artwork means changing those
        /// resources, not ones named after the getter.
        /// </summary>
        public static Bitmap GetBk_EndOfFiber_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_endoffiber_small == null)
                {
                    bk_endoffiber_small = PlatformDependantResources.BK_EndOfAnalysis_32;
                    bk_endoffiber_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_endoffiber_small;
            }

            if (bk_endoffiber_small_125 == null)
            {
                bk_endoffiber_small_125 = PlatformDependantResources.BK_EndOfAnalysis_40;
                bk_endoffiber_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_endoffiber_small_125;
        }

        /// <summary>
        /// Large end-of-fiber icon, also drawn from the EndOfAnalysis resources:
        /// BK_EndOfAnalysis_48 at 100 percent, BK_EndOfAnalysis_60 otherwise.
        /// </summary>
        public static Bitmap GetBk_EndOfFiber_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_endoffiber_large == null)
                {
                    bk_endoffiber_large = PlatformDependantResources.BK_EndOfAnalysis_48;
                    bk_endoffiber_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_endoffiber_large;
            }

            if (bk_endoffiber_large_125 == null)
            {
                bk_endoffiber_large_125 = PlatformDependantResources.BK_EndOfAnalysis_60;
                bk_endoffiber_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_endoffiber_large_125;
        }

        /// <summary>
        /// Small gainer icon, loaded from BK_NR_Gainer_32 or BK_NR_Gainer_40. The reflective gainer
        /// has its own getter further down reading the BK_R_Gainer resources.
        /// </summary>
        public static Bitmap GetBk_Gainer_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_gainer_small == null)
                {
                    bk_gainer_small = PlatformDependantResources.BK_NR_Gainer_32;
                    bk_gainer_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_gainer_small;
            }

            if (bk_gainer_small_125 == null)
            {
                bk_gainer_small_125 = PlatformDependantResources.BK_NR_Gainer_40;
                bk_gainer_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_gainer_small_125;
        }

        /// <summary>
        /// Large gainer icon from BK_NR_Gainer_48 or BK_NR_Gainer_60, cached per scaling branch
        /// with the first caller's resolution.
        /// </summary>
        public static Bitmap GetBk_Gainer_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_gainer_large == null)
                {
                    bk_gainer_large = PlatformDependantResources.BK_NR_Gainer_48;
                    bk_gainer_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_gainer_large;
            }

            if (bk_gainer_large_125 == null)
            {
                bk_gainer_large_125 = PlatformDependantResources.BK_NR_Gainer_60;
                bk_gainer_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_gainer_large_125;
        }

        /// <summary>
        /// Small launch-level icon, BK_LaunchLevel_32 at 100 percent and BK_LaunchLevel_40 for any
        /// other PixelRatioPercentage.
        /// </summary>
        public static Bitmap GetBk_LaunchLevel_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_launchlevel_small == null)
                {
                    bk_launchlevel_small = PlatformDependantResources.BK_LaunchLevel_32;
                    bk_launchlevel_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_launchlevel_small;
            }

            if (bk_launchlevel_small_125 == null)
            {
                bk_launchlevel_small_125 = PlatformDependantResources.BK_LaunchLevel_40;
                bk_launchlevel_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_launchlevel_small_125;
        }

        /// <summary>
        /// Large launch-level icon from BK_LaunchLevel_48 or BK_LaunchLevel_60, following the
        /// shared null check, load, stamp and return sequence.
        /// </summary>
        public static Bitmap GetBk_LaunchLevel_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_launchlevel_large == null)
                {
                    bk_launchlevel_large = PlatformDependantResources.BK_LaunchLevel_48;
                    bk_launchlevel_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_launchlevel_large;
            }

            if (bk_launchlevel_large_125 == null)
            {
                bk_launchlevel_large_125 = PlatformDependantResources.BK_LaunchLevel_60;
                bk_launchlevel_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_launchlevel_large_125;
        }

        /// <summary>
        /// Small merged-event icon, BK_Merged_32 at exactly 100 percent and BK_Merged_40 otherwise.
        /// </summary>
        public static Bitmap GetBk_Merged_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_merged_small == null)
                {
                    bk_merged_small = PlatformDependantResources.BK_Merged_32;
                    bk_merged_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_merged_small;
            }

            if (bk_merged_small_125 == null)
            {
                bk_merged_small_125 = PlatformDependantResources.BK_Merged_40;
                bk_merged_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_merged_small_125;
        }

        /// <summary>
        /// Large merged-event icon from BK_Merged_48 or BK_Merged_60; each variant is read from
        /// resources at most once per process.
        /// </summary>
        public static Bitmap GetBk_Merged_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_merged_large == null)
                {
                    bk_merged_large = PlatformDependantResources.BK_Merged_48;
                    bk_merged_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_merged_large;
            }

            if (bk_merged_large_125 == null)
            {
                bk_merged_large_125 = PlatformDependantResources.BK_Merged_60;
                bk_merged_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_merged_large_125;
        }

        /// <summary>
        /// Small non-reflective icon, which reads BK_NR_Loss_32 at 100 percent and BK_NR_Loss_40
        /// otherwise.
        /// </summary>
        public static Bitmap GetBk_NonReflective_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_nonreflective_small == null)
                {
                    bk_nonreflective_small = PlatformDependantResources.BK_NR_Loss_32;
                    bk_nonreflective_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_nonreflective_small;
            }

            if (bk_nonreflective_small_125 == null)
            {
                bk_nonreflective_small_125 = PlatformDependantResources.BK_NR_Loss_40;
                bk_nonreflective_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_nonreflective_small_125;
        }

        /// <summary>
        /// Large non-reflective icon from BK_NR_Loss_48 or BK_NR_Loss_60, kept in
        /// bk_nonreflective_large or bk_nonreflective_large_125.
        /// </summary>
        public static Bitmap GetBk_NonReflective_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_nonreflective_large == null)
                {
                    bk_nonreflective_large = PlatformDependantResources.BK_NR_Loss_48;
                    bk_nonreflective_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_nonreflective_large;
            }

            if (bk_nonreflective_large_125 == null)
            {
                bk_nonreflective_large_125 = PlatformDependantResources.BK_NR_Loss_60;
                bk_nonreflective_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_nonreflective_large_125;
        }

        /// <summary>
        /// Small reflective icon, reading BK_R_Loss_32 at 100 percent and BK_R_Loss_40 for other
        /// ratios; the R_ and NR_ resource families are kept in separate fields.
        /// </summary>
        public static Bitmap GetBk_Reflective_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_reflective_small == null)
                {
                    bk_reflective_small = PlatformDependantResources.BK_R_Loss_32;
                    bk_reflective_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_reflective_small;
            }

            if (bk_reflective_small_125 == null)
            {
                bk_reflective_small_125 = PlatformDependantResources.BK_R_Loss_40;
                bk_reflective_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_reflective_small_125;
        }

        /// <summary>
        /// Large reflective icon from BK_R_Loss_48 or BK_R_Loss_60, with the resolution stamped
        /// only when the field is first filled.
        /// </summary>
        public static Bitmap GetBk_Reflective_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_reflective_large == null)
                {
                    bk_reflective_large = PlatformDependantResources.BK_R_Loss_48;
                    bk_reflective_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_reflective_large;
            }

            if (bk_reflective_large_125 == null)
            {
                bk_reflective_large_125 = PlatformDependantResources.BK_R_Loss_60;
                bk_reflective_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_reflective_large_125;
        }

        /// <summary>
        /// Small splitter icon, BK_Splitter_32 at 100 percent and BK_Splitter_40 otherwise. Its
        /// fields use a capitalised Splitter, unlike most neighbours.
        /// </summary>
        public static Bitmap GetBk_Splitter_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_Splitter_small == null)
                {
                    bk_Splitter_small = PlatformDependantResources.BK_Splitter_32;
                    bk_Splitter_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_Splitter_small;
            }

            if (bk_Splitter_small_125 == null)
            {
                bk_Splitter_small_125 = PlatformDependantResources.BK_Splitter_40;
                bk_Splitter_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_Splitter_small_125;
        }

        /// <summary>
        /// Large splitter icon from BK_Splitter_48 or BK_Splitter_60, shared by every caller at the
        /// same scaling branch.
        /// </summary>
        public static Bitmap GetBk_Splitter_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_Splitter_large == null)
                {
                    bk_Splitter_large = PlatformDependantResources.BK_Splitter_48;
                    bk_Splitter_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_Splitter_large;
            }

            if (bk_Splitter_large_125 == null)
            {
                bk_Splitter_large_125 = PlatformDependantResources.BK_Splitter_60;
                bk_Splitter_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_Splitter_large_125;
        }

        /// <summary>
        /// Small reflective-echo icon, reading BK_R_Echo_32 at 100 percent and BK_R_Echo_40
        /// otherwise; this is distinct from the plain echo getter's BK_Echo resources.
        /// </summary>
        public static Bitmap GetBk_ReflectiveEcho_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_reflectiveecho_small == null)
                {
                    bk_reflectiveecho_small = PlatformDependantResources.BK_R_Echo_32;
                    bk_reflectiveecho_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_reflectiveecho_small;
            }

            if (bk_reflectiveecho_small_125 == null)
            {
                bk_reflectiveecho_small_125 = PlatformDependantResources.BK_R_Echo_40;
                bk_reflectiveecho_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_reflectiveecho_small_125;
        }

        /// <summary>
        /// Large reflective-echo icon from BK_R_Echo_48 or BK_R_Echo_60, loaded once per branch.
        /// </summary>
        public static Bitmap GetBk_ReflectiveEcho_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_reflectiveecho_large == null)
                {
                    bk_reflectiveecho_large = PlatformDependantResources.BK_R_Echo_48;
                    bk_reflectiveecho_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_reflectiveecho_large;
            }

            if (bk_reflectiveecho_large_125 == null)
            {
                bk_reflectiveecho_large_125 = PlatformDependantResources.BK_R_Echo_60;
                bk_reflectiveecho_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_reflectiveecho_large_125;
        }

        /// <summary>
        /// Small coupler-port icon, BK_Coupler_Port_32 when the ratio is 100 and BK_Coupler_Port_40
        /// for any other value.
        /// </summary>
        public static Bitmap GetBk_CouplerPort_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_CouplerPort_small == null)
                {
                    bk_CouplerPort_small = PlatformDependantResources.BK_Coupler_Port_32;
                    bk_CouplerPort_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_CouplerPort_small;
            }

            if (bk_CouplerPort_small_125 == null)
            {
                bk_CouplerPort_small_125 = PlatformDependantResources.BK_Coupler_Port_40;
                bk_CouplerPort_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_CouplerPort_small_125;
        }

        /// <summary>
        /// Large coupler-port icon from BK_Coupler_Port_48 or BK_Coupler_Port_60; the cached
        /// instance keeps the DpiX and DpiY of its first caller.
        /// </summary>
        public static Bitmap GetBk_CouplerPort_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_CouplerPort_large == null)
                {
                    bk_CouplerPort_large = PlatformDependantResources.BK_Coupler_Port_48;
                    bk_CouplerPort_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_CouplerPort_large;
            }

            if (bk_CouplerPort_large_125 == null)
            {
                bk_CouplerPort_large_125 = PlatformDependantResources.BK_Coupler_Port_60;
                bk_CouplerPort_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_CouplerPort_large_125;
        }

        /// <summary>
        /// Small reflective gainer icon, reading BK_R_Gainer_32 at 100 percent and BK_R_Gainer_40
        /// otherwise, separate from the BK_NR_Gainer pair used by GetBk_Gainer_Small.
        /// </summary>
        public static Bitmap GetBk_ReflectiveGainer_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_reflectivegainer_small == null)
                {
                    bk_reflectivegainer_small = PlatformDependantResources.BK_R_Gainer_32;
                    bk_reflectivegainer_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_reflectivegainer_small;
            }

            if (bk_reflectivegainer_small_125 == null)
            {
                bk_reflectivegainer_small_125 = PlatformDependantResources.BK_R_Gainer_40;
                bk_reflectivegainer_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY); 
            }
            return bk_reflectivegainer_small_125;
        }

        /// <summary>
        /// Large reflective gainer icon from BK_R_Gainer_48 or BK_R_Gainer_60, the last of the BK_
        /// event getters.
        /// </summary>
        public static Bitmap GetBk_ReflectiveGainer_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (bk_reflectivegainer_large == null)
                {
                    bk_reflectivegainer_large = PlatformDependantResources.BK_R_Gainer_48;
                    bk_reflectivegainer_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return bk_reflectivegainer_large;
            }
            
            if (bk_reflectivegainer_large_125 == null)
            {
                bk_reflectivegainer_large_125 = PlatformDependantResources.BK_R_Gainer_60;
                bk_reflectivegainer_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return bk_reflectivegainer_large_125;
        }

        /// <summary>
        /// Neutral segment bitmap, independent of scaling. It is loaded from SegmentNeutral on
        /// first access and the same instance is returned thereafter.
        /// </summary>
        public static Bitmap SegmentNeutral
        {
            get
            {
                // Unlike the scaled getters, no SetResolution call follows the load, so the bitmap
                // keeps the resolution stored in the resource and draws at the size that implies.
                if (segmentneutral == null)
                {
                    segmentneutral = PlatformDependantResources.SegmentNeutral;
                }
                return segmentneutral;
            }
        }

        /// <summary>
        /// Fail segment bitmap, loaded once from SegmentFail and returned without any DPI stamp;
        /// there is no separate variant for non-100 scaling.
        /// </summary>
        public static Bitmap SegmentFail
        {
            get
            {
                if (segmentfail == null)
                {
                    segmentfail = PlatformDependantResources.SegmentFail;
                }
                return segmentfail;
            }
        }

        /// <summary>
        /// Pass segment bitmap, cached from SegmentPass on first read. Like the other two segment
        /// properties, it ignores scaling entirely.
        /// </summary>
        public static Bitmap SegmentPass
        {
            get
            {
                if (segmentpass == null)
                {
                    segmentpass = PlatformDependantResources.SegmentPass;
                }
                return segmentpass;
            }
        }

        /// <summary>
        /// Small span-end marker, SpanEnd_32 at 100 percent and SpanEnd_40 for any other ratio,
        /// cached per branch.
        /// </summary>
        public static Bitmap GetSpanEnd_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (spanend_small == null)
                {
                    spanend_small = PlatformDependantResources.SpanEnd_32;
                    spanend_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return spanend_small;
            }

            if (spanend_small_125 == null)
            {
                spanend_small_125 = PlatformDependantResources.SpanEnd_40;
                spanend_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return spanend_small_125;
        }

        /// <summary>
        /// Large span-end marker from SpanEnd_48 or SpanEnd_60; a first call at 150 fills
        /// spanend_large_125, and later calls at 125 get that same bitmap.
        /// </summary>
        public static Bitmap GetSpanEnd_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (spanend_large == null)
                {
                    spanend_large = PlatformDependantResources.SpanEnd_48;
                    spanend_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return spanend_large;
            }

            if (spanend_large_125 == null)
            {
                spanend_large_125 = PlatformDependantResources.SpanEnd_60;
                spanend_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return spanend_large_125;
        }

        /// <summary>
        /// Small span-start marker, reading SpanStart_32 at exactly 100 percent and SpanStart_40
        /// otherwise.
        /// </summary>
        public static Bitmap GetSpanStart_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (spanstart_small == null)
                {
                    spanstart_small = PlatformDependantResources.SpanStart_32;
                    spanstart_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return spanstart_small;
            }

            if (spanstart_small_125 == null)
            {
                spanstart_small_125 = PlatformDependantResources.SpanStart_40;
                spanstart_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return spanstart_small_125;
        }

        /// <summary>
        /// Large span-start marker from SpanStart_48 or SpanStart_60, with the resolution fixed at
        /// the first load of each branch.
        /// </summary>
        public static Bitmap GetSpanStart_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (spanstart_large == null)
                {
                    spanstart_large = PlatformDependantResources.SpanStart_48;
                    spanstart_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return spanstart_large;
            }

            if (spanstart_large_125 == null)
            {
                spanstart_large_125 = PlatformDependantResources.SpanStart_60;
                spanstart_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return spanstart_large_125;
        }

        /// <summary>
        /// Small warning icon from Warning_32 or Warning_40. It is separate from the yellow
        /// background getter, so both can be requested and drawn independently.
        /// </summary>
        public static Bitmap GetWarning_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (warning_small == null)
                {
                    warning_small = PlatformDependantResources.Warning_32;
                    warning_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return warning_small;
            }

            if (warning_small_125 == null)
            {
                warning_small_125 = PlatformDependantResources.Warning_40;
                warning_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return warning_small_125;
        }

        /// <summary>
        /// Large warning icon, Warning_48 at 100 percent and Warning_60 otherwise, kept in
        /// warning_large or warning_large_125.
        /// </summary>
        public static Bitmap GetWarning_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (warning_large == null)
                {
                    warning_large = PlatformDependantResources.Warning_48;
                    warning_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return warning_large;
            }

            if (warning_large_125 == null)
            {
                warning_large_125 = PlatformDependantResources.Warning_60;
                warning_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return warning_large_125;
        }

        /// <summary>
        /// Small macrobend icon, reading Macrobend_32 when PixelRatioPercentage is 100 and
        /// Macrobend_40 for every other ratio.
        /// </summary>
        public static Bitmap GetMacrobend_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (macrobend_small == null)
                {
                    macrobend_small = PlatformDependantResources.Macrobend_32;
                    macrobend_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return macrobend_small;
            }

            if (macrobend_small_125 == null)
            {
                macrobend_small_125 = PlatformDependantResources.Macrobend_40;
                macrobend_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return macrobend_small_125;
        }

        /// <summary>
        /// Large macrobend icon from Macrobend_48 or Macrobend_60, loaded and stamped once per
        /// scaling branch.
        /// </summary>
        public static Bitmap GetMacrobend_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (macrobend_large == null)
                {
                    macrobend_large = PlatformDependantResources.Macrobend_48;
                    macrobend_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return macrobend_large;
            }

            if (macrobend_large_125 == null)
            {
                macrobend_large_125 = PlatformDependantResources.Macrobend_60;
                macrobend_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return macrobend_large_125;
        }

        /// <summary>
        /// Small continuous-fiber icon in the WH_ set, reading WH_ContinuousFiber_32 or
        /// WH_ContinuousFiber_40. It matches GetBk_Continuous_Small except for the resource prefix
        /// and its own fields.
        /// </summary>
        public static Bitmap GetWh_Continuous_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_continuous_small == null)
                {
                    wh_continuous_small = PlatformDependantResources.WH_ContinuousFiber_32;
                    wh_continuous_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_continuous_small;
            }

            if (wh_continuous_small_125 == null)
            {
                wh_continuous_small_125 = PlatformDependantResources.WH_ContinuousFiber_40;
                wh_continuous_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_continuous_small_125;
        }

        /// <summary>
        /// Large WH_ continuous-fiber icon from WH_ContinuousFiber_48 or WH_ContinuousFiber_60.
        /// </summary>
        public static Bitmap GetWh_Continuous_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_continuous_large == null)
                {
                    wh_continuous_large = PlatformDependantResources.WH_ContinuousFiber_48;
                    wh_continuous_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_continuous_large;
            }

            if (wh_continuous_large_125 == null)
            {
                wh_continuous_large_125 = PlatformDependantResources.WH_ContinuousFiber_60;
                wh_continuous_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_continuous_large_125;
        }

        /// <summary>
        /// Small WH_ echo icon, WH_Echo_32 at 100 percent and WH_Echo_40 otherwise.
        /// </summary>
        public static Bitmap GetWh_Echo_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_echo_small == null)
                {
                    wh_echo_small = PlatformDependantResources.WH_Echo_32;
                    wh_echo_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_echo_small;
            }

            if (wh_echo_small_125 == null)
            {
                wh_echo_small_125 = PlatformDependantResources.WH_Echo_40;
                wh_echo_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_echo_small_125;
        }

        /// <summary>
        /// Large WH_ echo icon from WH_Echo_48 or WH_Echo_60, returned as the same shared instance
        /// on each call within a branch.
        /// </summary>
        public static Bitmap GetWh_Echo_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_echo_large == null)
                {
                    wh_echo_large = PlatformDependantResources.WH_Echo_48;
                    wh_echo_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_echo_large;
            }

            if (wh_echo_large_125 == null)
            {
                wh_echo_large_125 = PlatformDependantResources.WH_Echo_60;
                wh_echo_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_echo_large_125;
        }

        /// <summary>
        /// Small WH_ end-of-fiber icon, which like its BK_ twin reads the EndOfAnalysis resources:
        /// WH_EndOfAnalysis_32 or WH_EndOfAnalysis_40.
        /// </summary>
        public static Bitmap GetWh_EndOfFiber_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_endoffiber_small == null)
                {
                    wh_endoffiber_small = PlatformDependantResources.WH_EndOfAnalysis_32;
                    wh_endoffiber_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_endoffiber_small;
            }

            if (wh_endoffiber_small_125 == null)
            {
                wh_endoffiber_small_125 = PlatformDependantResources.WH_EndOfAnalysis_40;
                wh_endoffiber_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_endoffiber_small_125;
        }

        /// <summary>
        /// Large WH_ end-of-fiber icon from WH_EndOfAnalysis_48 or WH_EndOfAnalysis_60.
        /// </summary>
        public static Bitmap GetWh_EndOfFiber_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_endoffiber_large == null)
                {
                    wh_endoffiber_large = PlatformDependantResources.WH_EndOfAnalysis_48;
                    wh_endoffiber_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_endoffiber_large;
            }

            if (wh_endoffiber_large_125 == null)
            {
                wh_endoffiber_large_125 = PlatformDependantResources.WH_EndOfAnalysis_60;
                wh_endoffiber_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_endoffiber_large_125;
        }

        /// <summary>
        /// Small WH_ gainer icon, reading WH_NR_Gainer_32 or WH_NR_Gainer_40; the reflective
        /// variant lives in GetWh_ReflectiveGainer_Small.
        /// </summary>
        public static Bitmap GetWh_Gainer_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_gainer_small == null)
                {
                    wh_gainer_small = PlatformDependantResources.WH_NR_Gainer_32;
                    wh_gainer_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_gainer_small;
            }

            if (wh_gainer_small_125 == null)
            {
                wh_gainer_small_125 = PlatformDependantResources.WH_NR_Gainer_40;
                wh_gainer_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_gainer_small_125;
        }

        /// <summary>
        /// Large WH_ gainer icon from WH_NR_Gainer_48 or WH_NR_Gainer_60.
        /// </summary>
        public static Bitmap GetWh_Gainer_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_gainer_large == null)
                {
                    wh_gainer_large = PlatformDependantResources.WH_NR_Gainer_48;
                    wh_gainer_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_gainer_large;
            }

            if (wh_gainer_large_125 == null)
            {
                wh_gainer_large_125 = PlatformDependantResources.WH_NR_Gainer_60;
                wh_gainer_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_gainer_large_125;
        }

        /// <summary>
        /// Small WH_ launch-level icon, WH_LaunchLevel_32 at 100 percent and WH_LaunchLevel_40
        /// otherwise.
        /// </summary>
        public static Bitmap GetWh_LaunchLevel_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_launchlevel_small == null)
                {
                    wh_launchlevel_small = PlatformDependantResources.WH_LaunchLevel_32;
                    wh_launchlevel_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_launchlevel_small;
            }

            if (wh_launchlevel_small_125 == null)
            {
                wh_launchlevel_small_125 = PlatformDependantResources.WH_LaunchLevel_40;
                wh_launchlevel_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_launchlevel_small_125;
        }

        /// <summary>
        /// Large WH_ launch-level icon from WH_LaunchLevel_48 or WH_LaunchLevel_60, stamped with
        /// the first caller's DPI.
        /// </summary>
        public static Bitmap GetWh_LaunchLevel_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_launchlevel_large == null)
                {
                    wh_launchlevel_large = PlatformDependantResources.WH_LaunchLevel_48;
                    wh_launchlevel_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_launchlevel_large;
            }

            if (wh_launchlevel_large_125 == null)
            {
                wh_launchlevel_large_125 = PlatformDependantResources.WH_LaunchLevel_60;
                wh_launchlevel_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_launchlevel_large_125;
        }

        /// <summary>
        /// Small WH_ merged-event icon, reading WH_Merged_32 or WH_Merged_40.
        /// </summary>
        public static Bitmap GetWh_Merged_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_merged_small == null)
                {
                    wh_merged_small = PlatformDependantResources.WH_Merged_32;
                    wh_merged_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_merged_small;
            }

            if (wh_merged_small_125 == null)
            {
                wh_merged_small_125 = PlatformDependantResources.WH_Merged_40;
                wh_merged_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_merged_small_125;
        }

        /// <summary>
        /// Large WH_ merged-event icon from WH_Merged_48 or WH_Merged_60.
        /// </summary>
        public static Bitmap GetWh_Merged_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_merged_large == null)
                {
                    wh_merged_large = PlatformDependantResources.WH_Merged_48;
                    wh_merged_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_merged_large;
            }

            if (wh_merged_large_125 == null)
            {
                wh_merged_large_125 = PlatformDependantResources.WH_Merged_60;
                wh_merged_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_merged_large_125;
        }

        /// <summary>
        /// Small WH_ non-reflective icon, which reads WH_NR_Loss_32 at 100 percent and
        /// WH_NR_Loss_40 otherwise.
        /// </summary>
        public static Bitmap GetWh_NonReflective_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_nonreflective_small == null)
                {
                    wh_nonreflective_small = PlatformDependantResources.WH_NR_Loss_32;
                    wh_nonreflective_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_nonreflective_small;
            }

            if (wh_nonreflective_small_125 == null)
            {
                wh_nonreflective_small_125 = PlatformDependantResources.WH_NR_Loss_40;
                wh_nonreflective_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_nonreflective_small_125;
        }

        /// <summary>
        /// Large WH_ non-reflective icon from WH_NR_Loss_48 or WH_NR_Loss_60.
        /// </summary>
        public static Bitmap GetWh_NonReflective_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_nonreflective_large == null)
                {
                    wh_nonreflective_large = PlatformDependantResources.WH_NR_Loss_48;
                    wh_nonreflective_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_nonreflective_large;
            }

            if (wh_nonreflective_large_125 == null)
            {
                wh_nonreflective_large_125 = PlatformDependantResources.WH_NR_Loss_60;
                wh_nonreflective_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_nonreflective_large_125;
        }

        /// <summary>
        /// Small WH_ reflective icon, reading WH_R_Loss_32 or WH_R_Loss_40 depending only on
        /// whether the ratio equals 100.
        /// </summary>
        public static Bitmap GetWh_Reflective_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_reflective_small == null)
                {
                    wh_reflective_small = PlatformDependantResources.WH_R_Loss_32;
                    wh_reflective_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_reflective_small;
            }

            if (wh_reflective_small_125 == null)
            {
                wh_reflective_small_125 = PlatformDependantResources.WH_R_Loss_40;
                wh_reflective_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_reflective_small_125;
        }

        /// <summary>
        /// Large WH_ reflective icon from WH_R_Loss_48 or WH_R_Loss_60.
        /// </summary>
        public static Bitmap GetWh_Reflective_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_reflective_large == null)
                {
                    wh_reflective_large = PlatformDependantResources.WH_R_Loss_48;
                    wh_reflective_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_reflective_large;
            }

            if (wh_reflective_large_125 == null)
            {
                wh_reflective_large_125 = PlatformDependantResources.WH_R_Loss_60;
                wh_reflective_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_reflective_large_125;
        }

        /// <summary>
        /// Small WH_ splitter icon, WH_Splitter_32 at 100 percent and WH_Splitter_40 otherwise.
        /// </summary>
        public static Bitmap GetWh_Splitter_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_Splitter_small == null)
                {
                    wh_Splitter_small = PlatformDependantResources.WH_Splitter_32;
                    wh_Splitter_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_Splitter_small;
            }

            if (wh_Splitter_small_125 == null)
            {
                wh_Splitter_small_125 = PlatformDependantResources.WH_Splitter_40;
                wh_Splitter_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_Splitter_small_125;
        }

        /// <summary>
        /// Large WH_ splitter icon from WH_Splitter_48 or WH_Splitter_60.
        /// </summary>
        public static Bitmap GetWh_Splitter_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_Splitter_large == null)
                {
                    wh_Splitter_large = PlatformDependantResources.WH_Splitter_48;
                    wh_Splitter_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_Splitter_large;
            }

            if (wh_Splitter_large_125 == null)
            {
                wh_Splitter_large_125 = PlatformDependantResources.WH_Splitter_60;
                wh_Splitter_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_Splitter_large_125;
        }

        /// <summary>
        /// Small WH_ reflective-echo icon, reading WH_R_Echo_32 or WH_R_Echo_40, distinct from the
        /// plain WH_Echo pair.
        /// </summary>
        public static Bitmap GetWh_ReflectiveEcho_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_reflectiveecho_small == null)
                {
                    wh_reflectiveecho_small = PlatformDependantResources.WH_R_Echo_32;
                    wh_reflectiveecho_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_reflectiveecho_small;
            }

            if (wh_reflectiveecho_small_125 == null)
            {
                wh_reflectiveecho_small_125 = PlatformDependantResources.WH_R_Echo_40;
                wh_reflectiveecho_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_reflectiveecho_small_125;
        }

        /// <summary>
        /// Large WH_ reflective-echo icon from WH_R_Echo_48 or WH_R_Echo_60.
        /// </summary>
        public static Bitmap GetWh_ReflectiveEcho_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_reflectiveecho_large == null)
                {
                    wh_reflectiveecho_large = PlatformDependantResources.WH_R_Echo_48;
                    wh_reflectiveecho_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_reflectiveecho_large;
            }

            if (wh_reflectiveecho_large_125 == null)
            {
                wh_reflectiveecho_large_125 = PlatformDependantResources.WH_R_Echo_60;
                wh_reflectiveecho_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_reflectiveecho_large_125;
        }

        /// <summary>
        /// Small WH_ coupler-port icon, WH_Coupler_Port_32 at 100 percent and WH_Coupler_Port_40
        /// otherwise.
        /// </summary>
        public static Bitmap GetWh_CouplerPort_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_CouplerPort_small == null)
                {
                    wh_CouplerPort_small = PlatformDependantResources.WH_Coupler_Port_32;
                    wh_CouplerPort_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_CouplerPort_small;
            }

            if (wh_CouplerPort_small_125 == null)
            {
                wh_CouplerPort_small_125 = PlatformDependantResources.WH_Coupler_Port_40;
                wh_CouplerPort_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_CouplerPort_small_125;
        }

        /// <summary>
        /// Large WH_ coupler-port icon from WH_Coupler_Port_48 or WH_Coupler_Port_60.
        /// </summary>
        public static Bitmap GetWh_CouplerPort_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_CouplerPort_large == null)
                {
                    wh_CouplerPort_large = PlatformDependantResources.WH_Coupler_Port_48;
                    wh_CouplerPort_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_CouplerPort_large;
            }

            if (wh_CouplerPort_large_125 == null)
            {
                wh_CouplerPort_large_125 = PlatformDependantResources.WH_Coupler_Port_60;
                wh_CouplerPort_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_CouplerPort_large_125;
        }

        /// <summary>
        /// Small WH_ reflective gainer icon, reading WH_R_Gainer_32 or WH_R_Gainer_40.
        /// </summary>
        public static Bitmap GetWh_ReflectiveGainer_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_reflectivegainer_small == null)
                {
                    wh_reflectivegainer_small = PlatformDependantResources.WH_R_Gainer_32;
                    wh_reflectivegainer_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_reflectivegainer_small;
            }

            if (wh_reflectivegainer_small_125 == null)
            {
                wh_reflectivegainer_small_125 = PlatformDependantResources.WH_R_Gainer_40;
                wh_reflectivegainer_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_reflectivegainer_small_125;
        }

        /// <summary>
        /// Large WH_ reflective gainer icon from WH_R_Gainer_48 or WH_R_Gainer_60, the last of the
        /// WH_ event getters.
        /// </summary>
        public static Bitmap GetWh_ReflectiveGainer_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (wh_reflectivegainer_large == null)
                {
                    wh_reflectivegainer_large = PlatformDependantResources.WH_R_Gainer_48;
                    wh_reflectivegainer_large.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return wh_reflectivegainer_large;
            }

            if (wh_reflectivegainer_large_125 == null)
            {
                wh_reflectivegainer_large_125 = PlatformDependantResources.WH_R_Gainer_60;
                wh_reflectivegainer_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return wh_reflectivegainer_large_125;
        }

        /// <summary>
        /// Events info icon, which has one size per scaling: EventsInfo_16 when the ratio is 100
        /// and EventsInfo_20 otherwise. It is cached and stamped the same way as the event icons.
        /// </summary>
        public static Bitmap GetEventsInfo(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (eventsinfo == null)
                {
                    eventsinfo = PlatformDependantResources.EventsInfo_16;
                    eventsinfo.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return eventsinfo;
            }

            if (eventsinfo_125 == null)
            {
                eventsinfo_125 = PlatformDependantResources.EventsInfo_20;
                eventsinfo_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return eventsinfo_125;
        }

        /// <summary>
        /// White form of the events info icon, reading EventsInfo_White_16 or EventsInfo_White_20
        /// into fields separate from the plain form, so both can be held at once.
        /// </summary>
        public static Bitmap GetEventsInfoWhite(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (eventsinfowhite == null)
                {
                    eventsinfowhite = PlatformDependantResources.EventsInfo_White_16;
                    eventsinfowhite.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return eventsinfowhite;
            }

            if (eventsinfowhite_125 == null)
            {
                eventsinfowhite_125 = PlatformDependantResources.EventsInfo_White_20;
                eventsinfowhite_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return eventsinfowhite_125;
        }

        /// <summary>
        /// Disabled form of the events info icon from EventsInfoDisabled_16 or
        /// EventsInfoDisabled_20. A caller switching between enabled and disabled looks simply
        /// picks which getter to call; nothing is reloaded.
        /// </summary>
        public static Bitmap GetEventsInfoDisabled(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (eventsinfodisabled == null)
                {
                    eventsinfodisabled = PlatformDependantResources.EventsInfoDisabled_16;
                    eventsinfodisabled.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return eventsinfodisabled;
            }

            if (eventsinfodisabled_125 == null)
            {
                eventsinfodisabled_125 = PlatformDependantResources.EventsInfoDisabled_20;
                eventsinfodisabled_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return eventsinfodisabled_125;
        }

        /// <summary>
        /// Fiber section info icon, reading FiberSectionInfo_16 at 100 percent and
        /// FiberSectionInfo_20 otherwise.
        /// </summary>
        public static Bitmap GetFiberSectionInfo(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (fibersectioninfo == null)
                {
                    fibersectioninfo = PlatformDependantResources.FiberSectionInfo_16;
                    fibersectioninfo.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return fibersectioninfo;
            }

            if (fibersectioninfo_125 == null)
            {
                fibersectioninfo_125 = PlatformDependantResources.FiberSectionInfo_20;
                fibersectioninfo_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return fibersectioninfo_125;
        }

        /// <summary>
        /// White fiber section info icon from FiberSectionInfo_White_16 or
        /// FiberSectionInfo_White_20, cached apart from the plain and disabled forms.
        /// </summary>
        public static Bitmap GetFiberSectionInfoWhite(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (fibersectioninfowhite == null)
                {
                    fibersectioninfowhite = PlatformDependantResources.FiberSectionInfo_White_16;
                    fibersectioninfowhite.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return fibersectioninfowhite;
            }
            
            if (fibersectioninfowhite_125 == null)
            {
                fibersectioninfowhite_125 = PlatformDependantResources.FiberSectionInfo_White_20;
                fibersectioninfowhite_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return fibersectioninfowhite_125;
        }

        /// <summary>
        /// Disabled fiber section info icon, loading FiberSectionInfoDisabled_16 or
        /// FiberSectionInfoDisabled_20 once per scaling branch.
        /// </summary>
        public static Bitmap GetFiberSectionInfoDisabled(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (fibersectioninfodisabled == null)
                {
                    fibersectioninfodisabled = PlatformDependantResources.FiberSectionInfoDisabled_16;
                    fibersectioninfodisabled.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return fibersectioninfodisabled;
            }
            
            if (fibersectioninfodisabled_125 == null)
            {
                fibersectioninfodisabled_125 = PlatformDependantResources.FiberSectionInfoDisabled_20;
                fibersectioninfodisabled_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return fibersectioninfodisabled_125;
        }

        /// <summary>
        /// Small comment icon. At 100 percent it reads Comment_Small into comment_small; otherwise
        /// it reads Comment_Normal into comment_small_125, the field GetComment_Large also uses.
        /// </summary>
        public static Bitmap GetComment_Small(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                if (comment_small == null)
                {
                    comment_small = PlatformDependantResources.Comment_Small;
                    comment_small.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return comment_small;
            }

            // Whichever of this branch or the 100 percent branch of GetComment_Large runs first
            // loads Comment_Normal and fixes its resolution. For example, GetComment_Large at 100
            // with DpiX 96, then GetComment_Small at 125 with DpiX 120, returns that same bitmap
            // still marked 96.
            if (comment_small_125 == null)
            {
                comment_small_125 = PlatformDependantResources.Comment_Normal;
                comment_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return comment_small_125;
        }

        /// <summary>
        /// Large comment icon. At 100 percent it shares comment_small_125 and Comment_Normal with
        /// GetComment_Small; at any other ratio it uses comment_large_125 and Comment_Large.
        /// </summary>
        public static Bitmap GetComment_Large(IDpiScaling dpiScaling)
        {
            if (IsNormalScaling(dpiScaling))
            {
                // This checks and fills comment_small_125 rather than a field of its own, so the
                // null test may already be false from an earlier GetComment_Small call at non-100
                // scaling.
                if (comment_small_125 == null)
                {
                    comment_small_125 = PlatformDependantResources.Comment_Normal;
                    comment_small_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }
                return comment_small_125;
            }

            // comment_large_125 is reached only from here, for every ratio other than 100, and is
            // stamped with the DPI of the first such caller.
            if (comment_large_125 == null)
            {
                comment_large_125 = PlatformDependantResources.Comment_Large;
                comment_large_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
            }
            return comment_large_125;
        }

        /// <summary>
        /// Decides the branch for every scaled getter by comparing PixelRatioPercentage with 100
        /// for equality. 100 counts as normal, while 99, 101, 125 or 200 all route to the _125
        /// fields. The value is read afresh on each call, so a changed ratio switches branches at
        /// once, though cached bitmaps keep their first DPI stamp.
        /// </summary>
        private static bool IsNormalScaling(IDpiScaling dpiScaling)
        {
            return dpiScaling.PixelRatioPercentage == 100;
        }
    }
}
