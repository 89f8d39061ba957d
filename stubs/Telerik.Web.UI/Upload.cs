// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadAsyncUpload: a file input posted with the form; UploadedFiles holds the posted files.
// RadProgressManager / RadProgressArea / RadProgressContext accept the progress figures that
// long operations report (the area shows its header; there is no live progress display).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadAsyncUpload : WebControl
    {
        public string Skin { get; set; }

        /// <summary>Accepted for compatibility: files are posted with the form, not kept in a temporary folder.</summary>
        public TimeSpan TemporaryFileExpiration { get; set; }

        /// <summary>The files posted with this request.</summary>
        public UploadedFileCollection UploadedFiles
        {
            get
            {
                var list = new List<UploadedFile>();
                var context = HttpContext.Current;
                if (context != null && context.Request.HttpMethod == "POST")
                {
                    // (Mono's HttpFileCollection has no GetMultiple.)
                    var files = context.Request.Files;
                    for (int i = 0; i < files.Count; i++)
                        if (files.GetKey(i) == UniqueID && files[i] != null && !string.IsNullOrEmpty(files[i].FileName)) list.Add(new UploadedFile(files[i]));
                }
                return new UploadedFileCollection(list);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && Page.Form != null) Page.Form.Enctype = "multipart/form-data";
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Input; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer) { }
    }

    public class UploadedFileCollection : ReadOnlyCollection<UploadedFile>
    {
        internal UploadedFileCollection(IList<UploadedFile> files) : base(files) { }
    }

    /// <summary>A posted file.</summary>
    public class UploadedFile
    {
        readonly HttpPostedFile _file;
        internal UploadedFile(HttpPostedFile file) { _file = file; }

        public Stream InputStream { get { return _file.InputStream; } }

        /// <summary>The file name without any client path.</summary>
        public string GetName() { return Path.GetFileName(_file.FileName.Replace('\\', '/')); }

        /// <summary>The extension with its dot (".csv").</summary>
        public string GetExtension() { return Path.GetExtension(GetName()); }

        public void SaveAs(string fileName) { SaveAs(fileName, true); }

        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName)) throw new IOException("The file '" + fileName + "' already exists.");
            _file.SaveAs(fileName);
        }
    }

    /// <summary>Accepted in markup; progress is not polled.</summary>
    public class RadProgressManager : Control { }

    /// <summary>Shows its HeaderText; progress is not polled.</summary>
    public class RadProgressArea : WebControl
    {
        public string Skin { get; set; }
        public string HeaderText { get { return (string)ViewState["HeaderText"] ?? ""; } set { ViewState["HeaderText"] = value; } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(CssClass)) CssClass = "RadProgressArea";
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(HttpUtility.HtmlEncode(HeaderText));
        }
    }

    /// <summary>The progress of the current request's operation.</summary>
    public class RadProgressContext : Upload.ProgressData
    {
        static readonly object Key = new object();

        /// <summary>The context of the current request (a fresh one outside a request).</summary>
        public static RadProgressContext Current
        {
            get
            {
                var http = HttpContext.Current;
                if (http == null) return new RadProgressContext();
                var c = http.Items[Key] as RadProgressContext;
                if (c == null) http.Items[Key] = c = new RadProgressContext();
                return c;
            }
        }
    }
}

namespace Telerik.Web.UI.Upload
{
    /// <summary>Progress figures of an operation.</summary>
    public class ProgressData
    {
        public object PrimaryTotal { get; set; }
        public object PrimaryValue { get; set; }
        public object PrimaryPercent { get; set; }
        public object SecondaryValue { get; set; }
        public object SecondaryPercent { get; set; }
        public string CurrentOperationText { get; set; }
        public object TimeEstimated { get; set; }
        public bool OperationComplete { get; set; }
    }
}
