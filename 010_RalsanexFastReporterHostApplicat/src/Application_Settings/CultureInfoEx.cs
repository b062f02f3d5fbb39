/*
 * Extends CultureInfo only to change its text form: every constructor forwards to the matching
 * base constructor, and ToString returns the display name rather than the culture code.
 */
using System.Globalization;



namespace Ralsanex.FastReporter.HostApplication.Application_Settings
{
    public class CultureInfoEx: CultureInfo
    {
        public CultureInfoEx(string name): base(name)
        {
        }
        public CultureInfoEx(string name, bool useoverride): base(name, useoverride)
        {
        }

        public CultureInfoEx(int culture): base(culture)
        {
        }
        public CultureInfoEx(int culture, bool useoverride): base(culture, useoverride)
        {
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
