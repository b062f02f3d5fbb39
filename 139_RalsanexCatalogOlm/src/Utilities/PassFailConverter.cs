using Ralsanex.TestFlow.NG.Optical;
using Ralsanex.Catalog.Optical;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Catalog.Otdr;

namespace Ralsanex.Catalog.Olm.Utilities
{
    /// <summary>
    /// Provides convenience methods for converting between the different pass/fail enums
    /// </summary>
    public static class PassFailConverter
    {
        /// <summary>
        /// Converts to Verdict 
        /// </summary>
        /// <param name="passFailStatus">The Ralsanex.Catalog.Optical.PassFailStatus value.</param> 
        /// <returns>Returns a Ralsanex.TestFlow.NG.Optical.Verdict value</returns>
        public static Verdict ToVerdict(PassFailStatus passFailStatus)
        {
			Verdict verdict = Verdict.Undefined;

            switch (passFailStatus)
            {
                case PassFailStatus.Fail:
						// Any status not listed here, for example Unknown, falls back to
						// Undefined.
						verdict = Verdict.Fail;
						break;
                case PassFailStatus.Unregistered:
						// Unregistered maps to Uncertain, and back again. Unknown becomes
						// Undefined, and Undefined returns as Unknown, so the two conversions are
						// not exact inverses.
						verdict = Verdict.Uncertain;
                        break;
                case PassFailStatus.Pass:
						verdict = Verdict.Pass;
						break;
            }

            return verdict;
        }

        /// <summary>
        /// Converts to PassFailStatus 
        /// </summary>
        /// <param name="verdict">The Ralsanex.TestFlow.NG.Optical.Verdict value.</param> 
        /// <returns>Returns a Ralsanex.Catalog.Optical.PassFailStatus value</returns>
        public static PassFailStatus ToPassFailStatus(Verdict verdict)
        {
            // Any verdict not listed falls back to Unregistered.
            PassFailStatus 	passFailStatus =  PassFailStatus.Unregistered;
			switch (verdict)
            {
				case Verdict.Fail:
					passFailStatus = PassFailStatus.Fail;
					break;
				case Verdict.Undefined:
					passFailStatus = PassFailStatus.Unknown;
                    break;
				case Verdict.Uncertain:
					passFailStatus = PassFailStatus.Unregistered;
                    break;
				case Verdict.Pass:
					passFailStatus = PassFailStatus.Pass;
					break;
            }

            return passFailStatus;
        }
    }
}
