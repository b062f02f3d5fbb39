/*
 * Adds a read-only test-flow comment group to a measurement's identification data, built from a
 * job file's comments. GetTestFlowCommentFields creates four fields in a fixed order, predefined
 * job comment, job comment, predefined test comment and test comment, then appends the group; each
 * call appends another group.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
     public static class JobComments
    {
        /// <summary>
        /// Returns nothing despite its name; the group is added under the measurement's
        /// Identification entry, which must already exist.
        /// </summary>
        public static void GetTestFlowCommentFields(JobFileData jobFileData, IMeasurement measurement)
        {
            Group testFlow = new Group(Resources.TestFlowComment, new FieldCollection());
            testFlow.Fields.Add(GetTestFlowPredefinedJobCommentField(jobFileData.PredefinedJobComment));
            testFlow.Fields.Add(GetTestFlowJobCommentField(jobFileData.JobComment));
            testFlow.Fields.Add(GetTestFlowPredefinedTestCommentField(jobFileData.PredefinedTestComments));
            testFlow.Fields.Add(GetTestFlowTestCommentField(jobFileData.TestComments));
            measurement.MeasurementData[Resources.Identification].GroupsList.Add(testFlow);
        }

        private static Field GetTestFlowJobCommentField(string jobComment)
        {
            return new Field("TestFlowComment", Resources.Job, jobComment)
            {
                IsReadOnly = true
            };
        }

        private static Field GetTestFlowPredefinedJobCommentField(string predefinedJobComment)
        {
            // Captions of the predefined fields join two resource strings with a space, the Job or
            // Test text followed by the Predefined text.
            return new Field("TestPredefinedJobComment", Resources.Job + " " + Resources.Predefined, predefinedJobComment)
            {
                IsReadOnly = true
            };
        }

        private static Field GetTestFlowTestCommentField(string testComment)
        {
            return new Field("TestFlowTestComment", Resources.Test, testComment)
            {
                IsReadOnly = true
            };
        }

        private static Field GetTestFlowPredefinedTestCommentField(string predefinedTestComment)
        {
            return new Field("TestPredefinedTestComment", Resources.Test + " " + Resources.Predefined, predefinedTestComment)
            {
                IsReadOnly = true
            };
        }
    }
}
