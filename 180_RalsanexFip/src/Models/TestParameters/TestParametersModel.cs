/*
 * Holds one set of test parameters behind ITestParameters, filled either from
 * TestParametersDefaultValue or from another ITestParameters. Flags and magnification are values
 * and are copied. Brightness and Connector are objects whose references are copied, so copies made
 * by the copying constructor or by Clone share them with their source.
 */
using Ralsanex.Fip.Device;

namespace Ralsanex.Fip.Models.TestParameters
{
    public class TestParametersModel : ITestParameters
    {
        public TestParametersModel()
        {            
            // Each default-built model gets its own Brightness and Connector, since the default
            // getters create new objects on every call.
            LoadDefaultValues();
        }

        public TestParametersModel(ITestParameters testParametersModel)
        {
            AutoAnalysis = testParametersModel.AutoAnalysis;
            AutoCapture = testParametersModel.AutoCapture;
            AutoCenter = testParametersModel.AutoCenter;
            AutoFocus = testParametersModel.AutoFocus;
            MagnificationLevel = testParametersModel.MagnificationLevel;
            Brightness = testParametersModel.Brightness;
            Connector = testParametersModel.Connector;
        }

        public bool AutoAnalysis { get; set; }

        public bool AutoCapture { get; set; }

        public bool AutoCenter { get; set; }

        public bool AutoFocus { get; set; }

        public Magnification MagnificationLevel { get; set; }

        public BrightnessModel Brightness { get; set; }

        public ConnectorModel Connector { get; set; }        

        /// <summary>
        /// Changing the clone's Brightness.Value also changes it on the original, because both
        /// point to the same BrightnessModel; assigning a new object to the property keeps them
        /// apart.
        /// </summary>
        public ITestParameters Clone()
        {
            return new TestParametersModel
                       {
                           AutoAnalysis = AutoAnalysis,
                           AutoCapture = AutoCapture,
                           AutoCenter = AutoCenter,
                           AutoFocus = AutoFocus,
                           Brightness = Brightness,
                           MagnificationLevel = MagnificationLevel,
                           Connector = Connector
                       };
        }

        private void LoadDefaultValues()
        {
            AutoAnalysis = TestParametersDefaultValue.AutoAnalysis;
            AutoCapture = TestParametersDefaultValue.AutoCapture;
            AutoCenter = TestParametersDefaultValue.AutoCenter;
            AutoFocus = TestParametersDefaultValue.AutoFocus;
            MagnificationLevel = TestParametersDefaultValue.MagnificationLevel;
            Brightness = TestParametersDefaultValue.Brightness;
            Connector = TestParametersDefaultValue.Connector;
        }
    }
}
