using System;
using Ralsanex.Kernos;
using Ralsanex.Ppm.Data;
using Xunit;
using KernosConvert = Ralsanex.Kernos.Convert;

namespace PlatformCore.Tests
{
    public class PpmDataTests
    {
        private static void Measure(TestPoint point, Verdict verdict)
        {
            point.Measurement = new Measurement { TestResult = new TestResult { Verdict = verdict } };
        }

        [Fact]
        public void JobNamesItsPointsAndTakesTheirVerdict()
        {
            Job job = Job.Create(new TestPointNaming { Prefix = "P", Start = 1, End = 3 }, Guid.NewGuid());
            Assert.Equal(new[] { "P1", "P2", "P3" }, new[] { job.TestPoints[0].Name, job.TestPoints[1].Name, job.TestPoints[2].Name });
            Assert.Equal(Verdict.NotDone, job.Verdict);

            Measure(job.TestPoints[0], Verdict.Pass);
            Assert.Equal(Verdict.Fail, job.Verdict);

            Measure(job.TestPoints[1], Verdict.Pass);
            Measure(job.TestPoints[2], Verdict.Pass);
            Assert.Equal(Verdict.Pass, job.Verdict);
        }

        [Fact]
        public void ConvertScalesUnitsAndRefusesOtherQuantities()
        {
            Assert.Equal(5000, KernosConvert.ToUnit(5, Unit.km, Unit.m), 6);
            Unit scaled;
            Assert.Equal(5, KernosConvert.ToUnit(0.005, Unit.W, Unit.W, out scaled), 6);
            Assert.Equal(Unit.mW, scaled);
            Assert.Throws<ImpossibleConvertException>(() => KernosConvert.ToUnit(1, Unit.m, Unit.g));
        }

        [Fact]
        public void EachUnitPrintsAndParsesAsItsOwnName()
        {
            // The views print a unit by its name (Convert.ToString) and read it back (UnitParse): two names on one code
            // would print as either.
            foreach (var name in Enum.GetNames(typeof(Unit)))
            {
                var unit = (Unit)Enum.Parse(typeof(Unit), name);
                Assert.Equal(name, unit.ToString());
                Assert.Equal(unit, KernosConvert.UnitParse(KernosConvert.ToString(unit)));
            }
        }

        [Fact]
        public void AFalseFlagClearsItsSetBit()
        {
            Assert.Equal(0xF7, Ralsanex.Ppm.Common.ByteExtensions.AddBool(0xFF, 3, false));
        }
    }
}
