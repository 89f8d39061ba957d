using eTimeMate_Library.ClassObj;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace eTimeMate_Library
{
    public static class CloudFileHelper
    {
        /// <summary>
        /// Every public operation starts here, so each call reads the settings table again and
        /// forces TLS 1.2 on the process-wide ServicePointManager before contacting storage.
        /// GetContainerReference only builds a reference locally and does not check that the
        /// container exists.
        /// </summary>
        private static CloudBlobContainer GetContainer(string containerName)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // First read from settings table
            Data_Access_Layler.SettingsDAL dal = new Data_Access_Layler.SettingsDAL(null, null);
            string storageConnectionString = dal.GetAzureStorageConnectionString();

            // If setting is not present, save from Web.config
            if (string.IsNullOrWhiteSpace(storageConnectionString))
            {
                // Seeds the settings table from the AzureStorageConnectionString app setting; if
                // that key is missing, ToString on null throws NullReferenceException. The value
                // is then read back from the table, so both paths end with the stored value.
                dal.SetAzureStorageConnectionString(ConfigurationManager.AppSettings["AzureStorageConnectionString"].ToString());
                storageConnectionString = dal.GetAzureStorageConnectionString(); // re-read from settings table
            }


            // Parse throws FormatException when the stored value is not a valid storage connection
            // string.
            var storageAccount = CloudStorageAccount.Parse(storageConnectionString);
            var blobClient = storageAccount.CreateCloudBlobClient();
            // Container names are normalized, so "Employee Docs" becomes "employeedocs", which
            // matches Azure's rule that container names are lowercase.
            return blobClient.GetContainerReference(containerName.Replace(" ", "").ToLower());
            
        }
        private static string GetAccountBlobPath(string accountName, string fullFileNameWithExtension)
        {
            if (string.IsNullOrEmpty(fullFileNameWithExtension))
            {
                throw new ArgumentException("File name cannot be empty", nameof(fullFileNameWithExtension));
            }
            var segments = fullFileNameWithExtension.Split('/', '\\');
            if (segments.Any(s => { var part = Uri.UnescapeDataString(s).Trim(); return part == "." || part == ".." || part.Contains("/") || part.Contains("\\"); }))
            {
                throw new ArgumentException("Invalid file name", nameof(fullFileNameWithExtension));
            }
            return accountName + "/" + fullFileNameWithExtension;
        }
        public static void AddEmployeeDocumentForCloud(string containerName, string documentName, string extension, HttpPostedFileBase file,string AccountName)
        {
            // Lowercasing first means a null account name throws NullReferenceException before the
            // file null check runs; the same ordering holds in the other upload overloads.
            AccountName = AccountName.ToLower();
            if (file == null)
            {
                throw new ArgumentNullException(nameof(file));
            }

            // Delegates to the stream overload, which uploads the posted file's InputStream as it
            // stands; the stream is neither rewound nor disposed here.
            AddEmployeeDocumentForCloud(containerName, documentName, extension, file.InputStream, AccountName);
        }
        /// <summary>
        /// Same as the HttpPostedFileBase overload, but for the non-abstracted HttpPostedFile.
        /// </summary>
        public static void AddEmployeeDocumentForCloud(string containerName, string documentName, string extension, HttpPostedFile file, string AccountName)
        {
            AccountName = AccountName.ToLower();

            if (file == null)
            {
                throw new ArgumentNullException(nameof(file));
            }

            AddEmployeeDocumentForCloud(containerName, documentName, extension, file.InputStream, AccountName);
        }
        public static void AddEmployeeDocumentFromByteCloud(string containerName, string documentName, string extension, byte[] bytes,string AccountName)
        {
            AccountName = AccountName.ToLower();
            // Null or zero-length content is rejected, so this overload can never create an empty
            // blob.
            if (bytes == null || bytes.Length == 0)
            {
                throw new ArgumentException("File content cannot be empty", nameof(bytes));
            }

            // The MemoryStream is disposed only after the upload has completed.
            using (var stream = new MemoryStream(bytes))
            {
                AddEmployeeDocumentForCloud(containerName, documentName, extension, stream, AccountName);
            }
        }
        /// <summary>
        /// Shared upload path. Unlike the other operations, it does not go through
        /// GetAccountBlobPath. It keeps only the bare name of documentName, dropping any directory
        /// and extension, then appends the normalized extension, so the blob always sits directly
        /// under the account prefix.
        /// </summary>
        private static void AddEmployeeDocumentForCloud(string containerName, string documentName, string extension, Stream inputStream,string AccountName)
        {
            AccountName = AccountName.ToLower();
            if (inputStream == null)
            {
                throw new ArgumentNullException(nameof(inputStream));
            }

            string folderPath = containerName;
            // A null name becomes "document"; "C:\tmp\Payslip.pdf" becomes "Payslip".
            documentName = Path.GetFileNameWithoutExtension(documentName ?? "document");
            // Adds the leading dot when it is missing ("pdf" becomes ".pdf"), and a blank value
            // means no extension. Path.GetExtension then keeps only the last part, so ".tar.gz"
            // becomes ".gz".
            extension = string.IsNullOrWhiteSpace(extension) ? "" : extension.StartsWith(".") ? extension : "." + extension;
            extension = Path.GetExtension(extension);
            var container = GetContainer(folderPath);
            var fileName = documentName + extension;
            string blobPath = @AccountName + "/" + fileName; // for blob 
            var blockBlob = container.GetBlockBlobReference(blobPath);
            // The content type is guessed from the final file name, for example application/pdf
            // for "Payslip.pdf".
            blockBlob.Properties.ContentType = MimeMapping.GetMimeMapping(fileName);
           
            // Upload already open stream
            blockBlob.UploadFromStream(inputStream);
        }

        /// <summary>
        /// Returns the blob as Base64, an empty string when the blob does not exist, or "ERROR: "
        /// plus the message on any failure. Failures include an invalid file name rejected by
        /// GetAccountBlobPath, so callers must tell these three outcomes apart instead of catching
        /// exceptions.
        /// </summary>
        public static string GetBase64String(string containerName, string fullFileNameWithExtension,string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            try
            {
                var container = GetContainer(containerName);
                string blobPath = GetAccountBlobPath(APIAccountName, fullFileNameWithExtension);
                var blockBlob = container.GetBlockBlobReference(blobPath);
                if (!blockBlob.Exists())
                    return string.Empty;
                // The buffer is sized from Properties.Length as filled in by the preceding Exists
                // call; the file is held in memory twice, once as bytes and once as Base64.
                byte[] fileBytes = new byte[blockBlob.Properties.Length];
                blockBlob.DownloadToByteArray(fileBytes, 0);
                string base64 = Convert.ToBase64String(fileBytes);
                return base64;
            }
            catch (Exception ex)
            {
                return "ERROR: " + ex.Message;
            }
        }

        /// <summary>
        /// Same return contract as GetBase64String, but decodes the blob as text. StreamReader uses
        /// UTF-8 unless a byte order mark says otherwise.
        /// </summary>
        public static string GetTextString(string containerName, string fullFileNameWithExtension, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            try
            {
                var container = GetContainer(containerName);
                string blobPath = GetAccountBlobPath(APIAccountName, fullFileNameWithExtension);
                var blockBlob = container.GetBlockBlobReference(blobPath);
                if (!blockBlob.Exists())
                    return string.Empty;
                using (MemoryStream ms = new MemoryStream())
                {
                    blockBlob.DownloadToStream(ms);
                    // The download leaves the position at the end, so without this rewind
                    // ReadToEnd would return an empty string.
                    ms.Position = 0;

                    using (StreamReader reader = new StreamReader(ms))
                    {
                        return reader.ReadToEnd(); // Returns the text content
                    }
                }
            }
            catch (Exception ex)
            {
                return "ERROR: " + ex.Message;
            }
        }


        /// <summary>
        /// Writes the text as UTF-8 without a byte order mark, overwriting any existing blob at
        /// that path. Unlike the read methods, failures (including an invalid name or a null
        /// textContent) surface as exceptions.
        /// </summary>
        public static void WriteTextString(string containerName, string fullFileNameWithExtension, string textContent, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            var container = GetContainer(containerName);

            string blobPath = GetAccountBlobPath(APIAccountName, fullFileNameWithExtension);
            var blockBlob = container.GetBlockBlobReference(blobPath);

            // The content type comes from the name passed in, for example text/plain for
            // "notes.txt".
            blockBlob.Properties.ContentType = MimeMapping.GetMimeMapping(fullFileNameWithExtension);

            // Upload the string content
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(textContent)))
            {
                blockBlob.UploadFromStream(stream);
            }
        }
        /// <summary>
        /// Deletes only when the blob exists, so deleting a missing file is a silent no-op; other
        /// storage errors propagate.
        /// </summary>
        public static void DeleteFileFromCloud(string containerName, string fullFileNameWithExtension, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            var container = GetContainer(containerName);

            string blobPath = GetAccountBlobPath(APIAccountName, fullFileNameWithExtension);
            var blockBlob = container.GetBlockBlobReference(blobPath);

            if (blockBlob.Exists())
            {
                blockBlob.Delete();
            }
        }
        /// <summary>
        /// Lists every block blob under "&lt;account&gt;/", including nested folders because the
        /// listing is flat. It returns each bare file name with its last-modified time in UTC, or
        /// DateTime.MinValue when none is reported. Since folder parts are dropped, files of the
        /// same name in different folders appear as separate entries with equal names.
        /// </summary>
        public static List<EditorDocumentTemplate> GetAllFileListFromCloudEditorDocumentTemplate(string baseDirectoryName, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            List<EditorDocumentTemplate> finalLst = new List<EditorDocumentTemplate>();
            try
            {
                var container = GetContainer(baseDirectoryName);
                string prefix = APIAccountName + "/";

                BlobContinuationToken continuationToken = null;
                do
                {
                    // Each call returns one segment plus a continuation token, and the loop ends
                    // when the token comes back null, so accounts with many files are listed in
                    // full.
                    var resultSegment = container.ListBlobsSegmented(
                        prefix: prefix,
                        useFlatBlobListing: true,
                        blobListingDetails: BlobListingDetails.Metadata,
                        maxResults: null,
                        currentToken: continuationToken,
                        options: null,
                        operationContext: null
                    );

                    // Use ONLY CloudBlockBlob (no CloudBlobDirectory here)
                    var cloudblockBlobs = resultSegment.Results.OfType<CloudBlockBlob>().ToList();
                    foreach (var cbb in cloudblockBlobs)
                    {
                        // The "~" test runs on the full blob name, so everything under a folder
                        // whose name contains "~" is skipped too, for example
                        // "acme/~drafts/a.docx".
                        if (!cbb.Name.Contains("~"))
                        {
                            finalLst.Add(new EditorDocumentTemplate { FileName = Path.GetFileName(cbb.Name), ModifiedDate = cbb.Properties.LastModified == null ? DateTime.MinValue : cbb.Properties.LastModified.GetValueOrDefault().UtcDateTime });
                        }
                    }

                    continuationToken = resultSegment.ContinuationToken;

                } while (continuationToken != null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return finalLst;
        }

        /// <summary>
        /// Same paged listing and "~" rule as above, shaped for a dropdown: the bare file name
        /// serves as both text and value.
        /// </summary>
        public static List<SelectListItem> GetAllFileListFromCloud(string containerName, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            List<SelectListItem> finalLst = new List<SelectListItem>();
            try
            {
                var container = GetContainer(containerName);
                string prefix = APIAccountName + "/";

                BlobContinuationToken continuationToken = null;
                do
                {
                    var resultSegment = container.ListBlobsSegmented(
                        prefix: prefix,
                        useFlatBlobListing: true,
                        blobListingDetails: BlobListingDetails.Metadata,
                        maxResults: null,
                        currentToken: continuationToken,
                        options: null,
                        operationContext: null
                    );

                    // Use ONLY CloudBlockBlob (no CloudBlobDirectory here)
                    var cloudblockBlobs = resultSegment.Results.OfType<CloudBlockBlob>().ToList();
                    foreach (var cbb in cloudblockBlobs)
                    {
                        if (!cbb.Name.Contains("~"))
                        {
                            finalLst.Add(new SelectListItem { Text = Path.GetFileName(cbb.Name), Value = Path.GetFileName(cbb.Name) });
                        }
                    }

                    continuationToken = resultSegment.ContinuationToken;

                } while (continuationToken != null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return finalLst;
        }
        /// <summary>
        /// Filters on the bare file name only. A "~" in a folder name therefore does not exclude
        /// the file, unlike the other two listings. searchPattern is a case-insensitive substring,
        /// not a wildcard: null or empty returns everything, and "pay" matches "Payslip_Jan.pdf".
        /// </summary>
        public static List<string> GetAllFileListFromCloud(string baseDirectoryName, string searchPattern, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            List<string> finalLst = new List<string>();
            try
            {
                var container = GetContainer(baseDirectoryName);
                string prefix = APIAccountName + "/";

                BlobContinuationToken continuationToken = null;
                do
                {
                    var resultSegment = container.ListBlobsSegmented(
                        prefix: prefix,
                        useFlatBlobListing: true,
                        blobListingDetails: BlobListingDetails.Metadata,
                        maxResults: null,
                        currentToken: continuationToken,
                        options: null,
                        operationContext: null
                    );

                    // Use ONLY CloudBlockBlob (no CloudBlobDirectory here)
                    var cloudblockBlobs = resultSegment.Results.OfType<CloudBlockBlob>().ToList();
                    foreach (var cbb in cloudblockBlobs)
                    {
                        string fileName = Path.GetFileName(cbb.Name);

                        if (!fileName.Contains("~"))
                        {
                            if (string.IsNullOrEmpty(searchPattern) || fileName.IndexOf(searchPattern, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                finalLst.Add(fileName);
                            }
                        }
                    }

                    continuationToken = resultSegment.ContinuationToken;

                } while (continuationToken != null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return finalLst;
        }

        /// <summary>
        /// Always returns a FileContentResult instead of throwing. The result is the file with its
        /// MIME type, an empty octet-stream named File_Not_Found.txt when the blob is missing, or a
        /// text/plain Error.txt carrying the exception message. The whole blob is loaded into
        /// memory first.
        /// </summary>
        public static FileContentResult DownloadDocumentFile(string containerName, string fullFileNameWithExtension, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            try
            {
                var container = GetContainer(containerName);
                string blobPath = GetAccountBlobPath(APIAccountName, fullFileNameWithExtension);
                var blockBlob = container.GetBlockBlobReference(blobPath);
                if (!blockBlob.Exists())
                {
                    var notFoundResult = new FileContentResult(new byte[0], "application/octet-stream");
                    notFoundResult.FileDownloadName = "File_Not_Found.txt";
                    return notFoundResult;
                }
                byte[] fileBytes = new byte[blockBlob.Properties.Length];
                blockBlob.DownloadToByteArray(fileBytes, 0);

                string mimeType = MimeMapping.GetMimeMapping(fullFileNameWithExtension);

                var result = new FileContentResult(fileBytes, mimeType);
                // The download name is fullFileNameWithExtension exactly as passed in.
                result.FileDownloadName = fullFileNameWithExtension;
                
                return result;
            }
            catch (Exception ex)
            {
                var errorResult = new FileContentResult(Encoding.UTF8.GetBytes("Error downloading file: " + ex.Message), "text/plain");
                errorResult.FileDownloadName = "Error.txt"; // Simple ASCII filename to avoid encoding issues
                return errorResult;
            }
        }

        /// <summary>
        /// Streams a blob straight into a classic ASP.NET response. A missing blob gets status 404
        /// and an oversized one gets 413, each with a plain message, and every branch ends the
        /// response. Exceptions from storage or from path validation are not caught here.
        /// </summary>
        public static void DownloadBlobFile(HttpResponse response, string containerName, string fullFileNameWithExtension, string APIAccountName)
        {
            APIAccountName = APIAccountName.ToLower();
            
            var container = GetContainer(containerName);
            string blobPath = GetAccountBlobPath(APIAccountName, fullFileNameWithExtension);
            var blockBlob = container.GetBlockBlobReference(blobPath);
            
            if (!blockBlob.Exists())
            {
                response.StatusCode = 404;
                response.Write("File not found in Azure Blob Storage.");
                response.End();
                return;
            }
            
            // Check file size (5MB max-limit)
            if (blockBlob.Properties.Length > 5242880) // 5MB in bytes
            {
                response.StatusCode = 413; 
                response.Write("File size exceeds 5 MB limit.");
                response.End();
                return;
            }
            
            // Set headers for download
            response.ClearContent();
            response.AddHeader("Content-Disposition", $"attachment; filename={fullFileNameWithExtension}");
            response.AddHeader("Content-Length", blockBlob.Properties.Length.ToString());
            response.ContentType = CommonFunction.ReturnFiletype(Path.GetExtension(fullFileNameWithExtension).ToLower());


            // Copy the blob stream directly to the response output stream
            using (var stream = blockBlob.OpenRead())
            {
                stream.CopyTo(response.OutputStream);
            }

            // Flush pushes the buffered output to the client before End finishes the request.
            response.Flush();
            response.End();
        }
    }
}
