/*
 * Builds a bidirectional job model from a test-flow task collection. A task whose job id matches
 * the current model adds a test point to it. A task with another job id replaces the model with a
 * fresh one built from that task. Operator and location names come from the first two entries of
 * the identification's optional-id lists. Each test point carries the task's custom identifiers as
 * a name-to-value dictionary.
 */
using Ralsanex.Catalog.Olm.Services.Interfaces.Exchange;
using System.Collections.Generic;
using System.Linq;
using Task = Ralsanex.TestFlow.NG.Optical.Task;
using TaskCollection = Ralsanex.TestFlow.NG.Optical.TaskCollection;

namespace Ralsanex.Catalog.Olm.Services.Exchange
{
    public class OlmExchangeBidirJobParseService : IOlmExchangeBidirJobParseService
    {
        /// <summary>
        /// IndexA and IndexB pick the A-side and B-side entries (positions 0 and 1) of the operator
        /// and location lists, and GetOptionalId also compares against them.
        /// </summary>
        private int IndexA = 0;
        private int IndexB = 1;

        /// <summary>
        /// Each task with a different job id swaps in a new model and the previous one is not kept,
        /// so the result belongs to the last job id switched to. The model passed in and its
        /// general information must be non-null, because the first comparison reads them.
        /// </summary>
        public BidirJobModel TestFlowTaskBidirModelConvert(TaskCollection taskCollection, BidirJobModel bidirJobModel)
        {
            foreach (Task task in taskCollection)
            {
                if (task.Identification.JobId.Equals(bidirJobModel.BidirJobGeneralInformation.Job))
                {
                    AddTestPoint(task, bidirJobModel);
                }
                else
                {
                    bidirJobModel = GetJob(task);
                }
            }
            return bidirJobModel;
        }

        void AddTestPoint(Task task, BidirJobModel bidirJobModel)
        {
            // Test points are deduplicated on test name, so a task whose name is already present
            // adds nothing, even if its unique id differs.
            if (bidirJobModel.TestPoints.FirstOrDefault(j => j.TestName.Equals(task.Identification.TestName)) == null)
            {
                bidirJobModel.TestPoints.Add(GetTestPoints(task));
            }
        }

        BidirJobModel GetJob(Task task)
        {
            // The new model starts with the triggering task's test point, so that task is not lost
            // when the job changes.
            return new BidirJobModel
            {
                BidirJobGeneralInformation = new BidirJobGeneralInformationModel
                {
                    Job = task.Identification.JobId,
                    Company = task.Identification.Company,
                    Customer = task.Identification.Customer,
                    OperatorA = GetOptionalId(task.Identification.Operators, IndexA),
                    OperatorB = GetOptionalId(task.Identification.Operators, IndexB),
                    LocationA = GetOptionalId(task.Identification.Locations, IndexA),
                    LocationB = GetOptionalId(task.Identification.Locations, IndexB),
                },
                TestPoints = new List<BidirJobTestPoint>
                    {
                        GetTestPoints(task)
                    }
            };
        }

        private BidirJobTestPoint GetTestPoints(Task task)
        {
            return new BidirJobTestPoint
            {
                Id = task.Identification.InternalTestUniqueId.ToString(),
                TestName = task.Identification.TestName,
                IdentifiersValues = GetIdentifiers(task.Identification.TestCustomIdentifiers)
            };
        }

        /// <summary>
        /// For index 0, any non-empty list returns its first name; for index 1, the list needs at
        /// least two entries. Example: operators ["X"] give OperatorA "X" and OperatorB empty.
        /// </summary>
        private string GetOptionalId(TestFlow.NG.Optical.OptionalIdCollection optionalIds, int index)
        {
            if (optionalIds.Any() && index == IndexA)
                return optionalIds[index].Name;

            if (optionalIds.Any() && optionalIds.Count > IndexB)
                return optionalIds[index].Name;
            
            return string.Empty;
        }
       
        private Dictionary<string, string> GetIdentifiers(TestFlow.NG.Optical.OptionalIdCollection identifiers)
        {
            Dictionary<string, string> testPointIdentifiers = new Dictionary<string, string>();

            foreach (TestFlow.NG.Optical.OptionalId customIdentifiers in identifiers)
            {
                // Dictionary.Add throws ArgumentException when two custom identifiers share a
                // name.
                testPointIdentifiers.Add(customIdentifiers.Name, customIdentifiers.Value);
            }
            return testPointIdentifiers;
        }
    }
}
