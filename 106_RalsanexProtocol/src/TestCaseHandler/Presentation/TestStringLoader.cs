/*
 * Supplies localized display text for the test case handler. Each member asks the inherited
 * GetString for one resource key from either the test case handler language resources or the
 * design language resources. Properties look up their string on every read and do not cache it.
 * The three methods build their key from a fixed prefix plus the caller's value.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Presentation
{
    public class TestStringLoader : StringLoader, ITestStringLoader
    {
        #region Constructors

        public TestStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        { }

        #endregion Constructors

        #region Methods

        public string GetDurationItem(string testTimerDuration)
        {
            // For example, "Hour" yields the key TestCaseHandler.TestTimer.Duration.Hour, and a
            // null argument formats as empty, which gives a key that ends in the dot.
            return GetString(LanguageTestCaseHandler.ID, String.Format("TestCaseHandler.TestTimer.Duration.{0}", testTimerDuration));
        }

        public string GetTestConditionItem(string testCondition)
        {
            return GetString(LanguageTestCaseHandler.ID, String.Format("TestCaseHandler.TestCondition.{0}", testCondition));
        }

        public string GetLoopbackModes(string loopBackMode)
        {
            return GetString(LanguageTestCaseHandler.ID, String.Format("TestCaseHandler.LoopBackMode.{0}", loopBackMode));
        }

        #endregion Methods

        #region Properties

        public string StartTime
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.StartTime"); }
        }

        public string RunningTimer
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration"); }
        }

        public string Duration
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration"); }
        }

        public string Reset
        {
            // This property and the next three read from LanguageDesign.ID rather than from the
            // test case handler resources.
            get { return GetString(LanguageDesign.ID, "Design.Injection.Reset"); }
        }

        public string TestCondition
        {
            // TestCondition returns the generic Design.Common.Status text rather than a
            // TestCaseHandler key.
            get { return GetString(LanguageDesign.ID, "Design.Common.Status"); }
        }

        public string Disabled
        {
            get { return GetString(LanguageDesign.ID, "Design.Presentation.Disabled"); }
        }

        public string Report
        {
            get { return GetString(LanguageDesign.ID, "Design.Presentation.Report"); }
        }

        public string LoopBackMode
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.SmartLoopBackMode"); }
        }

        #endregion Properties
    }
}
