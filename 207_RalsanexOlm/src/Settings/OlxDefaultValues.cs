/*
 * Supplies fixed numeric limits and defaults for link, connector, splice, fiber, power-checker and
 * demarcation settings by subclassing DefaultValues. The constructor writes single-mode defaults
 * into inherited properties. Overridden and added read-only properties return constant minimum and
 * maximum bounds, tagged with their unit. The Get methods pick a default from a boolean: false
 * returns the inherited single-mode value, true returns a fixed constant.
 */
using Ralsanex.Kernos;
using Ralsanex.Kernos.Bindings;
using Ralsanex.Kernos.Math;
using Ralsanex.Kernos.Optics;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Maths;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.Settings
{
    public class OlxDefaultValues : DefaultValues
    {

        /// <summary>
        /// Each seeded value lies inside the matching range below: for example, the 0.30 dB splice
        /// loss is within 0.20 to 3, and the 40000 m length equals MaximumLinkLength.
        /// </summary>
        public OlxDefaultValues()
        {
            DefaultSmMinimumLinkLoss = 0;
            DefaultSmMaximumLinkLoss = 15;
            DefaultMinimumLinkLength = 0;
            DefaultMaximumLinkLength = 40000;
            DefaultSmMaximumLinkOrl = 25;
            DefaultSmConnectorReflectance = -40;
            DefaultSmConnectorLoss = 0.75;
            DefaultSmSpliceLoss = 0.30d;
            DefaultLaunchFiberLength = 20;
            DefaultReceiveFiberLength = 20;
   
        }

        /// <summary>
        /// These bounds are constants, so changing the seeded defaults in the constructor does not
        /// move the allowed range.
        /// </summary>
        [Unit(Unit.dB)]
        public override double MinimumLinkLoss
        {
            get { return 0; }
        }

        [Unit(Unit.dB)]
        public override double MaximumLinkLoss
        {
            get { return 15; }
        }

        [Unit(Unit.m)]
        public override double MinimumLinkLength
        {
            get { return 0; }
        }

        [Unit(Unit.m)]
        public override double MaximumLinkLength
        {
            get { return 40000; }
        }

        /// <summary>
        /// The lower ORL bound of 25 equals the DefaultSmMaximumLinkOrl value seeded in the
        /// constructor.
        /// </summary>
        [Unit(Unit.dB)]
        public override double MinimumLinkOrl
        {
            get
            {
                    return 25;
            }
        }

        public override double MaximumLinkOrl
        {
            get { return 70; }
        }
        /// <summary>
        /// The true case gives -27 dBm and the false case gives -45 dBm. Both lie within the -60 to
        /// 30 dBm power-checker range below.
        /// </summary>
        public double GetPowerCheckerDefaultMinimumPower(bool isAtt)
        {
            return isAtt ? -27 : -45;
        }
        /// <summary>
        /// The false case reads the inherited property, which is seeded to 25. The true case gives
        /// 32. Both lie within the 25 to 70 ORL range.
        /// </summary>
        public double GetDefaultLinkOrl(bool isAtt)
        {
            if (isAtt == false)
                return DefaultSmMaximumLinkOrl;
            else
                return 32;

        }
        [Unit(Unit.dB)]
        public override double MinimumConnectorReflectance
        {
            get { return -70; }
        }

        [Unit(Unit.dB)]
        public override double MaximumConnectorReflectance
        {
            get { return -25; }
        }

        [Unit(Unit.dB)]
        public override double MinimumConnectorLoss
        {
            get { return 0.30; }
        }

        [Unit(Unit.dB)]
        public override double MaximumConnectorLoss
        {
            get { return 3; }
        }

        [Unit(Unit.dB)]
        public override double MinimumSpliceLoss
        {
            get { return 0.20; }
        }

        [Unit(Unit.dB)]
        public override double MaximumSpliceLoss
        {
            get { return 3; }
        }
        /// <summary>
        /// The false case returns the seeded 0.30 dB and the true case returns 0.75 dB. Both lie
        /// within 0.20 to 3 dB.
        /// </summary>
        public double GetDefaultSpliceLoss(bool isAtt)
        {
            if (isAtt == false)
                return DefaultSmSpliceLoss;
            else
                return 0.75;
        }
        /// <summary>
        /// With the seeded default of 0.75, both branches give 0.75 dB unless the inherited value
        /// is changed elsewhere.
        /// </summary>
        public double GetDefaultConnectorLoss(bool isAtt)
        {
            if (isAtt == false)
                return DefaultSmConnectorLoss;
            else
                return 0.75;
        }
        /// <summary>
        /// The false case gives the seeded -40 dB and the true case gives -50 dB. Both lie within
        /// -70 to -25 dB.
        /// </summary>
        public double GetDefaultConnectorReflectance(bool isAtt)
        {
            if (isAtt == false)
                return DefaultSmConnectorReflectance;
            else
                return -50;
        }
        /// <summary>
        /// The seeded launch length of 20 m sits exactly at this minimum.
        /// </summary>
        [Unit(Unit.m)]
        public override double MinimumLaunchFiberLength
        {
            get { return 20; }
        }

        [Unit(Unit.m)]
        public override double MaximumLaunchFiberLength
        {
            get { return 5000; }
        }
        [Unit(Unit.m)]
        public override double MinimumReceiveFiberLength
        {
            get { return 20; }
        }

        [Unit(Unit.m)]
        public override double MaximumReceiveFiberLength
        {
            get { return 5000; }
        }

        /// <summary>
        /// The default upper limit of 10 dBm lies inside the -60 to 30 dBm bounds defined next.
        /// </summary>
        [Unit(Unit.dBm)]
        public double PowerCheckerDefaultMaximumPower
        {
            get
            {
                return 10; 
            }
        }

        [Unit(Unit.dBm)]
        public double PowerCheckerMinimumPower
        {
            get
            {
                return -60;
            }
        }

        [Unit(Unit.dBm)]
        public double PowerCheckerMaximumPower
        {
            get
            {
                return 30;
            }
        }
        /// <summary>
        /// The default loss window of 0 to 2 dB lies inside the full 0 to 60 dB range below.
        /// </summary>
        [Unit(Unit.dB)]
        public double PowerCheckerDefaultMinimumLoss
        {
            get { return 0; }
        }
        [Unit(Unit.dB)]
        public double PowerCheckerDefaultMaximumLoss
        {
            get { return 2; }
        }

        [Unit(Unit.dB)]
        public double PowerCheckerMinimumLoss
        {
            get { return 0; }
        }

        [Unit(Unit.dB)]
        public double PowerCheckerMaximumLoss
        {
            get { return 60; }
        }

		/// <summary>
		/// The default loss of 5 equals the maximum, so it sits at the top of the 0 to 5 range.
		/// </summary>
		public override double DefaultDemarcationSectionLoss
		{
			get { return 5; }
		}

		public override double MinimumDemarcationSectionLoss
		{
			get { return 0; }
		}

		public override double MaximumDemarcationSectionLoss
		{
			get { return 5; }
		}

		/// <summary>
		/// The default distance of 20 equals the minimum of the 20 to 1000 range.
		/// </summary>
		public override double DefaultDemarcationSectionDistance
		{
			get { return 20; }
		}

		public override double MinimumDemarcationSectionDistance
		{
			get { return 20; }
		}

		public override double MaximumDemarcationSectionDistance
		{
			get { return 1000; }
		}
    }
}
