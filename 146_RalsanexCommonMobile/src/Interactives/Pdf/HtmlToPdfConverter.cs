/*
 * Base for HTML-to-PDF converters in which a subclass supplies a conversion task for each call.
 * Convert reserves a temporary path named after the given name plus ".pdf", runs the task on the
 * HTML, and returns the path the task reports.
 */
using Ralsanex.Common.Mobile.Interactives.File;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Ralsanex.Common.Mobile.Interactives.Pdf
{
    public abstract class HtmlToPdfConverter<TStrategy> : IHtmlToPdfConverter
        where TStrategy : IHtmlToPdfConversionTask
    {
        private readonly IFileManager _fileManager;
        /// <summary>
        /// Holds a reference to each conversion task while it runs. The bool values are never read.
        /// </summary>
        private readonly ConcurrentDictionary<TStrategy, bool> _currentKeptAliveTasks;

        protected abstract TStrategy CreateConversionTask();

        protected HtmlToPdfConverter(IFileManager fileManager)
        {
            _fileManager = fileManager;
            _currentKeptAliveTasks = new ConcurrentDictionary<TStrategy, bool>();
        }

        /// <summary>
        /// å°‡ HTML è½‰æ›æˆ PDF æ–‡ä»¶ï¼Œä¸¦å›žå‚³å…¶äºŒé€²ä½å…§å®¹ã€‚
        /// </summary>
        /// <param name="html">æ¬²è½‰æ›ç‚º PDF æ–‡ä»¶çš„ HTML å…§å®¹ã€‚</param>
        /// <param name="pdfFileName">PDF æ–‡ä»¶çš„åç¨±ï¼ˆä¸åŒ…å«å‰¯æª”åï¼‰ã€‚</param>
        public async Task<string> Convert(string html, string pdfFileName)
        {
            var task = CreateConversionTask();
            var pdfFilePath = _fileManager.CreateTemporaryFile($"{pdfFileName}.pdf");
            // A task instance that is already present is not added twice, and the first call to
            // finish removes it. So CreateConversionTask should return a new instance every time.
            _currentKeptAliveTasks.TryAdd(task, false);
            try
            {
                var filePath = await task.Run(html, pdfFilePath);
                return filePath;
            }
            finally
            {
                _currentKeptAliveTasks.TryRemove(task, out _);
            }
        }
    }
}
