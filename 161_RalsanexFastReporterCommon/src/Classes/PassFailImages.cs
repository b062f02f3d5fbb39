/*
 * Maps a test outcome to an embedded image resource for display. Outcomes arrive either as the
 * strings "Pass", "Fail" and "Warning" or as a Verdict, and each overload returns null for
 * anything it does not recognise, so callers must handle a missing image. A SkiaSharp variant
 * builds an SKImage from base64-encoded resource text instead of returning a System.Drawing Image.
 * An Advisor overload picks an image from a score in half steps.
 */
using System.Drawing;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer.Enums;
using SkiaSharp;
using System;

namespace Ralsanex.FastReporter.Common.Classes
{
    public static class PassFailImages
    {
        public static Image GetPassFailImage(string status)
        {
            // Matching is exact and case-sensitive, so "pass" or " Pass" gets null.
            switch (status)
            {
                case "Pass":
                    {
                            return Resources.Pass_Glossy_32;
                    }

                case "Fail":
                    {
                            return Resources.Fail_Glossy_32;
                    }

                case "Warning":
                    {
                            return Resources.Warning1;
                    }
                default:
                    {
                            return null;
                    }
            }
        }

        public static Image GetPassFailImage16(string status)
        {
            // Uses a different set of resources from GetPassFailImage for the same three strings;
            // unknown strings again give null.
            switch (status)
            {
                case "Pass":
                    {
                            return Resources.Success;
                    }

                case "Fail":
                    {
                            return Resources.Fail1;
                    }

                case "Warning":
                    {
                            return Resources.Warning_16;
                    }
                default:
                    {
                            return null;
                    }
            }
        }

        public static Image GetPassFailImage(Verdict verdict)
        {
            // Verdict.Advisor and any other unlisted value return null here; only the overload
            // taking an advisor value has images for Advisor.
            switch (verdict)
            {
                case Verdict.Pass:
                    {
                        return Resources.Pass_Glossy_32;
                    }

                case Verdict.Fail:
                    {
                        return Resources.Fail_Glossy_32;
                    }

                case Verdict.Warning:
                    {
                        return Resources.Warning1;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        public static SKImage GetPassFailImageForLinux(Verdict verdict)
        {
            byte[] skimageData;
            // The switch only chooses which base64 text to decode, and unknown verdicts return
            // before any decoding. SKImage.FromEncodedData then decodes the resulting image bytes.
            switch (verdict)
            {
                case Verdict.Pass:
                    {
                        skimageData = System.Convert.FromBase64String(Resources.Pass_Glossy_32_Data);
                        break;
                    }

                case Verdict.Fail:
                    {
                        skimageData = System.Convert.FromBase64String(Resources.Fail_Glossy_32_Data);
                        break;
                    }

                case Verdict.Warning:
                    {
                        skimageData = System.Convert.FromBase64String(Resources.Warning1_Data);
                        break;
                    }
                default:
                    {
                        return null;
                    }
            }
            return SKImage.FromEncodedData(skimageData);
        }

        public static Image GetPassFailImage(Verdict verdict, double advisorValue)
        {
            // Non-Advisor verdicts are passed to the single-argument overload, so advisorValue is
            // ignored for them.
            if (!verdict.Equals(Verdict.Advisor)) return GetPassFailImage(verdict);
            // The score is matched by exact double equality against steps of 0.5 from 0 to 5. Any
            // other value, such as 2.25, 5.5 or a rounding result like 2.4999, falls through to
            // null.
            switch (advisorValue)
            {
                case 0:
                    {
                        return Resources.Zero;
                    }

                case 0.5:
                    {
                        return Resources.half;
                    }

                case 1:
                {
                    return Resources.One;
                }

                case 1.5:
                {
                    return Resources.OneHalf;
                }

                case 2:
                {
                    return Resources.Two;
                }

                case 2.5:
                {
                    return Resources.TwoAndHalf;
                }

                case 3:
                {
                    return Resources.Three;
                }

                case 3.5:
                {
                    return Resources.ThreeAndHalf;
                }

                case 4:
                {
                    return Resources.Four;
                }

                case 4.5:
                {
                    return Resources.FourAndHalf;
                }

                case 5:
                {
                    return Resources.Five;
                }
            }

            return null;
        }
    }
}
