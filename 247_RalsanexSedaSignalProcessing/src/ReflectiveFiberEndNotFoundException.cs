using System;
using System.Globalization;
using Ralsanex.Kernos;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// An exception indicating that the reflective end of the fiber under test was not found in the measured trace.
    /// </summary>
    [Serializable]
    public class ReflectiveFiberEndNotFoundException : UnableToMeasureException
    {
        /// <summary>
        /// NaN marks "no position known", and Message relies on it to choose the plain resource
        /// text.
        /// </summary>
        private readonly double fallInNoisePosition = double.NaN;
        private readonly double fiberLengthNeedingMirror = double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectiveFiberEndNotFoundException"/> class.
        /// </summary>
        public ReflectiveFiberEndNotFoundException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectiveFiberEndNotFoundException"/> class.
        /// </summary>
        /// <param name="fallInNoisePosition">The position of the fall in noise in metres.</param>
        /// <param name="fiberLengthNeedingMirror">The length of fiber requiring a mirror in metres.</param>
        public ReflectiveFiberEndNotFoundException([Unit(Unit.m)] double fallInNoisePosition, [Unit(Unit.m)] double fiberLengthNeedingMirror)
        {
            this.fallInNoisePosition = fallInNoisePosition;
            this.fiberLengthNeedingMirror = fiberLengthNeedingMirror;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectiveFiberEndNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ReflectiveFiberEndNotFoundException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectiveFiberEndNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public ReflectiveFiberEndNotFoundException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Gets the position of the fall in noise in metres.
        /// </summary>
        /// <value>The fall in noise position.</value>
        [Unit(Unit.m)]
        public double FallInNoisePosition
        {
            get { return fallInNoisePosition; }
        }

        /// <summary>
        /// Gets the length of fiber requiring a mirror in metres.
        /// </summary>
        /// <value>The fiber length needing mirror.</value>
        [Unit(Unit.m)]
        public double FiberLengthNeedingMirror
        {
            get { return fiberLengthNeedingMirror; }
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        /// <value></value>
        /// <returns>The error message that explains the reason for the exception, or an empty string("").</returns>
        public override string Message
        {
            get
            {
                // A message supplied by the caller always takes priority over the built-in ones.
                if (!DefaultMessage)
                {
                    return base.Message;
                }

                // Only the fall-in-noise position is checked for NaN. If it is set but the mirror
                // length is NaN, the formatted message shows NaN.
                if (double.IsNaN(fallInNoisePosition))
                {
                    return Properties.Resources.ReflectiveFiberEndNotFoundExceptionMessage;
                }

                Unit unit;
                // Each length is converted to its own display unit, so the two values in the
                // message can be in different units.
                double fin = ConvertLengthValue(fallInNoisePosition, out unit);
                Unit fnm;
                double fnm2 = ConvertLengthValue(fiberLengthNeedingMirror, out fnm);

                return string.Format(
                    CultureInfo.CurrentCulture,
                    Properties.Resources.ReflectiveFiberEndNotFoundExceptionMessageFallInNoisePosition,
                    fin,
                    Ralsanex.Kernos.Convert.ToString(unit),
                    fnm2,
                    Ralsanex.Kernos.Convert.ToString(fnm));
            }
        }
    }
}
