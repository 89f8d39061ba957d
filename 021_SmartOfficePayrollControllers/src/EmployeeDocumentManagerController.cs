/*
 * Lists the documents stored for the employee held in the session, and sends one of them back as a
 * file download. Both actions read the ESSEmployee stored in Session under "objESSEmployee", so
 * that entry must be set before either action runs. Download runs the same employee-filtered query
 * that Index uses and checks that the requested id is among those rows. It then builds the file
 * path from the document repository folder in the master settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;

namespace SmartOfficePayroll.Controllers
{
    public class EmployeeDocumentManagerController : Controller
    {
        public ActionResult Index()
        {
            DataGridDAL objDataGridWrapper = new DataGridDAL();
            string RecordsToFetch = "0";
            ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;
            // Only rows whose EmployeeId matches the session employee come back. The shared grid
            // helper receives the table name "EmployeeDocuments" with no sort or extra arguments.
            System.Data.DataTable dt = objDataGridWrapper.getDataGridRecordsWithMaxRecords("EmployeeDocuments", "EmployeeDocuments.EmployeeId=" + objEmployee.EmployeeId, Convert.ToInt32(RecordsToFetch), "", "");

            List<EmployeeDocument> listEmpDoc = new List<EmployeeDocument>();
            EmployeeDocument empDoc;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                empDoc = new EmployeeDocument();
                empDoc.EmployeeDocumentId = Convert.ToInt32(dr["EmployeeDocumentId"]);
                empDoc.EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                empDoc.LastModifiedBy = Convert.ToString(dr["LastModifiedBy"]);
                empDoc.DocumentTitle = Convert.ToString(dr["DocumentTitle"]);
                // The upload time is turned into display text as day, short month name and
                // four-digit year. The view never receives a DateTime for it.
                empDoc.UploadedDate = Convert.ToDateTime(dr["UploadedDate"]).ToString("dd-MMM-yyyy");
                empDoc.Extension = Convert.ToString(dr["Extension"]);
                listEmpDoc.Add(empDoc);
            }

            return View(listEmpDoc);
        }

        public ActionResult Download(int EmployeeDocumentId, string Extension)
        {
            ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;
            string EmployeeCode = objEmployee.EmployeeCode;

            DataGridDAL objDataGridWrapper = new DataGridDAL();
            System.Data.DataTable dt = objDataGridWrapper.getDataGridRecordsWithMaxRecords("EmployeeDocuments", "EmployeeDocuments.EmployeeId=" + objEmployee.EmployeeId, 0, "", "");
            // If the filter matches no row, the id does not belong to this employee's documents,
            // so the action answers 404. It never reaches the file system for an id outside that
            // set.
            if (dt.Select("EmployeeDocumentId=" + EmployeeDocumentId).Length == 0)
            {
                return HttpNotFound();
            }

            SettingsDAL objSettingsDAL = new SettingsDAL();
            MasterDetail objMasterDetail = objSettingsDAL.GetMasterSettingsDetails();
            // Stored files are named by document id plus extension, so id 42 with ".pdf" resolves
            // to "42.pdf" inside the repository folder. Path.GetFileName keeps only the last
            // segment of that combined name.
            string fullPath = objMasterDetail.EmployeeDocumentRepository + @"\" + Path.GetFileName(EmployeeDocumentId + Extension);
            // The browser is offered the same id-plus-extension name that the file is stored
            // under.
            string fileName = EmployeeDocumentId + Extension;
            //Parameters to file are
            //1. The File Path on the File Server
            //2. The content type MIME type
            //3. The parameter for the file save by the browser
            return File(fullPath, "application/pdf", fileName);
        }

    }
}
