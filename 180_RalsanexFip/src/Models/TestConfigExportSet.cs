/*
 * Serializable list of test configuration keys, stored under "testConfigList". When built from an
 * analysis setup, it holds that setup's Key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class TestConfigExportSet : ISerializableInfo
    {
        private const string TestConfigListName = "testConfigList";

        private readonly List<string> _testConfigList;

        public TestConfigExportSet()
        {
            _testConfigList = new List<string>();
        }

        public TestConfigExportSet(AnalysisSetup analysisSetup) : this()
        {
            _testConfigList.Add(analysisSetup.Key);
        }

        /// <summary>
        /// When reading throws SerializationException, the exception is swallowed and the list
        /// stays null, because the readonly field is assigned only inside the try.
        /// </summary>
        protected TestConfigExportSet(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                _testConfigList = info.Get<List<string>>(TestConfigListName);
            }
            catch (SerializationException)
            {
                //Serialization error, possibly due to old export version being loaded, must discard
            }
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(TestConfigListName, _testConfigList);
        }
    }
}
