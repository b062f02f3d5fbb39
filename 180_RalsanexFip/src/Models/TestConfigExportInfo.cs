/*
 * Serializable container that holds the exported analysis setups together with one
 * TestConfigExportSet per setup. Both lists are written and read under the "exportSet" and
 * "analysisSetupList" keys. TestConfigExportFile builds an instance on save and reads
 * AnalysisSetupList back from one on load.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class TestConfigExportInfo : ISerializableInfo
    {
        private const string ExportSetName = "exportSet";
        private const string AnalysisSetupListName = "analysisSetupList";

        private readonly List<TestConfigExportSet> _exportSet;

        public List<AnalysisSetup> AnalysisSetupList { get; private set; }

        /// <summary>
        /// Creates empty lists, so both members are non-null for a default-built instance.
        /// </summary>
        public TestConfigExportInfo()
        {
            _exportSet = new List<TestConfigExportSet>();
            AnalysisSetupList = new List<AnalysisSetup>();
        }

        /// <summary>
        /// The list is kept by reference and must be non-null, since it is iterated. Each setup
        /// yields one export set recording its Key, so three setups give three sets.
        /// </summary>
        public TestConfigExportInfo(List<AnalysisSetup> analysisSetupList)
        {
            _exportSet = new List<TestConfigExportSet>();

            AnalysisSetupList = analysisSetupList;
            foreach (var setup in analysisSetupList)
            {
                _exportSet.Add(new TestConfigExportSet(setup));
            }
        }

        /// <summary>
        /// A SerializationException is passed on to the caller, so a failed load does not yield
        /// an instance with null fields.
        /// </summary>
        protected TestConfigExportInfo(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                _exportSet = info.Get<List<TestConfigExportSet>>(ExportSetName);
                AnalysisSetupList = info.Get<List<AnalysisSetup>>(AnalysisSetupListName);
            }
            catch (SerializationException)
            {
                //Serialization error, possibly due to old export version being loaded, must be reported
                throw;
            }
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(ExportSetName, _exportSet);
            info.AddValue(AnalysisSetupListName, AnalysisSetupList);
        }
    }
}
