/*
 * Supplies number formatting that matches the current culture except that NaN is written as "---".
 */
using System;
using System.Globalization;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class FormatProvider : IFormatProvider
    {
        public FormatProvider()
        {
        }

        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(NumberFormatInfo))
            {
                // Cloning gives a writable copy, since the current culture's instance may be
                // read-only; any other requested type gets null.
                NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                nfi.NaNSymbol = "---";
                return nfi;
            }
            return null;
        }
    }
}
