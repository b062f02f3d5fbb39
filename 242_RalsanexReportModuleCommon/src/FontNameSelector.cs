/*
 * Picks the font family name used for a report language. One InstalledFontCollection is created
 * with the selector and released by Dispose, and every lookup scans its families. For ja, ko,
 * zhCHS and zhCHT the localized family name is returned when a family with exactly that name is
 * installed; otherwise the paired English name is returned without being checked. Any other
 * language gets Arial.
 */
using System;
using System.Drawing.Text;

using Ralsanex.Report.Module.Common.Metadata;

namespace Ralsanex.Report.Module.Common
{
	public class FontNameSelector : IDisposable
	{
		// We should be able to use these definitions for English fonts, because the other languages are not
		// required to switch to local-language fonts for names. At least, they do not need to.
		private const string MALGUN_GOTHIC_LOCALIZED_FONT_NAME                  = "맑은 고딕";
		private const string MALGUN_GOTHIC_ENGLISH_FONT_NAME                    = "Malgun Gothic";
		private const string MICROSOFT_YAHEI_LOCALIZED_FONT_NAME                = "微软雅黑";
		private const string MICROSOFT_YAHEI_ENGLISH_FONT_NAME                  = "Microsoft YaHei";
		private const string MICROSOFT_JHENGHEI_LOCALIZED_FONT_NAME             = "微軟正黑體";
		private const string MICROSOFT_JHENGHEI_ENGLISH_FONT_NAME               = "Microsoft JhengHei";
		private const string MICROSOFT_MS_GOTHIC_LOCALIZED_FONT_NAME            = "ＭＳ ゴシック";
		private const string MICROSOFT_MS_GOTHIC_ENGLISH_FONT_NAME              = "MS Gothic";
		/// <summary>
		/// Owned by this instance: it is created in the constructor and released in Dispose, so
		/// callers should wrap the selector in a using block.
		/// </summary>
		private readonly InstalledFontCollection installedFontCollection;

		public FontNameSelector()
		{
			this.installedFontCollection = new InstalledFontCollection();
		}

		public void Dispose()
		{
			installedFontCollection.Dispose();
		}
		
		/// <summary>
		/// Example: for ELanguage.ko, if the installed families list only "Malgun Gothic", the
		/// localized lookup fails and "Malgun Gothic" is returned; if neither name is installed,
		/// "Malgun Gothic" is still returned.
		/// </summary>
		public string GetFontName(ELanguage language)
		{
			switch (language)
			{
				case ELanguage.ja:
					return GetJapaneseFontName();
				case ELanguage.ko:
					return GetKoreanFontName();
				case ELanguage.zhCHS:
					return GetSimplifiedChineseFontName();
				case ELanguage.zhCHT:
					return GetTraditionalChineseFontName();

				// Every other language value falls back to Arial without an installed check.
				default:
					return "Arial";
			}
		}

		private bool IsFontInstalled(string fontName)
		{
			foreach (var installedFontFamily in installedFontCollection.Families)
			{
				// Ordinal comparison is exact: case and code points must match, so a family
				// reported as "malgun gothic" would not count.
				if (string.CompareOrdinal(installedFontFamily.Name, fontName) == 0)
				{
					return true;
				}
			}

			return false;
		}

		private string GetJapaneseFontName()
		{
			if (IsFontInstalled(MICROSOFT_MS_GOTHIC_LOCALIZED_FONT_NAME))
			{
				return MICROSOFT_MS_GOTHIC_LOCALIZED_FONT_NAME;
			}
			else
			{
				return MICROSOFT_MS_GOTHIC_ENGLISH_FONT_NAME;
			}
		}

		private string GetKoreanFontName()
		{
			if (IsFontInstalled(MALGUN_GOTHIC_LOCALIZED_FONT_NAME))
			{
				return MALGUN_GOTHIC_LOCALIZED_FONT_NAME;
			}
			else
			{
				return MALGUN_GOTHIC_ENGLISH_FONT_NAME;
			}
		}

		private string GetSimplifiedChineseFontName()
		{
			if (IsFontInstalled(MICROSOFT_YAHEI_LOCALIZED_FONT_NAME))
			{
				return MICROSOFT_YAHEI_LOCALIZED_FONT_NAME;
			}
			else
			{
				return MICROSOFT_YAHEI_ENGLISH_FONT_NAME;
			}
		}

		private string GetTraditionalChineseFontName()
		{
			if (IsFontInstalled(MICROSOFT_JHENGHEI_LOCALIZED_FONT_NAME))
			{
				return MICROSOFT_JHENGHEI_LOCALIZED_FONT_NAME;
			}
			else
			{
				return MICROSOFT_JHENGHEI_ENGLISH_FONT_NAME;
			}
		}
	}
}
