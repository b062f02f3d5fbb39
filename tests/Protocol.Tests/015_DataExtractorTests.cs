using System.IO;
using System.Xml;
using Ralsanex.Protocol.Design.DataExtractor;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 015: the test summary of a report, which goes to the upload folder of the local PCA service (101) when the
    /// ElvoNix environment is registered.
    /// </summary>
    [Collection("PcaCommon")]
    public class DataExtractorTests
    {
        [Fact]
        public void TheTestSummaryIsSavedInTheUploadFolderThePcaServiceNames()
        {
            string upload = Path.Combine(Path.GetTempPath(), "pca-upload-" + Path.GetRandomFileName());
            Directory.CreateDirectory(upload);
            try
            {
                PcaInterfaceTests.WithPcaCommon("<Location>" + upload + "</Location>", () =>
                {
                    TestSummaryHelper helper = TestSummaryHelper.GetInstance();
                    helper.TestSummaryDoc = new XmlDocument();
                    helper.TestSummaryDoc.LoadXml("<test-summary/>");
                    helper.TestSummaryName = "summary.xml";

                    helper.Save();

                    Assert.Equal(upload, TestSummaryHelper.GetPcaDirectoryPath());
                    Assert.True(File.Exists(Path.Combine(upload, "summary.xml")));
                });
            }
            finally
            {
                TestSummaryHelper.GetInstance().ResetTestSummary();
                Directory.Delete(upload, true);
            }
        }
    }
}
