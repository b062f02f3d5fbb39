/*
 * Derives a test file's overall verdict from its measurements and shows it in the file window as
 * localised text. Fail outranks Warning, and Warning outranks Pass. The file is Unknown only when
 * no measurement has a known status, which includes a file with no measurements. For example,
 * statuses {Unknown, Pass} give Pass, because one status is known and none is Fail or Warning.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    internal class OtdrFileStatus
    {
        /// <summary>
        /// The verdict is stored in testFile.Status and then turned into text, so the window text
        /// always matches the stored verdict.
        /// </summary>
        internal static void SetStatusOfFile(ITestFile testFile)
        {
            var allUnknown = true;
            var fail = false;
            var warning = false;
            foreach (IMeasurement measurement in testFile.Measurements)
            {
                if (measurement.Status != Verdict.Unknown)
                {
                    allUnknown = false;
                }
                switch ((Verdict)measurement.Status)
                {
                    case Verdict.Fail:

                        fail = true;
                        break;
                    case Verdict.Warning:

                        warning = true;
                        break;
                }
            }
            if (allUnknown)
            {
                testFile.Status = Verdict.Unknown;
            }
            else
            {
                if (fail)
                {
                    testFile.Status = Verdict.Fail;
                }
                else
                {
                    if (warning)
                    {
                        testFile.Status = Verdict.Warning;
                    }
                    else
                    {
                        testFile.Status = Verdict.Pass;
                    }
                }
            }
            testFile.FileWindowInfo.Status.Value = GetStatus(testFile.Status);
        }

        /// <summary>
        /// Any verdict other than Pass, Fail or Warning is shown as the unknown status text.
        /// </summary>
        internal static string GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Resources.StatusPass;
                case Verdict.Fail:
                    return Resources.StatusFail;
                case Verdict.Warning:
                    return Resources.Warning;
                default:
                    return Resources.StatusUnknown;
            }
        }
    }
}
