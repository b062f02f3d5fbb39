/*
 * Groups three action objects, one for saving the active trace and one for each wavelength step.
 * They sit behind plain read-write properties with no checks, so each holds its type's default
 * until a caller assigns it.
 */
using System;

namespace Ralsanex.Otdr.F200.UI.Service
{
    public class Actions
    {
        private Action.SaveActiveTrace saveActiveTrace;
        private Action.SetNextWavelength setNextWavelength;
        private Action.SetPreviousWavelength setPreviousWavelength;

        public Actions() { }

        /// <summary>
        /// CLSCompliant(false) marks each property as outside the Common Language Specification, so
        /// CLS-compliant languages are not guaranteed to be able to use it.
        /// </summary>
        [CLSCompliant(false)]
        public Action.SaveActiveTrace SaveActiveTrace
        {
            get
            {
                return saveActiveTrace;
            }

            set
            {
                saveActiveTrace = value;
            }
        }

        [CLSCompliant(false)]
        public Action.SetNextWavelength SetNextWavelength
        {
            get
            {
                return setNextWavelength;
            }

            set
            {
                setNextWavelength = value;
            }
        }

        [CLSCompliant(false)]
        public Action.SetPreviousWavelength SetPreviousWavelength
        {
            get
            {
                return setPreviousWavelength;
            }

            set
            {
                setPreviousWavelength = value;
            }
        }
    }
}
