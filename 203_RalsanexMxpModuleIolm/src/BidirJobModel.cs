/*
 * Holds a bidirectional job as plain serializable objects: a general-information record and a list
 * of test points, each of which may carry one result with a link length, per-wavelength loss and
 * ORL values, direction measure states and a pass/fail status. Constructors create empty
 * collections so callers can add to them at once, while results and link length start null and are
 * set later. The one helper maps a measure state to a pass/fail status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Catalog.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Iolm.Summary;

namespace Ralsanex.Mxp.Module.Iolm
{
    [Serializable]
    class BidirJobGeneralInformationModel
    {
        public string Job { get; set; }
        public string Company { get; set; }
        public string Customer { get; set; }
        public string OperatorA { get; set; }
        public string OperatorB { get; set; }
        public string LocationA { get; set; }
        public string LocationB { get; set; }
        public string Comments { get; set; }
    }

    [Serializable]
    class BidirJobModel
    {
        /// <summary>
        /// Creates the general information and an empty test point list so neither is null on a new
        /// job; the public setters can still replace either with null.
        /// </summary>
        public BidirJobModel()
        {
            BidirJobGeneralInformation = new BidirJobGeneralInformationModel();
            TestPoints = new List<BidirJobTestPoint>();
        }

        public BidirJobGeneralInformationModel BidirJobGeneralInformation { get; set; }

        public List<BidirJobTestPoint> TestPoints { get; set; }

        /// <summary>
        /// Only Done maps to Pass and only Failed maps to Fail. Every other measure state,
        /// including ones added to the enum later, falls to Unknown.
        /// </summary>
        public PassFailStatus ParseStatusFromMeasureState(MeasureState status)
        {
            switch (status)
            {
                case MeasureState.Done:
                    return PassFailStatus.Pass;

                case MeasureState.Failed:
                    return PassFailStatus.Fail;

                default:
                    return PassFailStatus.Unknown;
            }
        }
    }

    [Serializable]
    class BidirJobResult
    {
        /// <summary>
        /// Only the loss and ORL lists are created here; LinkLength and FilePath stay null until
        /// set.
        /// </summary>
        public BidirJobResult()
        {
            LinkLoss = new List<BidirJobResultValue>();
            LinkOrl = new List<BidirJobResultValue>();
        }

        public PassFailStatus Status { get; set; }

        public string FilePath { get; set; }

        public BidirJobResultValue LinkLength { get; set; }

        public List<BidirJobResultValue> LinkLoss { get; set; }

        public List<BidirJobResultValue> LinkOrl { get; set; }

        public MeasureState ABMeasure { get; set; }

        public MeasureState BAMeasure { get; set; }

        public MeasureState BidirMeasure { get; set; }        

        public bool TestComplete { get; set; }
    }

    [Serializable]
    class BidirJobResultValue
    {
        public double Value { get; set; }

        public int Wavelength { get; set; }

        public PassFailStatus Status { get; set; }
    }

    [Serializable]
    class BidirJobTestPoint
    {
        /// <summary>
        /// Each new test point gets a fresh GUID string as Id, so two points with the same test
        /// name are still told apart; Result stays null until a measurement is stored.
        /// </summary>
        public BidirJobTestPoint(string testName)
        {
            Id = Guid.NewGuid().ToString();
            TestName = testName;
            Result = null;
            IdentifiersValues = new Dictionary<string, string>();
        }

        public string TestName { get; set; }

        public string Id { get; set; }

        public BidirJobResult Result { get; set; }

        public Dictionary<string, string> IdentifiersValues { get; set; }

        /// <summary>
        /// Builds a new dictionary with the same pairs, so adding or removing keys in the copy
        /// leaves this point's dictionary untouched; ToDictionary uses the default string comparer,
        /// not any comparer the source may have been built with.
        /// </summary>
        public Dictionary<string, string> CopyIdentifiersValues()
        {
            return IdentifiersValues.ToDictionary(identifier => identifier.Key, identifier => identifier.Value);
        }        
    }
}
