/*
 * Declares publishing, plus choosing a default template from a priority list.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    public interface ITestTemplatePublisher
    {
        void Publish();

        string GetDefaultTestTemplate(string[] priorityList);
    }
}
