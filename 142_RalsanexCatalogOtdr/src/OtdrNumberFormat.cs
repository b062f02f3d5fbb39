/*
 * Holds one shared integer setting for each OTDR quantity, in blank-line-separated groups. The
 * class has no logic; callers read a field by its quantity name.
 */
namespace Ralsanex.Catalog.Otdr
{
    public static class OtdrNumberFormat
    {
        /// <summary>
        /// These are static readonly rather than const, so other assemblies read the current value
        /// at run time instead of compiling a copy into themselves.
        /// </summary>
        public static readonly int Attenuation = 3;
        public static readonly int AverageLoss = 3;
        public static readonly int ConnectorLoss = 3;
        public static readonly int Loss = 3;
        public static readonly int Reflectance = 1;
        public static readonly int SpliceLoss = 3;
        public static readonly int Power = 3;
        public static readonly int SpanLoss = 3;
        
        public static readonly int EndOfFiber = 3;
        public static readonly int FiberSectionAttenuation = 3;
        public static readonly int HelixFactor = 2;
        public static readonly int InjectionLevelForAttenuation = 1;
        public static readonly int IOR = 6;
        public static readonly int ORL = 2;
        
        public static readonly int RBS = 2;
        public static readonly int SpanORL = 2;

        public static readonly int SpanLength = 4;
        public static readonly int Delta = 3;
        public static readonly int Distance = 4;
        /// <summary>
        /// Duration and Wavelength are the only fields set to zero.
        /// </summary>
        public static readonly int Duration = 0;
        public static readonly int Wavelength = 0;
    }
}
