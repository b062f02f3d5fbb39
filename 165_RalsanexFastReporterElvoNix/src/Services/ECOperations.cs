/*
 * Wraps a web service's test-report endpoints: checking files out and in, discarding checkouts,
 * downloading, uploading, listing reports and business units, and reading configuration columns.
 * Each endpoint call builds its URL from the shared ecInformation's WebUrl and
 * AuthenticationToken, then sends either a form-encoded POST or a hand-built multipart POST, and
 * deserializes the JSON reply with Newtonsoft into a response model. A status code of "0" means
 * success; most methods report other outcomes through an out errorMessage rather than by throwing.
 * After a successful upload or check-in, the server's conversion status is polled once a second,
 * up to MAX_ITERATION times, until the file's entry settles. The list queries share
 * GetFileTypeFilters and GetColumnFilter, which assemble the filter JSON by string concatenation
 * around serialized RequestInformation objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Ionic.Zip;
using Ralsanex.FastReporter.ContractLayer.Models;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Newtonsoft.Json;
using Ralsanex.FastReporter.Common.UI.Controls;
using System.Linq;
using System.Threading;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The only per-instance state is ecInformation and the MyEvent handler list. Every call is
    /// synchronous and blocks its thread for the whole request, and UploadFile and CheckInFile also
    /// block through their polling sleeps.
    /// </summary>
    public class ECOperations
    {
        #region const data

        /// <summary>
        /// The {0} placeholder receives the web URL, and the token is appended after the trailing
        /// '='. Both CheckOutFile overloads use this template, while the other endpoints build
        /// their URLs inline.
        /// </summary>
        private const string CHECKOUT_API = "{0}/api/testReports/checkout?authToken=";        

        #endregion        

        #region private data        

        /// <summary>
        /// Each request reads WebUrl, AuthenticationToken or LoginName from this object when it
        /// builds that request, so these values must be set before any operation runs.
        /// </summary>
        private ECInformation ecInformation = ECInformation.GetInstance();
        
        #endregion        

        /// <summary>
        /// Raised only through OnMyEvent; no operation in this class raises it by itself.
        /// </summary>
        public event EventHandler MyEvent;        
                
        /// <summary>
        /// Caps the conversion polling in UploadFile and CheckInFile. Each pass sleeps 1000 ms
        /// before querying, so with 10 passes a caller waits about ten seconds plus ten status
        /// requests before giving up.
        /// </summary>
        const int MAX_ITERATION = 10;
        /// <summary>
        /// Checks out one report and saves it as filePath/fileName. The method returns true only
        /// after the server answers with code "0" and the download completes. In every other case
        /// it returns false, with errorMessage holding the reason or staying empty when the reply
        /// lacks Status or Data.
        /// </summary>
        public bool CheckOutFile(string fileName, string filePath, out string errorMessage,string testInstanceId)
        {
            bool succeeded = false;
                        
            errorMessage = string.Empty;

            // The full file path, not the folder, is what gets passed to HasWritePermissionOnDir
            // here.
            string destFilePath = Path.Combine(filePath, fileName);

            if (IoHelper.HasWritePermissionOnDir(destFilePath))
            {
                try
                {
                    // For web URL W, this yields W/api/testReports/checkout?authToken= followed by
                    // the token text, as a query parameter.
                    string sz = string.Format(CHECKOUT_API, ecInformation.WebUrl) + ecInformation.AuthenticationToken;

                    // The body names the report by its test instance id, percent-escaped so that
                    // characters such as '&' or '=' cannot split the form field.
                    string postData = "testInstanceIds[]=" + Uri.EscapeDataString(testInstanceId);
                    // The file name is used as the key only when no instance id is given, and it
                    // goes in a files[] field instead.
                    if (string.IsNullOrEmpty(testInstanceId))
                    {
                        postData = "files[]=" + Uri.EscapeDataString(fileName);
                    }

                    HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                    // ASCII is enough here because EscapeDataString output contains only ASCII
                    // characters, so the byte count equals the string length.
                    var data = Encoding.ASCII.GetBytes(postData);

                    request.ContentType = "application/x-www-form-urlencoded";
                    request.Method = "POST";
                    // int.MaxValue milliseconds is about 24.8 days, so in practice the request and
                    // response wait without a timeout.
                    request.Timeout = int.MaxValue;
                    // The declared length must match the bytes written below exactly, or the
                    // request fails when it is sent.
                    request.ContentLength = data.Length;

                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    var response = (HttpWebResponse)request.GetResponse();
                    using (Stream postStream = response.GetResponseStream())
                    {
                        using (StreamReader postReader = new StreamReader(postStream))
                        {
                            string postResponse = postReader.ReadToEnd();
                            
                            // If the JSON is empty or lacks Status or Data, the outer check fails
                            // and the method returns false with no error text.
                            CheckOutResponse checkOutResponse = JsonConvert.DeserializeObject<CheckOutResponse>(postResponse);

                            if (checkOutResponse != null && checkOutResponse.Status != null && checkOutResponse.Data != null)
                            {
                                // Only the literal string "0" counts as success; any other code
                                // takes the error branch below.
                                if (checkOutResponse != null && checkOutResponse.Status.Code == "0")
                                {
                                    // The reply carries a second URL; the file itself comes from a
                                    // separate GET to this address.
                                    string downloadUrl = checkOutResponse.Data.fileurl;
                                    WebClient client = new WebClient();

                                    // Setting Attributes to Normal clears a read-only flag, which
                                    // would otherwise make File.Delete throw. A previously
                                    // checked-out copy is therefore replaced even if it was marked
                                    // read-only.
                                    if (File.Exists(destFilePath))
                                    {
                                        FileInfo file = new FileInfo(destFilePath);
                                        file.Attributes = FileAttributes.Normal;
                                        File.Delete(destFilePath);
                                    }

                                    try
                                    {
                                        // Any failure of the download is reported as
                                        // InvalidPathError, not as the exception's own message,
                                        // and succeeded stays false.
                                        client.DownloadFile(downloadUrl, destFilePath);
                                        succeeded = true;
                                    }
                                    catch
                                    {
                                        errorMessage = Resources.InvalidPathError;
                                    }
                                }
                                else
                                {
                                    // The server error text is taken from the first per-item
                                    // status entry when one exists, and from the top-level status
                                    // otherwise.
                                    if (checkOutResponse.Data.status.Count > 0)
                                    {
                                        errorMessage = checkOutResponse.Data.status[0].Text;
                                    }
                                    else
                                    {
                                        errorMessage = checkOutResponse.Status.Text;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    errorMessage = exception.Message;
                }
            }
            else
            {
                // No request is sent when the permission check fails.
                errorMessage = Resources.PathAccessDenyError_Message;
            }
            return succeeded;
        }

        /// <summary>
        /// Checks out several reports in one request through the shared worker. The returned object
        /// is never null: it is either the reply's Data or, when no reply data arrives, a fresh
        /// empty CheckOutResponseInfo.
        /// </summary>
        public CheckOutResponseInfo CheckOutFile(string filePath, out string errorMessage, Dictionary<string, string> filesList)
        {
            string sz = string.Format(CHECKOUT_API, ecInformation.WebUrl) + ecInformation.AuthenticationToken;
            CheckOutResponseInfo operationSuccess;
            DonwloadCheckoutFile(filePath, out errorMessage, filesList, sz, out operationSuccess);

            return operationSuccess;
        }

        /// <summary>
        /// Identical to the multi-file CheckOutFile except for the endpoint, so both share
        /// DonwloadCheckoutFile and differ only in the URL passed in.
        /// </summary>
        public CheckOutResponseInfo DownLoadFile(string filePath, out string errorMessage, Dictionary<string, string> filesList)
        {
            // The format string has no placeholders, so the URL is simply the concatenation of web
            // URL, path and token.
            string sz = string.Format(ecInformation.WebUrl + "/api/testReports/download?authToken=" + ecInformation.AuthenticationToken);
            CheckOutResponseInfo operationSuccess;
            DonwloadCheckoutFile(filePath, out errorMessage, filesList, sz, out operationSuccess);

            return operationSuccess;
        }

        /// <summary>
        /// Shared worker for multi-report checkout and download. Only the dictionary's keys are
        /// read, as test instance ids; the values are ignored. When the reply's per-item status
        /// list has more than one entry, the server file is treated as a zip: it is saved as
        /// Multiple.zip, extracted flat into filePath, and then deleted. Otherwise the single file
        /// is saved under the name given in the Content-Disposition header. operationSuccess ends
        /// as the reply's Data on success or on a server error with item statuses, and as an empty
        /// object otherwise.
        /// </summary>
        private void DonwloadCheckoutFile(string filePath, out string errorMessage, Dictionary<string, string> filesList, string mainApi, out CheckOutResponseInfo operationSuccess)
        {
            operationSuccess = new CheckOutResponseInfo();
            errorMessage = string.Empty;

            // The permission check and the pre-delete both use this zip path, even when the
            // single-file branch later saves under another name.
            string destFilePath = Path.Combine(filePath, "Multiple.zip");

            if (IoHelper.HasWritePermissionOnDir(destFilePath))
            {
                try
                {
                    string postData = string.Empty;

                    // Builds one repeated form field per id. For example, keys "a" and "b" give
                    // "testInstanceIds[]=a&testInstanceIds[]=b&" before trimming.
                    foreach (KeyValuePair<string, string> keyValue in filesList)
                    {
                        postData = postData + "testInstanceIds[]=" + Uri.EscapeDataString(keyValue.Key) + "&";
                    }

                    // This trims the trailing separator; escaped ids cannot contain '&', so only
                    // that one character is removed. An empty dictionary leaves an empty body.
                    postData = postData.TrimEnd("&".ToCharArray());                    

                    HttpWebRequest request = WebRequest.Create(mainApi) as HttpWebRequest;

                    var data = Encoding.ASCII.GetBytes(postData);

                    request.ContentType = "application/x-www-form-urlencoded";
                    request.Method = "POST";
                    // As in the single-file checkout, int.MaxValue milliseconds means the request
                    // and response effectively never time out.
                    request.Timeout = int.MaxValue;
                    request.ContentLength = data.Length;

                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    var response = (HttpWebResponse)request.GetResponse();
                    using (Stream postStream = response.GetResponseStream())
                    {
                        using (StreamReader postReader = new StreamReader(postStream))
                        {
                            string postResponse = postReader.ReadToEnd();

                            CheckOutResponse checkOutResponse = JsonConvert.DeserializeObject<CheckOutResponse>(postResponse);

                            // A reply without Status or Data leaves operationSuccess as the empty
                            // object and errorMessage empty.
                            if (checkOutResponse != null && checkOutResponse.Status != null && checkOutResponse.Data != null)
                            {
                                if (checkOutResponse != null && checkOutResponse.Status.Code == "0")
                                {
                                    string downloadUrl = checkOutResponse.Data.fileurl;
                                    WebClient client = new WebClient();

                                    // Clears any leftover Multiple.zip, including a read-only one,
                                    // so the zip download starts from a fresh file.
                                    if (File.Exists(destFilePath))
                                    {
                                        FileInfo file = new FileInfo(destFilePath);
                                        file.Attributes = FileAttributes.Normal;
                                        File.Delete(destFilePath);
                                    }

                                    try
                                    {                                        
                                        // A count above one is the only signal used to decide that
                                        // the server sent an archive. A count of zero or one takes
                                        // the single-file path.
                                        if (checkOutResponse.Data.status.Count > 1)
                                        {
                                            client.DownloadFile(downloadUrl, destFilePath);
                                            // Extraction overwrites existing files in filePath.
                                            // Any exception from UnzipFiles falls to the catch
                                            // below and is reported as InvalidPathError.
                                            UnzipFiles(destFilePath, filePath, true);
                                            // The archive is removed once its entries are
                                            // extracted, so only the report files remain in
                                            // filePath.
                                            File.Delete(destFilePath);
                                        }
                                        else
                                        {
                                            // Download file and use the correct filename.
                                            string receiveFileName = "temp";
                                            using (var wc = new WebClient())
                                            {
                                                // This extra request only reads the response headers
                                                // to learn the server's file name. The file is then
                                                // fetched a second time below.
                                                // The stream is closed unread: left open, it holds one of the two
                                                // connections a client keeps to the server, and the download below waits.
                                                wc.OpenRead(downloadUrl).Close();
                                                // Strips the "attachment; filename=" prefix and the
                                                // quotes. GetFileName then drops any directory part,
                                                // so a header value of "attachment;
                                                // filename=\"report.txt\"" saves the file as
                                                // filePath/report.txt and nowhere else.
                                                receiveFileName = Path.GetFileName(wc.ResponseHeaders["Content-Disposition"].Replace("attachment; filename=", "").Replace("\"", ""));
                                            }
                                           
                                            destFilePath = Path.Combine(filePath, receiveFileName);
                                            // This second GET fetches the body for real, using the
                                            // name learned from the header request above.
                                            client.DownloadFile(downloadUrl, destFilePath);
                                        }

                                        // Data is handed back only after the download finished; if
                                        // the download throws, the caller gets the empty object
                                        // plus InvalidPathError.
                                        operationSuccess = checkOutResponse.Data;
                                    }
                                    catch
                                    {
                                        errorMessage = Resources.InvalidPathError;
                                    }
                                }
                                else
                                {
                                    if (checkOutResponse.Data.status.Count > 0)
                                    {
                                        // On a server error with item statuses, the first item's
                                        // text becomes the message, and Data is still returned so
                                        // callers can inspect the status of each item.
                                        errorMessage = checkOutResponse.Data.status[0].Text;
                                        operationSuccess = checkOutResponse.Data;
                                    }
                                    else
                                    {
                                        errorMessage = checkOutResponse.Status.Text;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    errorMessage = exception.Message;
                }
            }
            else
            {
                errorMessage = Resources.PathAccessDenyError_Message;
            }
        }


        /// <summary>
        /// Extracts every entry flat into folderPath, overwriting existing files when overwriteFiles
        /// is set. The zip's own flatten setting is put back afterwards. Returns false if the zip or
        /// the folder is missing.
        /// </summary>
        public bool UnzipFiles(string zipFileName, string folderPath, bool overwriteFiles)
        {
            // Stays false when either path is missing; nothing is extracted in that case and no
            // exception is raised.
            bool success = false;

            try
            {
                //Check if both file and path exist.
                if (File.Exists(zipFileName) && Directory.Exists(folderPath))
                {
                    using (var zip = ZipFile.Read(zipFileName))
                    {
                        // The archive's own flatten setting is saved here so it can be put back
                        // after the forced flat extraction below.
                        var option = zip.FlattenFoldersOnExtract;
                        zip.FlattenFoldersOnExtract = true;
                        // With flattening on, folder paths inside the archive are dropped, so two
                        // entries with the same file name in different folders land on the same
                        // target. With DoNotOverwrite, existing targets are left as they are.
                        zip.ExtractAll(folderPath, overwriteFiles ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite);
                        zip.FlattenFoldersOnExtract = option;

                        success = true;
                    }
                }
            }
            catch (Exception err)
            {
                // Exceptions from reading or extracting go to the caller. DonwloadCheckoutFile
                // catches them and reports InvalidPathError.
                throw err;
            }
            return success;
        }

        /// <summary>
        /// Releases a checkout on the server. The local file is neither read nor changed; the
        /// write-permission check on filePath/fileName only decides whether the request is sent.
        /// Returns true only for status code "0".
        /// </summary>
        public bool DiscardCheckOutFile(string fileName, string filePath, out string errorMessage,string testInstanceId)
        {
            bool succeeded = false;            
            
            errorMessage = string.Empty;



            if (IoHelper.HasWritePermissionOnDir(Path.Combine(filePath, fileName)))
            {
                try
                {
                    // Same URL shape as the other endpoints, with the discard path and the token
                    // as a query parameter.
                    string sz = string.Format(ecInformation.WebUrl + "/api/testReports/discard?authToken=" + ecInformation.AuthenticationToken);

                    // Uses the same key choice as CheckOutFile: the escaped instance id, or a
                    // files[] entry with the file name when testInstanceId is empty.
                    string postData = "testInstanceIds[]=" + Uri.EscapeDataString(testInstanceId);
                    if (string.IsNullOrEmpty(testInstanceId))
                    {
                        postData = "files[]=" + Uri.EscapeDataString(fileName);
                    }             

                    HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                    var data = Encoding.ASCII.GetBytes(postData);

                    request.ContentType = "application/x-www-form-urlencoded";
                    request.Method = "POST";
                    // As elsewhere, this effectively disables the timeout.
                    request.Timeout = int.MaxValue;
                    request.ContentLength = data.Length;

                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    var response = (HttpWebResponse)request.GetResponse();
                    using (Stream postStream = response.GetResponseStream())
                    {
                        using (StreamReader postReader = new StreamReader(postStream))
                        {
                            string postResponse = postReader.ReadToEnd();                            
                            
                            DiscardCheckOutResponse discardCheckOutResponse = JsonConvert.DeserializeObject<DiscardCheckOutResponse>(postResponse);

                            // The reply model spells its data member in lowercase and treats it as
                            // an indexed list of messages, unlike CheckOutResponse.
                            if (discardCheckOutResponse != null && discardCheckOutResponse.Status != null && discardCheckOutResponse.data != null)
                            {
                                if (discardCheckOutResponse.Status.Code == "0")
                                {
                                    succeeded = true;
                                }
                                else
                                {
                                    // The error text comes from the first entry in data. A reply
                                    // without Status or data leaves errorMessage empty and the
                                    // result false.
                                    errorMessage = discardCheckOutResponse.data[0].Text;
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    errorMessage = exception.Message;
                }
            }
            else
            {
                errorMessage = Resources.PathAccessDenyError_Message;
            }
            return succeeded;
        }

        /// <summary>
        /// Uploads a local file as multipart form data and then waits for the server's conversion
        /// result. files is a single full path; only its bare name is sent as the file name. The
        /// body has four parts, in order: comment text, the file name as plain text, buId, and the
        /// file content. Success needs status code "0" and then a conversion entry with code "0"
        /// found within MAX_ITERATION polls.
        /// </summary>
        public bool UploadFile(string files, string comments, out string errorMessage,string buId)
        {
            bool succeeded = false;
            errorMessage = string.Empty;            
            try
            {
                string sz = string.Format(ecInformation.WebUrl + "/api/testReports/upload?authToken=" + ecInformation.AuthenticationToken);

                string postData = "comment=" + comments + "&file[]=" + Path.GetFileName(files);

                HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                // A fixed delimiter between parts; the Content-Type header announces it so the
                // server can split the body.
                String boundary = "myFileUplodBoundry";
                byte[] data = Encoding.ASCII.GetBytes(postData);

                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Method = "POST";

                // Written before each of the four parts: a line break, two dashes plus the
                // boundary, and another line break that ends the delimiter line.
                String strDash = Environment.NewLine + "--" + boundary + Environment.NewLine;
                byte[] bytDash = Encoding.ASCII.GetBytes(strDash);

                // The closing delimiter adds "--" after the boundary, which tells the server that
                // no part follows.
                String strEnd = Environment.NewLine + "--" + boundary + "--" + Environment.NewLine;
                byte[] bytEnd = Encoding.ASCII.GetBytes(strEnd);

                // Each part header is followed by an empty line, made of the two NewLines, before
                // the part's value, as multipart form data requires.
                String strComments = "Content-Disposition: form-data; name=\"comment\"" + Environment.NewLine + Environment.NewLine + comments + "";
                String strFilePath = "Content-Disposition: form-data; name=\"file[]\"" + Environment.NewLine + Environment.NewLine + Path.GetFileName(files) + "";
                String strBuId = "Content-Disposition: form-data; name=\"buId\"" + Environment.NewLine + Environment.NewLine + buId + "";
                // Encoding.ASCII turns each character it cannot represent into '?', so the comment
                // and buId lose any non-ASCII text. The lengths used below are measured on these
                // encoded arrays, so they still match what is written.
                byte[] bytComments = Encoding.ASCII.GetBytes(strComments);
                byte[] bytFilePath = Encoding.ASCII.GetBytes(strFilePath);
                byte[] bytbuId = Encoding.ASCII.GetBytes(strBuId);

                // Header for the file part; the raw file bytes follow directly after the blank
                // line.
                String strFormItem = "Content-Disposition: form-data; name=\"file[]\"; filename=\"" + Path.GetFileName(files)  + "\"" + Environment.NewLine + "Content-Type:application/octet-stream" + Environment.NewLine + Environment.NewLine;
                byte[] bytFormItem = Encoding.ASCII.GetBytes(strFormItem);

                // With buffering off, the body is streamed as written instead of held in memory.
                // ContentLength must therefore be set before GetRequestStream and must equal the
                // total bytes written.
                request.AllowWriteStreamBuffering = false;
                // Adds up every write below: four delimiters, three field parts, the file part
                // header, the file's size on disk and the closing delimiter. For example,
                // delimiters of 22 bytes give 88, plus the other pieces.
                request.ContentLength = bytDash.Length * 4 + bytComments.Length + bytFilePath.Length + bytbuId.Length + bytFormItem.Length + new FileInfo(files).Length + bytEnd.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytComments, 0, bytComments.Length);

                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytFilePath, 0, bytFilePath.Length);

                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytbuId, 0, bytbuId.Length);

                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytFormItem, 0, bytFormItem.Length);
                    // Read returns 0 only at end of file, which ends the copy loop; each pass
                    // writes exactly the number of bytes read.
                    int readLength = 0;

                    // prepare a buffer.
                    byte[] buffer = new byte[1024];
                    using (var fileStream = new FileStream(files, FileMode.Open, FileAccess.Read))
                    {
                        while ((readLength = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            stream.Write(buffer, 0, readLength);
                        }
                    }
                    // The closing delimiter is written last, after the file content, and is
                    // counted in ContentLength above.
                    stream.Write(bytEnd, 0, bytEnd.Length);
                }

                var response = (HttpWebResponse)request.GetResponse();
                using (Stream postStream = response.GetResponseStream())
                {
                    using (StreamReader postReader = new StreamReader(postStream))
                    {
                        string postResponse = postReader.ReadToEnd();
                        // Every "[]" is rewritten as "{}", so an empty array such as "data":[]
                        // deserializes into an empty object instead of failing the parse into
                        // CheckInResponse.
                        if (postResponse.Contains("[]"))
                        {
                            postResponse = postResponse.Replace("[]", "{}");
                        }
                            CheckInResponse checkInResponse = JsonConvert.DeserializeObject<CheckInResponse>(postResponse);

                            // An empty or rejected upload, meaning no data or a count of 0, falls
                            // through to the else-if below and reports the status text.
                            if (checkInResponse != null && checkInResponse.status != null && checkInResponse.data != null && checkInResponse.data.count > 0)
                            {
                                if (checkInResponse.status.Code == "0")
                                {
                                    ConversionInfo conversionInfo = null;
                                    int iterationCount = 0;
                                    do
                                    {
                                        // The sleep comes before each query, so even the first
                                        // status check waits one second after the upload reply.
                                        Thread.Sleep(1000);
                                        // Matches on the bare file name and skips entries whose
                                        // status code is "2", so polling goes on while the only
                                        // matching entry has that code. Null entries and entries
                                        // without a status are ignored.
                                        IEnumerable<ConversionInfo> conversionInfoList = GetConversionStatus().Where(c=>c!=null && c.fileName == Path.GetFileName(files) && c.status!=null && c.status.Code != "2");
                                        if (conversionInfoList != null)
                                        {
                                            // If several entries match, the last one in the
                                            // server's order wins.
                                            foreach (ConversionInfo conInfo in conversionInfoList)
                                            {
                                                conversionInfo = conInfo;
                                            }
                                        }

                                        // The loop ends as soon as an entry is found or after
                                        // MAX_ITERATION passes, whichever comes first.
                                        iterationCount = iterationCount + 1;

                                    }while (conversionInfo == null && iterationCount < MAX_ITERATION);

                                    // If no finished entry was found, succeeded stays false and
                                    // errorMessage stays empty. Callers see a failure with no
                                    // text.
                                    if (conversionInfo != null)
                                    {
                                        // Any code other than "0", among entries that passed the
                                        // filter, becomes the fixed conversion error message.
                                        if (conversionInfo.status.Code == "0")
                                        {
                                            succeeded = true;
                                        }
                                        else
                                        {
                                            errorMessage = "Could not upload. Error in MXP Conversion.";
                                        }
                                    }

                                }
                                else
                                {
                                    // When the upload itself is refused, the first item of
                                    // data.list supplies the message.
                                    errorMessage = checkInResponse.data.list[0].Text;
                                }
                            }
                            else if(checkInResponse.status != null)
                            {
                                errorMessage = checkInResponse.status.Text;
                            }
                    }
                }
            }
            catch(Exception exception)
            {
                errorMessage = exception.Message;
            }
            return succeeded;
        }

        /// <summary>
        /// Sends the same four-part multipart body as UploadFile to the check-in endpoint and runs
        /// the same conversion polling. Unlike UploadFile, the reply is parsed without the "[]"
        /// rewrite, success needs only non-null data with no count check, and a reply missing
        /// status or data leaves errorMessage empty.
        /// </summary>
        internal bool CheckInFile(string files, string comments, out string errorMessage,string buid)
        {
            errorMessage = string.Empty;
            bool succeeded = false;
            
            errorMessage = string.Empty;
            try
            {
                string sz = string.Format(ecInformation.WebUrl + "/api/testReports/checkin?authToken=" + ecInformation.AuthenticationToken);

                string postData = "comment=" + comments + "&file[]=" + Path.GetFileName(files);

                HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                String boundary = "myFileUplodBoundry";
                byte[] data = Encoding.ASCII.GetBytes(postData);                

                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Method = "POST";

                String strDash = Environment.NewLine + "--" + boundary + Environment.NewLine;
                byte[] bytDash = Encoding.ASCII.GetBytes(strDash);

                String strEnd = Environment.NewLine + "--" + boundary + "--" + Environment.NewLine;
                byte[] bytEnd = Encoding.ASCII.GetBytes(strEnd);

                String strComments = "Content-Disposition: form-data; name=\"comment\"" + Environment.NewLine + Environment.NewLine + comments + "";
                String strFilePath = "Content-Disposition: form-data; name=\"file[]\"" + Environment.NewLine + Environment.NewLine + Path.GetFileName(files) + "";
                String strBuId = "Content-Disposition: form-data; name=\"buId\"" + Environment.NewLine + Environment.NewLine + buid + "";
                byte[] bytComments = Encoding.ASCII.GetBytes(strComments);
                byte[] bytFilePath = Encoding.ASCII.GetBytes(strFilePath);
                byte[] bytbuId = Encoding.ASCII.GetBytes(strBuId);

                String strFormItem = "Content-Disposition: form-data; name=\"file[]\"; filename=\"" + Path.GetFileName(files) + "\"" + Environment.NewLine + "Content-Type:application/octet-stream" + Environment.NewLine + Environment.NewLine;
                byte[] bytFormItem = Encoding.ASCII.GetBytes(strFormItem);



                request.AllowWriteStreamBuffering = false;
                // Same length arithmetic as in UploadFile: the total must equal the four
                // delimiters, three field parts, file header, file size and closing delimiter
                // written below.
                request.ContentLength = bytDash.Length * 4 + bytComments.Length + bytFilePath.Length + bytbuId.Length + bytFormItem.Length + new FileInfo(files).Length + bytEnd.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytComments, 0, bytComments.Length);

                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytFilePath, 0, bytFilePath.Length);

                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytbuId, 0, bytbuId.Length);

                    stream.Write(bytDash, 0, bytDash.Length);
                    stream.Write(bytFormItem, 0, bytFormItem.Length);
                    int readLength = 0;

                    // prepare a buffer.
                    byte[] buffer = new byte[1024];
                    using (var fileStream = new FileStream(files, FileMode.Open, FileAccess.Read))
                    {
                        while ((readLength = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            stream.Write(buffer, 0, readLength);
                        }
                    }
                    stream.Write(bytEnd, 0, bytEnd.Length);
                }

                var response = (HttpWebResponse)request.GetResponse();
                using (Stream postStream = response.GetResponseStream())
                {
                    using (StreamReader postReader = new StreamReader(postStream))
                    {
                        string postResponse = postReader.ReadToEnd();                        
                            // Parsed as received; an empty array in the reply is not rewritten
                            // here as it is in UploadFile.
                            CheckInResponse checkInResponse = JsonConvert.DeserializeObject<CheckInResponse>(postResponse);

                            if (checkInResponse != null && checkInResponse.status != null && checkInResponse.data != null)
                            {
                                if (checkInResponse.status.Code == "0")
                                {
                                    ConversionInfo conversionInfo = null;
                                    int iterationCount = 0;
                                    do
                                    {
                                        Thread.Sleep(1000);
                                        // Same selection as the Where call in UploadFile: matching
                                        // bare file name and a status code other than "2".
                                        IEnumerable<ConversionInfo> conversionInfoList = from conversionInformation in GetConversionStatus()
                                                                                where conversionInformation.fileName == Path.GetFileName(files) && conversionInformation.status != null && conversionInformation.status.Code != "2"
                                                                                select conversionInformation;
                                        if (conversionInfoList != null)
                                        {
                                            // As in UploadFile, the last matching entry in the
                                            // server's order is the one kept.
                                            foreach (ConversionInfo conInfo in conversionInfoList)
                                            {
                                                conversionInfo = conInfo;
                                            }
                                        }

                                        iterationCount = iterationCount + 1;

                                    } while (conversionInfo == null && iterationCount < MAX_ITERATION);


                                    if (conversionInfo != null)
                                    {                                        
                                            if (conversionInfo.status.Code == "0")
                                            {
                                                succeeded = true;
                                                
                                            }
                                            else
                                            {
                                                errorMessage = "Could not upload. Error in MXP Conversion.";
                                            }                                                                           
                                    }

                                }
                                else
                                {
                                    // A non-zero status code takes its message from the first item
                                    // of data.list.
                                    errorMessage = checkInResponse.data.list[0].Text;
                                }
                        }
                    }
                }
            }
            catch(Exception exception)
            {
                errorMessage = exception.Message;
            }
            return succeeded;
        }

        /// <summary>
        /// Downloads one report into filePath/fileName through the download endpoint. The request
        /// and reply handling match the single-file CheckOutFile, but an existing file at the
        /// target is not cleared first; the WebClient call writes straight to that path.
        /// </summary>
        internal bool DownLoadFile(string fileName, string filePath, out string errorMessage, string testInstanceId)
        {
            bool succeeded = false;
            
            errorMessage = string.Empty;

            string destFilePath = Path.Combine(filePath, fileName);

            if (IoHelper.HasWritePermissionOnDir(destFilePath))
            {
                try
                {
                    string sz = string.Format(ecInformation.WebUrl + "/api/testReports/download?authToken=" + ecInformation.AuthenticationToken);
                    // The instance id is preferred; when testInstanceId is empty, the escaped file
                    // name is sent in a files[] field instead.
                    string postData = "testInstanceIds[]=" + Uri.EscapeDataString(testInstanceId);
                    if (string.IsNullOrEmpty(testInstanceId))
                    {
                        postData = "files[]=" + Uri.EscapeDataString(fileName);
                    }

                    HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;                    

                    var data = Encoding.ASCII.GetBytes(postData);

                    request.ContentType = "application/x-www-form-urlencoded";
                    request.Method = "POST";
                    request.Timeout = int.MaxValue;
                    request.ContentLength = data.Length;

                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    var response = (HttpWebResponse)request.GetResponse();
                    using (Stream postStream = response.GetResponseStream())
                    {
                        using (StreamReader postReader = new StreamReader(postStream))
                        {
                            string postResponse = postReader.ReadToEnd();
                            
                            CheckOutResponse checkOutResponse = JsonConvert.DeserializeObject<CheckOutResponse>(postResponse);

                            if (checkOutResponse != null && checkOutResponse.Status != null && checkOutResponse.Data != null)
                            {
                                if (checkOutResponse.Status.Code == "0")
                                {
                                    string downloadUrl = checkOutResponse.Data.fileurl;
                                    WebClient client = new WebClient();

                                    try
                                    {
                                        // Download errors are reported as InvalidPathError and
                                        // leave succeeded false.
                                        client.DownloadFile(downloadUrl, destFilePath);
                                        succeeded = true;
                                    }
                                    catch
                                    {
                                        errorMessage = Resources.InvalidPathError;
                                    }
                                }
                                else
                                {
                                    // Error text follows the same fallback as the other download
                                    // methods: first item status, then the top-level status.
                                    if (checkOutResponse.Data.status.Count > 0)
                                    {
                                        errorMessage = checkOutResponse.Data.status[0].Text;
                                    }
                                    else
                                    {
                                        errorMessage = checkOutResponse.Status.Text;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    errorMessage = exception.Message;
                }
            }
            else
            {
                errorMessage = Resources.PathAccessDenyError_Message;
            }
            return succeeded;
        }

        /// <summary>
        /// Fetches the column configuration with a GET. Unlike the list methods, it catches
        /// nothing, so network and parse errors reach the caller.
        /// </summary>
        internal List<Column> GetConfigurations()
        {
            var request = WebRequest.Create(string.Format(ecInformation.WebUrl + "/api/testReports/config?authToken=" + ecInformation.AuthenticationToken)) as HttpWebRequest;

            // No body is sent with this GET, so this content type does not shape the request
            // payload.
            request.ContentType = "application/x-www-form-urlencoded";            
            request.Method = "GET";            

            List<Column> columns = null;
            //Get the response here and  populate the the column information.
            var response = (HttpWebResponse)request.GetResponse();
            using (Stream postStream = response.GetResponseStream())
            {
                using (StreamReader postReader = new StreamReader(postStream))
                {
                    string postResponse = postReader.ReadToEnd();
                    ConfigurationResponse configurationResponse = JsonConvert.DeserializeObject<ConfigurationResponse>(postResponse);

                    // The column list is returned exactly as deserialized and may be null when the
                    // reply has no column member.
                    columns = configurationResponse.column;
                }
            }

            return columns;
        }

        /// <summary>
        /// Used only by the polling loops. Returns the server's conversion entries, or null when
        /// the request fails, when any exception is thrown, or when the reply has no data.
        /// </summary>
        private List<ConversionInfo> GetConversionStatus()
        {
            List<ConversionInfo> conversionInfoList = null;
            try
            {
                var request = WebRequest.Create(string.Format(ecInformation.WebUrl + "/api/testReports/conversion/status?authToken=" + ecInformation.AuthenticationToken)) as HttpWebRequest;

                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "GET";                

                var response = (HttpWebResponse)request.GetResponse();
                using (Stream postStream = response.GetResponseStream())
                {
                    using (StreamReader postReader = new StreamReader(postStream))
                    {
                        string postResponse = postReader.ReadToEnd();
                        // Same rewrite as in UploadFile: empty arrays become empty objects so the
                        // reply can deserialize into ConversionResponse.
                        if (postResponse.Contains("[]"))
                        {
                            postResponse = postResponse.Replace("[]", "{}");
                        }
                        ConversionResponse conversionResponse = JsonConvert.DeserializeObject<ConversionResponse>(postResponse);
                        if (conversionResponse != null && conversionResponse.data != null)
                        {
                            conversionInfoList = conversionResponse.data;
                        }
                    }
                }
            }
            catch(Exception)
            {
                
            }

            return conversionInfoList;
        }

        /// <summary>
        /// Returns one page of reports, from start with up to limit items, plus the server's total
        /// count through totalCount. Any failure is swallowed and yields null with totalCount 0.
        /// </summary>
        internal List<MeasurementFile> GetFilesList(int start, int limit, out int totalCount, List<string> measurementType, DateRange dateRange, string sortBy, string order, string fileFilter, List<string> buList)
        {            
            totalCount = 0;            
            
            List<MeasurementFile> measurementFiles = null;

            try
            {
                // The filter is built before sortBy is remapped below, so GetColumnFilter still
                // sees the Identifier names and picks the right search fields.
                string filter = GetFileTypeFilters(measurementType, dateRange, fileFilter, sortBy, buList);

                string sz = string.Format(ecInformation.WebUrl + "/api/testReports/list?authToken=" + ecInformation.AuthenticationToken);                               

                // Maps the column names used for sorting to the server's sort keys.
                // Identifier1Value becomes cable_id and Identifier2Value becomes fiber_id, while
                // Identifiers 3 to 5 all sort by jobid. Any other name is sent unchanged.
                if (sortBy == "Identifier2Value")
                {
                    sortBy = "fiber_id";
                }
                else if (sortBy == "Identifier1Value")
                {
                    sortBy = "cable_id";
                }
                else if(sortBy == "Identifier3Value" || sortBy == "Identifier4Value" || sortBy == "Identifier5Value")
                {
                    sortBy = "jobid";
                }                               

                // The filter JSON goes into the body unescaped. Only '&' inside business-unit
                // names is pre-escaped, in GetFileTypeFilters, because a raw '&' would start a new
                // form field.
                string postData = string.Concat("filter=", filter, "&sortBy=", sortBy, "&sortDir=", order, "&start=", start, "&limit=", limit);

                HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                var data = Encoding.ASCII.GetBytes(postData);

                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";                
                request.ContentLength = data.Length;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                var response = (HttpWebResponse)request.GetResponse();

                using (Stream postStream = response.GetResponseStream())
                {
                    using (StreamReader postReader = new StreamReader(postStream))
                    {
                        string postResponse = postReader.ReadToEnd();
                        FileListResponseInfo fileListResponeInfo = JsonConvert.DeserializeObject<FileListResponseInfo>(postResponse);
                        if (fileListResponeInfo != null && fileListResponeInfo.data != null)
                        {
                            // totalCount is the server's overall match count, which can exceed the
                            // number of items in this page.
                            measurementFiles = fileListResponeInfo.data.list;
                            totalCount = fileListResponeInfo.data.count;
                        }
                    }
                }
            }
            catch
            { }

            return measurementFiles;

        }

        /// <summary>
        /// Returns the business units in a single request with start 0 and limit 100. No further
        /// pages are requested, so at most the first 100 come back, and any failure yields null.
        /// </summary>
        internal List<BUDetails> GetBuList()
        {
            int start = 0;
            int limit = 100;
            List<BUDetails> buDetails = null;

            try
            {
                string sz = string.Format(ecInformation.WebUrl + "/api/businessUnits/list?authToken=" + ecInformation.AuthenticationToken);

                string postData = "start=" + start + "&limit=" + limit;

                HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                var data = Encoding.ASCII.GetBytes(postData);

                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.ContentLength = data.Length;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                var response = (HttpWebResponse)request.GetResponse();

                using (Stream postStream = response.GetResponseStream())
                {
                    using (StreamReader postReader = new StreamReader(postStream))
                    {
                        string postResponse = postReader.ReadToEnd();
                        BUListReponseInfo fileListResponeInfo = JsonConvert.DeserializeObject<BUListReponseInfo>(postResponse);
                        if (fileListResponeInfo != null && fileListResponeInfo.data != null)
                        {
                            buDetails = fileListResponeInfo.data.list;
                        }
                    }
                }
            }
            catch
            { }

            return buDetails;

        }

        /// <summary>
        /// Finds the caller's own checked-out copies of a file. The two criteria, exact file name
        /// and check_out_to_link equal to the login name, are both joined with AND, and at most 25
        /// results are returned. Here the file name is percent-escaped before it is placed in the
        /// JSON, unlike in GetFilesListByFileName.
        /// </summary>
        internal List<MeasurementFile> GetCheckOutFilesListByFileName(string fileName)
        {            
            int start = 0;
            int limit = 25;
            List<MeasurementFile> measurementFiles = null;
            try
            {
                List<RequestInformation> requests = new List<RequestInformation>();

                RequestInformation requestInformation = new RequestInformation();
                requestInformation.criteria = "FileName";
                requestInformation.operation = "exact_match";
                requestInformation.fromValue = Uri.EscapeDataString(fileName);
                requestInformation.groupCondition = "AND";
                requestInformation.toValue = "";

                requests.Add(requestInformation);

                RequestInformation requestLoginName = new RequestInformation();
                requestLoginName.criteria = "check_out_to_link";
                requestLoginName.operation = "exact_match";
                requestLoginName.fromValue = ecInformation.LoginName;
                requestLoginName.groupCondition = "AND";
                requestLoginName.toValue = "";

                requests.Add(requestLoginName);

                // Serializing the list yields a JSON array with one object for each criterion, in
                // the order they were added.
                string filter = JsonConvert.SerializeObject(requests);

                string sz = string.Format(ecInformation.WebUrl + "/api/testReports/list?authToken=" + ecInformation.AuthenticationToken);
                               

                string postData = "filter=" + filter + "&start=" + start + "&limit=" + limit;

                HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                var data = Encoding.ASCII.GetBytes(postData);

                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.ContentLength = data.Length;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                var response = (HttpWebResponse)request.GetResponse();

                using (Stream postStream = response.GetResponseStream())
                {
                    using (StreamReader postReader = new StreamReader(postStream))
                    {
                        string postResponse = postReader.ReadToEnd();
                        FileListResponseInfo fileListResponeInfo = JsonConvert.DeserializeObject<FileListResponseInfo>(postResponse);
                        if (fileListResponeInfo != null && fileListResponeInfo.data != null)
                        {
                            measurementFiles = fileListResponeInfo.data.list;                            
                        }
                    }
                }
            }
            catch
            { }

            return measurementFiles;

        }

        /// <summary>
        /// Like GetCheckOutFilesListByFileName but without the login-name criterion. The file name
        /// goes into the filter unescaped, and at most 25 results are returned, with null on any
        /// failure.
        /// </summary>
        internal List<MeasurementFile> GetFilesListByFileName(string fileName)
        {
            int start = 0;
            int limit = 25;
            List<MeasurementFile> measurementFiles = null;
            try
            {
                List<RequestInformation> requests = new List<RequestInformation>();
                
                RequestInformation requestInformation = new RequestInformation();
                requestInformation.criteria = "FileName";
                requestInformation.operation = "exact_match";
                requestInformation.fromValue = fileName;
                requestInformation.groupCondition = "AND";
                requestInformation.toValue = "";

                requests.Add(requestInformation);

                string filter = JsonConvert.SerializeObject(requests);

                string sz = string.Format(ecInformation.WebUrl + "/api/testReports/list?authToken=" + ecInformation.AuthenticationToken);
                                           
                string postData = "filter=" + filter + "&start=" + start + "&limit=" + limit;

                HttpWebRequest request = WebRequest.Create(sz) as HttpWebRequest;

                var data = Encoding.ASCII.GetBytes(postData);

                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.ContentLength = data.Length;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                var response = (HttpWebResponse)request.GetResponse();

                using (Stream postStream = response.GetResponseStream())
                {
                    using (StreamReader postReader = new StreamReader(postStream))
                    {
                        string postResponse = postReader.ReadToEnd();
                        FileListResponseInfo fileListResponeInfo = JsonConvert.DeserializeObject<FileListResponseInfo>(postResponse);
                        if (fileListResponeInfo != null && fileListResponeInfo.data != null)
                        {
                            measurementFiles = fileListResponeInfo.data.list;
                        }
                    }
                }
            }
            catch
            { }

            return measurementFiles;

        }

        /// <summary>
        /// Builds the filter string for GetFilesList: a JSON array that can hold a column-search
        /// object, a date criterion, a test-type group and a business-unit group. Each group is an
        /// object with numbered keys "0", "1" and so on, plus its own groupCondition of AND. Within
        /// a group, every criterion except the last carries OR, and the last carries AND.
        /// </summary>
        private string GetFileTypeFilters(List<string> measurementTypes, DateRange dateRange, string fileFilter, string coloumn, List<string> selectedBu)
        {
            List<RequestInformation> requests = new List<RequestInformation>();
            string filterInfo = string.Empty;

            // A null list means all types, so these 12 defaults are used. An explicit list filters
            // to exactly the types it contains.
            if (measurementTypes == null)
            {
                measurementTypes = new List<string>();
                measurementTypes.Add("OTDR");
                measurementTypes.Add("OTDR Bidir");
                measurementTypes.Add("CD");
                measurementTypes.Add("iOLM");
                measurementTypes.Add("iOLM Bidir");
                measurementTypes.Add("FIP");
                measurementTypes.Add("FasTesT");
                measurementTypes.Add("IL");
                measurementTypes.Add("ORL");
                measurementTypes.Add("OPM");
                measurementTypes.Add("PMD");
                measurementTypes.Add("PPM");                
            }
            int counter = 0;
            foreach (string measurementType in measurementTypes)
            {
                RequestInformation requestInformation = new RequestInformation();
                requestInformation.criteria = "TestType";
                requestInformation.operation = "exact_match";
                requestInformation.fromValue = measurementType;

                // Example for the types OTDR and CD: OTDR gets OR and CD gets AND, giving
                // {"0":{...OTDR...},"1":{...CD...}, "groupCondition": "AND"}.
                if (counter == measurementTypes.Count - 1)
                {
                    requestInformation.groupCondition = "AND";
                }
                else
                {
                    requestInformation.groupCondition = "OR";
                }

                requestInformation.toValue = "";

                string json = "\"" + counter + "\":" + JsonConvert.SerializeObject(requestInformation) + ",";

                counter++;
                filterInfo = filterInfo + json;
            }
            
            // This removes the final comma and closes the object with the group's own condition.
            filterInfo = "{" + filterInfo.TrimEnd(",".ToCharArray()) +", \"groupCondition\": \"AND\"  }";
            counter = 0;
            string processfilterInfo = string.Empty;
            foreach (string bu in selectedBu)
            {
                RequestInformation requestInformation = new RequestInformation();
                requestInformation.criteria = "business_unit";
                requestInformation.operation = "exact_match";
                // Only '&' is escaped, because the filter is later placed raw in a form-encoded
                // body where '&' separates fields.
                requestInformation.fromValue = bu.Replace("&", "%26");

                if (counter == selectedBu.Count - 1)
                {
                    requestInformation.groupCondition = "AND";
                }
                else
                {
                    requestInformation.groupCondition = "OR";
                }

                requestInformation.toValue = "";

                string json = "\"" + counter + "\":" + JsonConvert.SerializeObject(requestInformation) + ",";

                counter++;
                processfilterInfo = processfilterInfo + json;
            }
            
            processfilterInfo = "{" + processfilterInfo.TrimEnd(",".ToCharArray()) + ", \"groupCondition\": \"AND\"  }";

            // Empty when fileFilter is empty; the branches below then leave it out of the array.
            string fParameterData = GetColumnFilter(fileFilter, coloumn);
            string filter = string.Empty;
            
            if (dateRange != null)
            {       
                string dateRangeInformation = string.Empty;                     
                // A custom range sends both ends as year-month-day without zero padding, so month
                // 3 and day 5 come out as "-3-5".
                if (dateRange.TimePeriod == Resources.CustomRange)
                {
                    List<RequestInformation> daterequests = new List<RequestInformation>();

                    RequestInformation daterequestInformation = new RequestInformation();
                    daterequestInformation.criteria = "upload_time";
                    daterequestInformation.operation = "range";
                    daterequestInformation.fromValue = dateRange.FromDate.Year + "-" + dateRange.FromDate.Month + "-" + dateRange.FromDate.Day;
                    daterequestInformation.groupCondition = "AND";
                    daterequestInformation.toValue = dateRange.ToDate.Year + "-" + dateRange.ToDate.Month + "-" + dateRange.ToDate.Day;

                    dateRangeInformation = JsonConvert.SerializeObject(daterequestInformation);
                }
                else
                {
                    List<RequestInformation> daterequests = new List<RequestInformation>();

                    RequestInformation daterequestInformation = new RequestInformation();
                    daterequestInformation.criteria = "upload_time";
                    daterequestInformation.operation = "past";

                    // Presets become an amount plus a unit for a "past" criterion: 8 or 24 with
                    // "hr", or 7, 30 or 365 with "day".
                    if (dateRange.TimePeriod == Resources.Last8Hrs)
                    {
                        daterequestInformation.fromValue = 8;
                        daterequestInformation.toValue = "hr";
                    }
                    else if (dateRange.TimePeriod == Resources.Last24Hrs)
                    {
                        daterequestInformation.fromValue = 24;
                        daterequestInformation.toValue = "hr";
                    }
                    else if (dateRange.TimePeriod == Resources.Last7Days)
                    {
                        daterequestInformation.fromValue = 7;
                        daterequestInformation.toValue = "day";
                    }
                    else if (dateRange.TimePeriod == Resources.Last30Days)
                    {
                        daterequestInformation.fromValue = 30;
                        daterequestInformation.toValue = "day";
                    }
                    else if (dateRange.TimePeriod == Resources.Last365Days)
                    {
                        daterequestInformation.fromValue = 365;
                        daterequestInformation.toValue = "day";
                    }
                   
                    daterequestInformation.groupCondition = "AND";                    

                    dateRangeInformation = JsonConvert.SerializeObject(daterequestInformation);
                }

                // Order in the array: the column filter when present, then the date criterion,
                // then the test types, then the business units.
                if (string.IsNullOrEmpty(fileFilter))
                {
                    filter = "[" + dateRangeInformation + "," + filterInfo + "," + processfilterInfo + "]";

                }
                else
                {
                    filter = "[" + fParameterData + "," + dateRangeInformation + "," + filterInfo + "," + processfilterInfo + "]";
                }

            }
            else
            {
                // Without a date range, the array holds only the optional column filter, the test
                // types and the business units.
                if (string.IsNullOrEmpty(fileFilter))
                {
                    filter = "[" + filterInfo + "," + processfilterInfo + "]";
                }
                else
                {
                    filter = "[" + fParameterData + "," + filterInfo + "," + processfilterInfo + "]";
                }
            }

            
            return filter;
        }

        /// <summary>
        /// Builds the free-text search for the column shown by coloumn, or returns an empty string
        /// when fileFilter is empty. Identifier2Value searches fiber_id OR custom_id_2, and
        /// Identifier1Value searches cable_id OR custom_id_1; both come back as a numbered-key
        /// object. Identifiers 3 to 5 search custom_id_3 to custom_id_5, and any other column name
        /// is used directly as the criterion. All searches use the "substr" operation.
        /// </summary>
        private static string GetColumnFilter(string fileFilter, string coloumn)
        {
            string returnData = string.Empty;

            if (!string.IsNullOrEmpty(fileFilter))
            {

                if (coloumn == "Identifier2Value")
                {
                    string filter1 = GetColoumnFilterDetails(fileFilter, "fiber_id", "substr", "OR");

                    // This wraps each criterion under a numbered key, matching the group format
                    // used in GetFileTypeFilters.
                    filter1 = "\"0\":" + filter1 + ",";

                    string filter2 = GetColoumnFilterDetails(fileFilter, "custom_id_2", "substr", "AND");
                    filter2 = "\"1\":" + filter2 + ",";

                    returnData = filter1 + filter2;
                    returnData = "{" + returnData.TrimEnd(",".ToCharArray()) + ", \"groupCondition\": \"AND\"  }";
                }
                else if (coloumn == "Identifier1Value")
                {
                    string filter1 = GetColoumnFilterDetails(fileFilter, "cable_id", "substr", "OR");

                    filter1 = "\"0\":" + filter1 + ",";

                    string filter2 = GetColoumnFilterDetails(fileFilter, "custom_id_1", "substr", "AND");
                    filter2 = "\"1\":" + filter2 + ",";

                    returnData = filter1 + filter2;
                    returnData = "{" + returnData.TrimEnd(",".ToCharArray()) + ", \"groupCondition\": \"AND\"  }";
                }
                else if (coloumn == "Identifier3Value")
                {                    
                    // A single criterion is returned as a plain serialized object, not wrapped in
                    // a numbered group.
                    returnData = GetColoumnFilterDetails(fileFilter, "custom_id_3", "substr", "AND");                   
                }
                else if (coloumn == "Identifier4Value")
                {
                    returnData = GetColoumnFilterDetails(fileFilter, "custom_id_4", "substr", "AND");                                       
                }
                else if (coloumn == "Identifier5Value")
                {
                    returnData = GetColoumnFilterDetails(fileFilter, "custom_id_5", "substr", "AND");                   
                }
                else
                {
                    returnData = GetColoumnFilterDetails(fileFilter, coloumn, "substr", "AND");                                        
                }
                
            }
            return returnData;
        }

        /// <summary>
        /// Serializes one criterion; toValue is always empty here because substring searches use
        /// only fromValue.
        /// </summary>
        private static string GetColoumnFilterDetails(string fileFilter, string criteria, string operation, string groupCondition)
        {
            return JsonConvert.SerializeObject(new RequestInformation
            {
                criteria = criteria,
                operation = operation,
                fromValue = fileFilter,
                groupCondition = groupCondition,
                toValue = ""
            });
        }

        /// <summary>
        /// Raises MyEvent with this instance as the sender; nothing happens when no handler is
        /// attached.
        /// </summary>
        public void OnMyEvent(EventArgs e)
        {
            if (MyEvent != null)
                MyEvent(this,e);
        }        
    }
}
