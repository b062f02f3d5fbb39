/*
 * Supplies the strings for the test case screens. Fixed labels are read-only properties, and three
 * methods each map a given duration, test condition or loopback mode string to the string
 * returned.
 */
using Ralsanex.Protocol.Design.Presentation;
namespace Ralsanex.Protocol.TestCaseHandler.Presentation
{
	public interface ITestStringLoader : IStringLoader
	{
		string StartTime { get; }
		string RunningTimer { get; }
		string Duration { get; }
		string Reset { get; }
        string TestCondition { get; }
        string Disabled { get; }
        string Report { get; }
        string LoopBackMode { get; }

		string GetDurationItem(string testTimerDuration);
        string GetTestConditionItem(string testCondition);
        string GetLoopbackModes(string loopBackMode);
	}
}
