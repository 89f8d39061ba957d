/*
 * Reads and writes the HR tables behind sections, surveys with their questions and answers,
 * training setup and enrolment, customers and field visits, the mobile menu, profile-change
 * audits, and engagement badges, rewards and meetings. Each statement is SQL text built by
 * concatenating values and run through helpers inherited from DatabaseGlobal. Most string values
 * first pass through SqlText, which doubles their single quotes. List reads map rows with
 * CommonFunction.ConvertDataTable, while detail reads copy one row field by field and return a
 * default object when nothing matches. The tenant context and session user from the constructor
 * are reused to create EmployeeDAL and SettingsDAL for lookups this class does not make itself.
 * Several writes first run a count or lookup and then insert, update or skip based on the result.
 */
using ClosedXML.Excel;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net.DateFormatter;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data-access class for one tenant's database. Every public method builds its SQL inline and
    /// runs it through the inherited eTime_ helpers, so no connection or transaction handling
    /// appears in this class. Apart from the two readonly fields set in the constructor, no state
    /// is kept between calls. Methods stand alone except for a few call chains: the training import
    /// reuses the Add_ methods, and the customer and visit-template writers call their validators
    /// first.
    /// </summary>
    public class HRMSManagement : DatabaseGlobal
    {
        /// <summary>
        /// Passed to the base class and also kept here, so that Get_HRMS_EmployeeMappedSurvery,
        /// ExportCustomerDetails and GetMenuList can create EmployeeDAL or SettingsDAL against the
        /// same tenant.
        /// </summary>
        private readonly ClassObj.TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user supplied by the caller. This class reads it only to forward it to the
        /// EmployeeDAL and SettingsDAL instances it creates.
        /// </summary>
        private readonly ClassObj.SystemUser objSessionSystemUser;
        /// <summary>
        /// Both arguments are stored exactly as given. The tenant also goes to DatabaseGlobal,
        /// which provides the eTime_ query helpers used by every method below.
        /// </summary>
        public HRMSManagement(ClassObj.TenantDbContext tenant, ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }
        /// <summary>
        /// Turns a value into text for a single-quoted SQL literal. Null becomes an empty string,
        /// and every single quote is doubled, so it's is sent as it''s. No other character is
        /// changed, and callers add the surrounding quotes themselves. DataTable.Select expressions
        /// use the same doubling convention, which is why the survey dashboard also uses this
        /// method for its in-memory filters.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// Inserts a section from its name and remarks. No key column is listed, and the text
        /// returned by eTime_ExecuteScalarStr is discarded, as in the other inserts here, so the
        /// caller gets no new SectionId back.
        /// </summary>
        public void Add_HRMS_Section(ClassObj.HRMS_Section objHRMS_Section)
        {
            string strQuery = "Insert into HRMS_Section(SectionName,Remarks) Values('" + SqlText(objHRMS_Section.SectionName) + "','" + SqlText(objHRMS_Section.Remarks) + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void HRMS_UpdateProfileUpdates(int IsApproved, int ProfileDetailsAuditId)
        {
            // Both arguments are ints, so they go into the statement unquoted. IsApproved is
            // written as given, with no check against allowed values. Get_HRMS_ProfileUpdates
            // later filters on this same column, so the value chosen here decides which list the
            // change appears in.
            string strQuery = "Update proll_ProfileDetailsAudit set IsApproved=" + IsApproved.ToString() + " where ProfileDetailsAuditId=" + ProfileDetailsAuditId.ToString();
            eTime_ExecuteScalarStr(strQuery);
        }

        public string GetFileNameProfileUpdate(string ProfileDetailsAuditId)
        {
            // The audit id arrives as a string and is compared as a quoted, escaped literal.
            string strQuery = "select NewValues from proll_ProfileDetailsAudit where ProfileDetailsAuditId='" + SqlText(ProfileDetailsAuditId) + "'";
            string retVal = eTime_ExecuteScalarStr(strQuery);
            string FileName = "";
            // Without the FileName--> marker the method returns an empty string. Example:
            // NewValues "Photo changed FileName--> p1.jpg" becomes "FileName--> p1.jpg" after the
            // Remove. The Replace then leaves " p1.jpg", and Trim returns "p1.jpg".
            if (retVal.Contains("FileName-->"))
            {
                // Remove drops only the text before the first marker. Any text after the file name
                // stays in the result, and Replace also strips any later copies of the marker.
                retVal = retVal.Remove(0, retVal.IndexOf("FileName-->"));
                FileName = retVal.Replace("FileName-->", "").Trim();
            }
            return FileName;
        }
        /// <summary>
        /// Copies the settings of one mobile menu entry to the row for a given CategoryId. The
        /// entry found by MobileMenuId supplies Category, SubCategory, icon and modulename. If a
        /// row with that Category, SubCategory and CategoryId already exists, it is updated;
        /// otherwise a new row is inserted. Repeated calls therefore update the existing row
        /// instead of adding another one.
        /// </summary>
        public void UpdateMobileMenu(int MobileMenuId, bool IsCheck, string CategoryId)
        {
            string Category = "";
            string SubCategory = "";
            string icon = "";
            string modulename = "";

            string sqlQry = string.Format("Select * from MobileMenu  where MobileMenuId={0}", MobileMenuId);
            // Rows[0] throws IndexOutOfRangeException when MobileMenuId matches no row, so the id
            // must exist before this method is called.
            DataTable dt = eTime_ReturnDataTable(sqlQry);
            Category = dt.Rows[0]["Category"].ToString();
            SubCategory = dt.Rows[0]["SubCategory"].ToString();
            icon = dt.Rows[0]["icon"].ToString();
            modulename = dt.Rows[0]["modulename"].ToString();
            // The existence test uses Category and SubCategory as read back from the template row.
            // Only CategoryId comes from the argument.
            sqlQry = "Select count(*) from MobileMenu  where Category='" + SqlText(Category) + "' and SubCategory='" + SqlText(SubCategory) + "' and CategoryId='" + SqlText(CategoryId) + "'";
            if (eTime_ExecuteScalarInt(sqlQry) > 0)
            {
                // string.Format writes IsCheck as the bare text True or False, while the text
                // columns are quoted and escaped. icon and modulename are refreshed from the
                // template row on every update, so changes to the template carry over on the next
                // call.
                sqlQry = string.Format("Update MobileMenu set  isVisibleMobile={0} ,icon='{1}',modulename='{2}' where Category='{3}' and SubCategory='{4}' and CategoryId='{5}'", IsCheck, SqlText(icon), SqlText(modulename), SqlText(Category), SqlText(SubCategory), SqlText(CategoryId));
                eTime_ExecuteNonQuery(sqlQry);
            }
            else
            {
                // The inserted row takes Category, SubCategory, icon and modulename from the
                // template row. CategoryId and the visibility flag come from the arguments.
                sqlQry = string.Format("Insert into MobileMenu(Category,isVisibleMobile,SubCategory,CategoryId,icon,modulename) values('{0}',{1},'{2}','{3}','{4}','{5}')", SqlText(Category), IsCheck, SqlText(SubCategory), SqlText(CategoryId), SqlText(icon), SqlText(modulename));
                eTime_ExecuteNonQuery(sqlQry);
            }
        }
        /// <summary>
        /// Same upsert as UpdateMobileMenu, but the template row is found by SubCategory and only
        /// the visibility flag is written. If several rows share the SubCategory, the first
        /// returned row supplies Category. Rows[0] throws when no row matches.
        /// </summary>
        public void UpdateMobileMenuScreenName(string SubCategory, bool IsCheck, string CategoryId)
        {
            string Category = "";
            string sqlQry = "Select * from MobileMenu  where SubCategory='" + SqlText(SubCategory) + "'";
            DataTable dt = eTime_ReturnDataTable(sqlQry);
            Category = dt.Rows[0]["Category"].ToString();
            // The argument is overwritten with the value stored in the row, so the count and
            // upsert below filter on the stored text.
            SubCategory = dt.Rows[0]["SubCategory"].ToString();
            sqlQry = "Select count(*) from MobileMenu  where Category='" + SqlText(Category) + "' and SubCategory='" + SqlText(SubCategory) + "' and CategoryId='" + SqlText(CategoryId) + "'";
            if (eTime_ExecuteScalarInt(sqlQry) > 0)
            {
                sqlQry = string.Format("Update MobileMenu set  isVisibleMobile={0} where Category='{1}' and SubCategory='{2}' and CategoryId='{3}'", IsCheck, SqlText(Category), SqlText(SubCategory), SqlText(CategoryId));
                eTime_ExecuteNonQuery(sqlQry);
            }
            else
            {
                // Unlike UpdateMobileMenu, a row inserted here gets no icon or modulename.
                sqlQry = string.Format("Insert into MobileMenu(Category,isVisibleMobile,SubCategory,CategoryId) values('{0}',{1},'{2}','{3}')", SqlText(Category), IsCheck, SqlText(SubCategory), SqlText(CategoryId));
                eTime_ExecuteNonQuery(sqlQry);
            }
        }
        /// <summary>
        /// Applies a profile change to its real table. With a FilterExpression, the Hashtable
        /// becomes an UPDATE of the matching rows; without one, it becomes an INSERT. The SQL text
        /// comes from generateUpdateCommand or generateInsertCommand and is then patched by plain
        /// string replacement before it runs. These replacements act on the whole statement, data
        /// values included.
        /// </summary>
        public void AddEditProfileUpdates_MainTable(Hashtable objHashtable, string TableName, string FilterExpression)
        {

            // A whitespace-only filter counts as empty and leads to the insert branch.
            if (!string.IsNullOrWhiteSpace(FilterExpression))
            {
                string strQuery1 = generateUpdateCommand(TableName, objHashtable, FilterExpression);
                // Booleans rendered as 'True' and 'False' become '1' and '0'. A column named Read
                // after a comma is wrapped in brackets. The DateTime.MinValue date 0001-01-01
                // becomes 1900-01-01. In this branch any text starting ",Read" is bracketed; the
                // insert branch below matches only ",Read," between two commas.
                strQuery1 = strQuery1.Replace("'False'", "'0'").Replace("'True'", "'1'").Replace(",Read", ",[Read]").Replace("0001-01-01", "1900-01-01");
                eTime_ExecuteNonQuery(strQuery1);

            }
            else
            {
                string strQuery1 = generateInsertCommand(TableName, objHashtable);
                strQuery1 = strQuery1.Replace("'False'", "'0'").Replace("'True'", "'1'").Replace(",Read,", ",[Read],").Replace("0001-01-01", "1900-01-01");
                eTime_ExecuteNonQuery(strQuery1);
            }
            // Important-dates changes also copy DOB onto the Employees row, after the main
            // statement has run. The exact name proll_EmployeeImportantDates is required.
            // Get_HRMS_ProfileDetailsAudit produces this name from the stored short name
            // EmployeeImportantDates.
            if (TableName == "proll_EmployeeImportantDates")
            {
                // EmployeeId must be present in the Hashtable. A missing key gives null, and
                // ToString on it throws NullReferenceException after the main statement has
                // already been executed.
                string EmployeeId = objHashtable["EmployeeId"].ToString();
                // Convert.ToDateTime returns DateTime.MinValue for a null value, so a missing DOB
                // key writes 0001-01-01 here. The 1900-01-01 replacement above applied only to the
                // generated statement.
                string DOB = Convert.ToDateTime(objHashtable["DOB"]).ToString("yyyy-MM-dd");
                // The date is wrapped in # marks instead of the quotes used by the other
                // statements in this class. EmployeeId is appended unquoted, so it must be numeric
                // text.
                string strQuery = "Update Employees set DOB=#" + DOB + "# where EmployeeId=" + EmployeeId;
                eTime_ExecuteNonQuery(strQuery);
            }
        }
        /// <summary>
        /// Imports training definitions from a comma-separated text file, read whole with
        /// File.ReadAllText rather than through a spreadsheet library. Each data line has seven
        /// fields, in order: training name, venue, program, institution, program type, trainer and
        /// mode of training. The five lookups are resolved by name; a missing entry is created and
        /// its id read back. Then one HRMS_TrainingDetails row is inserted. Rows inserted before a
        /// failing line stay in the database.
        /// </summary>
        public string ImportTrainingDetailsFromExcel(string path, string LoginName)
        {
            // Splitting on '\n' leaves a trailing '\r' on lines with Windows line endings. The
            // Trim applied to each field below removes it from the last field.
            string[] fileLines = File.ReadAllText(path).Split('\n');
            int TotalRowInserted = 0;
            StringBuilder sb = new StringBuilder();
            foreach (string line in fileLines)
            {
                // Any line containing "TrainingName," is treated as the header and skipped,
                // wherever it appears in the file. Blank or whitespace-only lines are skipped
                // next.
                if (!line.Contains("TrainingName,"))
                {
                    if (line.Trim() != "")
                    {
                        // A plain split with no quoting rules. A comma inside a value shifts all
                        // later fields. A line with fewer than seven fields throws
                        // IndexOutOfRangeException on one of the Values reads, which ends the
                        // import.
                        string[] Values = line.Split(',');
                        // Single quotes are removed rather than doubled, so each name can go
                        // straight into the quoted literals of the lookups below. For example,
                        // "it's" is stored as "its".
                        string TrainingName = Values[0].Replace("'", "").Trim();
                        string TrainingVenue = Values[1].Replace("'", "").Trim();
                        string TrainingPrograme = Values[2].Replace("'", "").Trim();
                        string Institution = Values[3].Replace("'", "").Trim();
                        string ProgramType = Values[4].Replace("'", "").Trim();
                        string Trainer = Values[5].Replace("'", "").Trim();
                        string ModeOfTraining = Values[6].Replace("'", "").Trim();
                        string strQUery = "Select TrainingInstitutionId from HRMS_TrainingInstitution where Name='" + Institution + "'";
                        // A result of 0 is taken to mean no institution has this name. Example:
                        // for institution "Inst A" with no row, an active institution named Inst A
                        // is inserted, and the same select is run again to get its new id.
                        int TrainingInstitutionId = eTime_ExecuteScalarInt(strQUery);
                        if (TrainingInstitutionId == 0)
                        {
                            ClassObj.HRMS_TrainingInstitution objHRMS_TrainingInstitution = new ClassObj.HRMS_TrainingInstitution();
                            objHRMS_TrainingInstitution.Name = Institution;
                            objHRMS_TrainingInstitution.IsActive = true;
                            // The insert goes through Add_HRMS_TrainingInstitution, which escapes
                            // the name again with SqlText. Since quotes were already stripped,
                            // that has no effect here.
                            Add_HRMS_TrainingInstitution(objHRMS_TrainingInstitution);
                            strQUery = "Select TrainingInstitutionId from HRMS_TrainingInstitution where Name='" + Institution + "'";
                            TrainingInstitutionId = eTime_ExecuteScalarInt(strQUery);
                        }

                        // The program lookup repeats the same find-or-create steps, matched on the
                        // program name from the third field.
                        strQUery = "Select TrainingProgramId from HRMS_Training_Program where Name='" + TrainingPrograme + "'";
                        int TrainingProgramId = eTime_ExecuteScalarInt(strQUery);
                        if (TrainingProgramId == 0)
                        {
                            ClassObj.HRMS_Training_Program objHRMS_Training_Program = new ClassObj.HRMS_Training_Program();
                            objHRMS_Training_Program.Name = TrainingPrograme;
                            // A program created here is active and gets 0 for each of its company,
                            // department, location, designation, employment type, grade and team
                            // ids. Get_HRMS_Training_Program left-joins those ids, so such a
                            // program still appears there, with empty names.
                            objHRMS_Training_Program.IsActive = 1;
                            objHRMS_Training_Program.CompanyId = 0;
                            objHRMS_Training_Program.DepartmentId = 0;
                            objHRMS_Training_Program.LocationId = 0;
                            objHRMS_Training_Program.DesignationId = 0;
                            objHRMS_Training_Program.EmploymentTypeId = 0;
                            objHRMS_Training_Program.GradeId = 0;
                            objHRMS_Training_Program.TeamId = 0;
                            Add_HRMS_Training_Program(objHRMS_Training_Program);
                            strQUery = "Select TrainingProgramId from HRMS_Training_Program where Name='" + TrainingPrograme + "'";
                            TrainingProgramId = eTime_ExecuteScalarInt(strQUery);
                        }
                        strQUery = "Select TrainingProgramTypeId from HRMS_Training_ProgramType where Name='" + ProgramType + "'";
                        int TrainingProgramTypeId = eTime_ExecuteScalarInt(strQUery);
                        if (TrainingProgramTypeId == 0)
                        {
                            ClassObj.HRMS_Training_ProgramType objHRMS_Training_ProgramType = new ClassObj.HRMS_Training_ProgramType();
                            // Name and Remarks both receive the program type text from the fifth
                            // field.
                            objHRMS_Training_ProgramType.Name = objHRMS_Training_ProgramType.Remarks = ProgramType;
                            objHRMS_Training_ProgramType.IsActive = true;

                            Add_HRMS_Training_ProgramType(objHRMS_Training_ProgramType);
                            strQUery = "Select TrainingProgramTypeId from HRMS_Training_ProgramType where Name='" + ProgramType + "'";
                            TrainingProgramTypeId = eTime_ExecuteScalarInt(strQUery);
                        }

                        strQUery = "Select TrainingTrainerDetailsId from HRMS_Training_TrainerDetails where Name='" + Trainer + "'";
                        int Trainer_Id = eTime_ExecuteScalarInt(strQUery);
                        // A trainer created here is linked to the institution resolved for this
                        // same line. That link is set only at creation: an existing trainer keeps
                        // its current institution.
                        if (Trainer_Id == 0)
                        {
                            ClassObj.HRMS_Training_TrainerDetails objHRMS_Training_TrainerDetails = new ClassObj.HRMS_Training_TrainerDetails();
                            objHRMS_Training_TrainerDetails.Name = Trainer;
                            objHRMS_Training_TrainerDetails.IsActive = true;
                            objHRMS_Training_TrainerDetails.TrainingInstitutionId = TrainingInstitutionId;

                            Add_HRMS_Training_TrainerDetails(objHRMS_Training_TrainerDetails);
                            strQUery = "Select TrainingTrainerDetailsId from HRMS_Training_TrainerDetails where Name='" + Trainer + "'";
                            Trainer_Id = eTime_ExecuteScalarInt(strQUery);
                        }
                        strQUery = "Select ModeOfTrainingId from HRMS_Training_ModeOfTraining where Name='" + ModeOfTraining + "'";
                        int objModeOfTrainingId = eTime_ExecuteScalarInt(strQUery);
                        // The mode of training uses an int IsActive flag, whereas the institution,
                        // program type and trainer entities use a bool.
                        if (objModeOfTrainingId == 0)
                        {
                            ClassObj.HRMS_Training_ModeOfTraining objHRMS_Training_ModeOfTraining = new ClassObj.HRMS_Training_ModeOfTraining();
                            objHRMS_Training_ModeOfTraining.Name = ModeOfTraining;
                            objHRMS_Training_ModeOfTraining.IsActive = 1;

                            Add_HRMS_Training_ModeOfTraining(objHRMS_Training_ModeOfTraining);
                            strQUery = "Select ModeOfTrainingId from HRMS_Training_ModeOfTraining where Name='" + ModeOfTraining + "'";
                            objModeOfTrainingId = eTime_ExecuteScalarInt(strQUery);
                        }
                        // Each id is the value found or created above. Get_HRMS_TrainingDetails
                        // inner-joins all five lookup tables, so a training saved with an id of 0
                        // would be missing from that list.
                        ClassObj.HRMS_TrainingDetails obHRMS_TrainingDetails = new ClassObj.HRMS_TrainingDetails();
                        obHRMS_TrainingDetails.TrainingName = TrainingName;
                        obHRMS_TrainingDetails.TrainingInstitutionId = TrainingInstitutionId;
                        obHRMS_TrainingDetails.TrainingProgramId = TrainingProgramId;
                        obHRMS_TrainingDetails.TrainingProgramTypeId = TrainingProgramTypeId;
                        obHRMS_TrainingDetails.TrainingTrainerDetailsId = Trainer_Id;
                        obHRMS_TrainingDetails.ModeOfTrainingId = objModeOfTrainingId;
                        obHRMS_TrainingDetails.TrainingVenue = TrainingVenue;
                        Add_HRMS_TrainingDetails(obHRMS_TrainingDetails);

                        // One increment per processed line, matching one insert. No duplicate
                        // check is made, so importing the same file twice adds each training
                        // twice.
                        TotalRowInserted++;
                    }
                }
            }
            // The number in the message equals the number of HRMS_TrainingDetails inserts made by
            // this call.
            return "Total " + TotalRowInserted.ToString() + " Training Imported Successfully.";
        }
        /// <summary>
        /// Saves an employee's bank details from a Hashtable with the keys IFSC, BankName, Branch,
        /// PinCode, AccountNumber, AccountHolder and EmployeeId. The IFSC code identifies the
        /// financial institution. An unknown code inserts a new institution and reads its id back;
        /// a known code has its name, branch and pin code overwritten. The employee row is then
        /// updated with that institution id and the account fields.
        /// </summary>
        public void UpdateEmployeeBankingInformation(Hashtable objHashtable)
        {
            // A missing key yields null through ?.ToString(), which SqlText turns into an empty
            // string. So an absent IFSC searches for an institution whose code is ''.
            string sqlQuery = "select FinancialInstitutionId from PRoll_FinancialInstitution where IFSCCode='" + SqlText(objHashtable["IFSC"]?.ToString()) + "'";
            int FinancialInstitutionId = eTime_ExecuteScalarInt(sqlQuery);
            if (FinancialInstitutionId == 0)
            {
                // Address and contact number are inserted as empty strings. Only the four values
                // from the Hashtable are filled.
                string strQuery = "INSERT INTO PRoll_FinancialInstitution (FinancialInstitutionName, Branch, PinCode, IFSCCode,FinancialInstitutionAddress,ContactNumber)   Values ( '" + SqlText(objHashtable["BankName"]?.ToString()) + "', '" + SqlText(objHashtable["Branch"]?.ToString()) + "', '" + SqlText(objHashtable["PinCode"]?.ToString()) + "', '" + SqlText(objHashtable["IFSC"]?.ToString()) + "','','')";
                eTime_ExecuteNonQuery(strQuery);

                // The new id is read back by IFSC code, which assumes the code identifies a single
                // institution row.
                sqlQuery = "select FinancialInstitutionId from PRoll_FinancialInstitution where IFSCCode='" + SqlText(objHashtable["IFSC"]?.ToString()) + "'";
                FinancialInstitutionId = eTime_ExecuteScalarInt(sqlQuery);
            }
            else
            {
                // This update matches on IFSCCode, so it changes every institution row carrying
                // that code.
                string strQuery = "Update PRoll_FinancialInstitution set FinancialInstitutionName='" + SqlText(objHashtable["BankName"]?.ToString()) + "',Branch='" + SqlText(objHashtable["Branch"]?.ToString()) + "',PinCode='" + SqlText(objHashtable["PinCode"]?.ToString()) + "' where IFSCCode='" + SqlText(objHashtable["IFSC"]?.ToString()) + "'";
                eTime_ExecuteNonQuery(strQuery);


            }
            // The employee row receives the institution id from whichever branch ran, plus the
            // IFSC text itself. The institution id and EmployeeId are both written as quoted
            // strings.
            sqlQuery = "Update employees set FinancialInstitutionId='" + FinancialInstitutionId + "',BankAccountNumber='" + SqlText(objHashtable["AccountNumber"]?.ToString()) + "',ifsccode='" + SqlText(objHashtable["IFSC"]?.ToString()) + "',AccountHolder='" + SqlText(objHashtable["AccountHolder"]?.ToString()) + "'  where EmployeeId='" + SqlText(objHashtable["EmployeeId"]?.ToString()) + "'";
            eTime_ExecuteNonQuery(sqlQuery);
        }
        public void Update_HRMS_Section(ClassObj.HRMS_Section objHRMS_Section)
        {
            // Updates by SectionId. Like the inserts, it runs through eTime_ExecuteScalarStr and
            // ignores the returned text.
            string strQuery = "Update HRMS_Section Set SectionName='" + SqlText(objHRMS_Section.SectionName) + "',Remarks='" + SqlText(objHRMS_Section.Remarks) + "' Where SectionId = '" + objHRMS_Section.SectionId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public bool IsProjectTaskBillable(int ProjectTaskId)
        {
            // Returns true only when BillingType equals "Billable" exactly, including case,
            // because the comparison happens in C#. Any other stored value gives false.
            string strQuery = "select BillingType from HRMS_ProjectTask where ProjectTaskId=" + ProjectTaskId.ToString();
            if (eTime_ExecuteScalarStr(strQuery) == "Billable")
            {
                return true;
            }
            return false;
        }
        public List<ClassObj.HRMS_Section> Get_HRMS_Section()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Section = new List<ClassObj.HRMS_Section>();
            // All columns are loaded, and CommonFunction.ConvertDataTable maps them onto
            // HRMS_Section objects.
            string strQuery = "Select* from  HRMS_Section";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Section>(objDbDataReader);
        }
        public ClassObj.HRMS_Section Get_HRMS_SectionDetails(int SectionId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Section = new ClassObj.HRMS_Section();
            string strQuery = "Select* from  HRMS_Section where SectionId = '" + SectionId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            // When no row matches, a new HRMS_Section with default field values is returned
            // instead of null. A caller can detect a miss only by its default SectionId.
            if (objDbDataReader.Rows.Count > 0)
            {
                // Convert.ToInt16 throws OverflowException for ids above 32767. The detail reads
                // in this class mostly narrow ids the same way, while the engagement reads near
                // the end use Convert.ToInt32.
                objHRMS_Section.SectionId = Convert.ToInt16(objDbDataReader.Rows[0]["SectionId"]);
                objHRMS_Section.SectionName = Convert.ToString(objDbDataReader.Rows[0]["SectionName"]);
                objHRMS_Section.Remarks = Convert.ToString(objDbDataReader.Rows[0]["Remarks"]);
            }
            return objHRMS_Section;
        }
        /// <summary>
        /// Loads one profile-change audit row and renames three short table names to their
        /// proll_-prefixed forms. Any other name is kept as stored. The important-dates name
        /// produced here is the one AddEditProfileUpdates_MainTable checks before copying DOB to
        /// Employees.
        /// </summary>
        public ClassObj.HRMS_ProfileDetailsAudit Get_HRMS_ProfileDetailsAudit(string ProfileDetailsAuditId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_ProfileDetailsAudit = new ClassObj.HRMS_ProfileDetailsAudit();
            string strQuery = "Select* from  proll_ProfileDetailsAudit where ProfileDetailsAuditId = '" + SqlText(ProfileDetailsAuditId) + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                // EmployeeId is narrowed to Int16. OldValues, NewValues and FilterExpression are
                // copied as text, and a DBNull value becomes an empty string through
                // Convert.ToString.
                objHRMS_ProfileDetailsAudit.EmployeeId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeId"]);
                objHRMS_ProfileDetailsAudit.OldValues = Convert.ToString(objDbDataReader.Rows[0]["OldValues"]);
                objHRMS_ProfileDetailsAudit.TableName = Convert.ToString(objDbDataReader.Rows[0]["TableName"]);
                objHRMS_ProfileDetailsAudit.NewValues = Convert.ToString(objDbDataReader.Rows[0]["NewValues"]);
                objHRMS_ProfileDetailsAudit.FilterExpression = Convert.ToString(objDbDataReader.Rows[0]["FilterExpression"]);
                // The stored spelling EmployeeLangugae is matched exactly as written.
                if (objHRMS_ProfileDetailsAudit.TableName == "EmployeeLangugae")
                {
                    objHRMS_ProfileDetailsAudit.TableName = "proll_EmployeeLangugae";
                }
                else if (objHRMS_ProfileDetailsAudit.TableName == "EmployeeSkills")
                {
                    objHRMS_ProfileDetailsAudit.TableName = "proll_EmployeeSkills";
                }
                else if (objHRMS_ProfileDetailsAudit.TableName == "EmployeeImportantDates")
                {
                    objHRMS_ProfileDetailsAudit.TableName = "proll_EmployeeImportantDates";
                }
            }
            return objHRMS_ProfileDetailsAudit;
        }


        public void DeleteHRMS_Section(int SectionId)
        {
            // SectionId is an int but is compared as a quoted literal, as in most deletes here.
            // Questions that refer to this section are not removed by this statement.
            string strQuery = "Delete from  HRMS_Section where SectionId = '" + SectionId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }
        /// <summary>
        /// Inserts a survey. Each flag is converted by Convert.ToInt16(bool) to 0 or 1 and quoted.
        /// Start and end dates are written as yyyy-MM-dd, and LastModifiedDateOn is set to today's
        /// local date with no time part. No SurveryId is supplied, so the new id is not returned to
        /// the caller.
        /// </summary>
        public void Add_HRMS_Survery(ClassObj.HRMS_Survery objHRMS_Survery)
        {
            string strQuery = "Insert into HRMS_Survery(SurveryName,SurveryRemarks,IsScoreBasedSurvery,StartDate,EndDate,TotalScore,TotalPassingScore,LastModifiedDateOn,LastModifiedBy,surveryTriggerOn,CanEmployeeGiveAnswer,CanManagerGiveanswer,IsConsiderEmployeeAnserForfinalScore,IsConsiderManagerAnserForfinalScore,CompanyId,DepartmentId,LocationId,DesignationId,EmploymentTypeId,CanEmployeeViewSurvey,CanManagerViewSurvery,CanManagerViewEmployeeSurveryDetails,CanEmployeeViewManagerSurveryDetails,IsShowCommentBoxEachQuestion) Values('" + SqlText(objHRMS_Survery.SurveryName) + "','" + SqlText(objHRMS_Survery.SurveryRemarks) + "','" + Convert.ToInt16(objHRMS_Survery.IsScoreBasedSurvery).ToString() + "','" + objHRMS_Survery.StartDate.ToString("yyyy-MM-dd") + "','" + objHRMS_Survery.EndDate.ToString("yyyy-MM-dd") + "','" + objHRMS_Survery.TotalScore.ToString() + "','" + objHRMS_Survery.TotalPassingScore.ToString() + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(objHRMS_Survery.LastModifiedBy) + "','" + SqlText(objHRMS_Survery.surveryTriggerOn) + "','" + Convert.ToInt16(objHRMS_Survery.CanEmployeeGiveAnswer).ToString() + "','" + Convert.ToInt16(objHRMS_Survery.CanManagerGiveanswer).ToString() + "','" + Convert.ToInt16(objHRMS_Survery.IsConsiderEmployeeAnserForfinalScore).ToString() + "','" + Convert.ToInt16(objHRMS_Survery.IsConsiderManagerAnserForfinalScore).ToString() + "','" + objHRMS_Survery.CompanyId.ToString() + "','" + objHRMS_Survery.DepartmentId.ToString() + "','" + objHRMS_Survery.LocationId.ToString() + "','" + objHRMS_Survery.DesignationId.ToString() + "','" + objHRMS_Survery.EmploymentTypeId.ToString() + "','" + Convert.ToInt16(objHRMS_Survery.CanEmployeeViewSurvey).ToString() + "','" + Convert.ToInt16(objHRMS_Survery.CanManagerViewSurvery).ToString() + "','" + Convert.ToInt16(objHRMS_Survery.CanManagerViewEmployeeSurveryDetails).ToString() + "','" + Convert.ToInt16(objHRMS_Survery.CanEmployeeViewManagerSurveryDetails).ToString() + "','" + Convert.ToInt16(objHRMS_Survery.IsShowCommentBoxEachQuestion).ToString() + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Survery(ClassObj.HRMS_Survery objHRMS_Survery)
        {
            // Rewrites every survey column except the id from the object and stamps
            // LastModifiedDateOn with today's local date. An id that matches no row updates
            // nothing and raises no error here.
            string strQuery = "Update HRMS_Survery Set SurveryName='" + SqlText(objHRMS_Survery.SurveryName) + "',SurveryRemarks='" + SqlText(objHRMS_Survery.SurveryRemarks) + "',IsScoreBasedSurvery='" + Convert.ToInt16(objHRMS_Survery.IsScoreBasedSurvery).ToString() + "',StartDate='" + objHRMS_Survery.StartDate.ToString("yyyy-MM-dd") + "',EndDate='" + objHRMS_Survery.EndDate.ToString("yyyy-MM-dd") + "',TotalScore='" + objHRMS_Survery.TotalScore.ToString() + "',TotalPassingScore='" + objHRMS_Survery.TotalPassingScore.ToString() + "',LastModifiedDateOn='" + DateTime.Now.ToString("yyyy-MM-dd") + "',LastModifiedBy='" + SqlText(objHRMS_Survery.LastModifiedBy) + "',surveryTriggerOn='" + SqlText(objHRMS_Survery.surveryTriggerOn) + "',CanEmployeeGiveAnswer='" + Convert.ToInt16(objHRMS_Survery.CanEmployeeGiveAnswer).ToString() + "',CanManagerGiveanswer='" + Convert.ToInt16(objHRMS_Survery.CanManagerGiveanswer).ToString() + "',IsConsiderEmployeeAnserForfinalScore='" + Convert.ToInt16(objHRMS_Survery.IsConsiderEmployeeAnserForfinalScore).ToString() + "',IsConsiderManagerAnserForfinalScore='" + Convert.ToInt16(objHRMS_Survery.IsConsiderManagerAnserForfinalScore).ToString() + "' ,CompanyId ='" + objHRMS_Survery.CompanyId.ToString() + "',DepartmentId ='" + objHRMS_Survery.DepartmentId.ToString() + "',LocationId ='" + objHRMS_Survery.LocationId.ToString() + "',DesignationId ='" + objHRMS_Survery.DesignationId.ToString() + "',EmploymentTypeId ='" + objHRMS_Survery.EmploymentTypeId.ToString() + "',CanEmployeeViewSurvey = '" + Convert.ToInt16(objHRMS_Survery.CanEmployeeViewSurvey).ToString() + "',CanManagerViewSurvery='" + Convert.ToInt16(objHRMS_Survery.CanManagerViewSurvery).ToString() + "',CanManagerViewEmployeeSurveryDetails='" + Convert.ToInt16(objHRMS_Survery.CanManagerViewEmployeeSurveryDetails).ToString() + "',CanEmployeeViewManagerSurveryDetails='" + Convert.ToInt16(objHRMS_Survery.CanEmployeeViewManagerSurveryDetails).ToString() + "',IsShowCommentBoxEachQuestion='" + Convert.ToInt16(objHRMS_Survery.IsShowCommentBoxEachQuestion).ToString() + "' Where SurveryId = '" + objHRMS_Survery.SurveryId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        /// <summary>
        /// Lists profile changes with the requested approval state, newest first, joined to the
        /// employee's code, name, company and department.
        /// </summary>
        public List<ClassObj.HRMS_ProfileUpdates> Get_HRMS_ProfileUpdates(int IsApproved)
        {
            // Rows with a NULL IsApproved are first set to 0, because an IsApproved=N test in SQL
            // never matches NULL. After this step, those rows appear when the list for 0 is
            // requested. This write runs on every call, whatever state is asked for.
            string strQuery = "Update proll_ProfileDetailsAudit set IsApproved=0  where IsApproved is null";
            eTime_ExecuteNonQuery(strQuery);

            var objDbDataReader = new DataTable();

            // The inner joins drop changes whose employee has no matching company, department or
            // location row. Locations is joined only as a filter; none of its columns are
            // selected.
            strQuery = "SELECT        proll_ProfileDetailsAudit.ProfileDetailsAuditId,EntityName, proll_ProfileDetailsAudit.EmployeeId, proll_ProfileDetailsAudit.OldValues, proll_ProfileDetailsAudit.TableName,proll_ProfileDetailsAudit.IsApproved, proll_ProfileDetailsAudit.NewValues,                          proll_ProfileDetailsAudit.LastModifiedDate, proll_ProfileDetailsAudit.IsMarkAsRead, Employees.EmployeeName, Employees.EmployeeCode, Departments.DepartmentSName, Departments.DepartmentFName,                          Companies.CompanySName, Companies.CompanyFName FROM            proll_ProfileDetailsAudit INNER JOIN                          Employees ON proll_ProfileDetailsAudit.EmployeeId = Employees.EmployeeId INNER JOIN                          Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN                          Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN                          Locations ON Employees.Location = Locations.LocationId where IsApproved=" + IsApproved.ToString() + " order by LastModifiedDate desc";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_ProfileUpdates>(objDbDataReader);
        }
        /// <summary>
        /// Loads all surveys, then runs one count query per survey to fill
        /// TotalSurveryDoneByEmployeeCount. With 20 surveys, that makes 21 queries.
        /// </summary>
        public List<ClassObj.HRMS_Survery> Get_HRMS_Survery()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Survery = new List<ClassObj.HRMS_Survery>();
            string strQuery = "Select* from  HRMS_Survery";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            lstHRMS_Survery = CommonFunction.ConvertDataTable<ClassObj.HRMS_Survery>(objDbDataReader);
            foreach (var item in lstHRMS_Survery)
            {
                // Counts mappings whose LastUpdatedOn is set. The insert in
                // Add_HRMS_EmployeeMappedSurvery does not write that column, so a new mapping is
                // not counted until something else fills it.
                strQuery = "select count(*) from HRMS_EmployeeMappedSurvery where SurveryId=" + item.SurveryId.ToString() + "  and LastUpdatedOn is not null";
                int Count = eTime_ExecuteScalarInt(strQuery);
                item.TotalSurveryDoneByEmployeeCount = Count;
            }

            return lstHRMS_Survery;
        }
        /// <summary>
        /// Builds the per-question answer breakdown for a survey dashboard. All answers to the
        /// survey are loaded once, with question text, options and star count. An EmployeeId above
        /// 0 narrows them to one employee. Each distinct question text then yields one
        /// SurveryDashBoard, numbered from 1, whose slices count matching answer rows in memory
        /// with DataTable.Select.
        /// </summary>
        public List<ClassObj.SurveryDashBoard> Get_HRMS_SurveryDashBoard(int SurveryId, int EmployeeId = 0)
        {

            var lstHRMS_SurveryDashBoard = new List<ClassObj.SurveryDashBoard>();

            // The rating scale is left-joined, so choice questions without a scale still appear,
            // with TotalStarNumber as DBNull.
            string strQuery = "SELECT        HRMS_EmployeeSurveryQuestionAnswer.EmployeeSelectedOption, HRMS_Question.Question, HRMS_Question.QuestionType, HRMS_Question.Option1, HRMS_Question.Option2, HRMS_Question.Option3,                          HRMS_Question.Option4, Perform_RatingScale.TotalStarNumber, HRMS_EmployeeSurveryQuestionAnswer.StarAchivedScore FROM            HRMS_EmployeeSurveryQuestionAnswer INNER JOIN                          HRMS_Question ON HRMS_EmployeeSurveryQuestionAnswer.QuestionId = HRMS_Question.QuestionId LEFT OUTER JOIN                          Perform_RatingScale ON HRMS_Question.RatingScaleId = Perform_RatingScale.RatingScaleId   where HRMS_EmployeeSurveryQuestionAnswer.SurveryId=" + SurveryId.ToString();
            if (EmployeeId > 0)
            {
                // The same query with an additional employee filter. The default of 0 keeps every
                // employee's answers.
                strQuery = "SELECT        HRMS_EmployeeSurveryQuestionAnswer.EmployeeSelectedOption, HRMS_Question.Question, HRMS_Question.QuestionType, HRMS_Question.Option1, HRMS_Question.Option2, HRMS_Question.Option3,                          HRMS_Question.Option4, Perform_RatingScale.TotalStarNumber, HRMS_EmployeeSurveryQuestionAnswer.StarAchivedScore FROM            HRMS_EmployeeSurveryQuestionAnswer INNER JOIN                          HRMS_Question ON HRMS_EmployeeSurveryQuestionAnswer.QuestionId = HRMS_Question.QuestionId LEFT OUTER JOIN                          Perform_RatingScale ON HRMS_Question.RatingScaleId = Perform_RatingScale.RatingScaleId   where HRMS_EmployeeSurveryQuestionAnswer.SurveryId=" + SurveryId.ToString() + " and HRMS_EmployeeSurveryQuestionAnswer.EmployeeId=" + EmployeeId.ToString();

            }
            var objDbDataReader = eTime_ReturnDataTable(strQuery);
            // ToTable(true, "Question") keeps one row per distinct question text. Two different
            // questions with identical wording therefore merge into one dashboard entry, and their
            // answers are counted together.
            DataTable objDbDataReaderDup = objDbDataReader.DefaultView.ToTable(true, "Question");
            int SerialNumber = 1;
            foreach (var questionRow in objDbDataReaderDup.Rows)
            {
                string question = ((DataRow)questionRow)["Question"].ToString();
              
                var obj = new ClassObj.SurveryDashBoard();
                obj.Question = question;
                // The first answer row for the question supplies its options, type and star count.
                // The question text is escaped with SqlText because Select filters also use
                // single-quoted literals.
                DataRow QuestionRows = objDbDataReader.Select("Question='" + SqlText(question) + "'").FirstOrDefault();

                var lstKendoPieChart = new List<ClassObj.KendoPieChart>();

                if (QuestionRows != null)
                {
                    string Option1 = QuestionRows["Option1"].ToString();
                    string Option2 = QuestionRows["Option2"].ToString();
                    string Option3 = QuestionRows["Option3"].ToString();
                    string Option4 = QuestionRows["Option4"].ToString();
                    string QuestionType = QuestionRows["QuestionType"].ToString();
                    // A missing rating scale gives 0 stars, so a Star question without one
                    // produces no slices.
                    int TotalStarNumber = QuestionRows["TotalStarNumber"] != System.DBNull.Value ? Convert.ToInt16(QuestionRows["TotalStarNumber"]) : 0;
                    // StarAchivedScore on this first row must not be DBNull, because
                    // Convert.ToInt16 throws InvalidCastException for it even on choice questions.
                    int singleStarScore = Convert.ToInt16(QuestionRows["StarAchivedScore"]);
                    // Choice questions get one slice per non-blank option, up to four. Star
                    // questions get one slice per star level. Any other question type keeps an
                    // empty slice list but still takes a serial number.
                    if (QuestionType == SystemEnum.HRMSQuestionType.MultipleChoice.ToString() || QuestionType == SystemEnum.HRMSQuestionType.SingleChoice.ToString())
                    {
                        if (!string.IsNullOrWhiteSpace(Option1))
                        {

                            var objKendoPieChart = new ClassObj.KendoPieChart();
                            objKendoPieChart.category = Option1;
                            // Makes the Select comparisons below ignore case, so answers "yes" and
                            // "Yes" are counted together.
                            objDbDataReader.CaseSensitive = false;
                            // A multiple-choice answer holds several options in one field, so a
                            // LIKE '%option%' containment test is used; single choice needs an
                            // exact match. Example: answers "Red,Blue" and "Red" give Red 2 and
                            // Blue 1. Containment also counts an option that appears inside a
                            // longer one, so "Pen" matches "Pencil".
                            if (QuestionType == SystemEnum.HRMSQuestionType.MultipleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption like '%" + SqlText(Option1) + "%'").Length;
                            }
                            else if (QuestionType == SystemEnum.HRMSQuestionType.SingleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption = '" + SqlText(Option1) + "'").Length;
                            }
                            lstKendoPieChart.Add(objKendoPieChart);
                        }
                        // Options 2, 3 and 4 repeat the option-1 block with their own text. A
                        // blank option adds no slice, so a question with two filled options
                        // produces two slices.
                        if (!string.IsNullOrWhiteSpace(Option2))
                        {

                            var objKendoPieChart = new ClassObj.KendoPieChart();
                            objKendoPieChart.category = Option2;
                            objDbDataReader.CaseSensitive = false;
                            if (QuestionType == SystemEnum.HRMSQuestionType.MultipleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption like '%" + SqlText(Option2) + "%'").Length;
                            }
                            else if (QuestionType == SystemEnum.HRMSQuestionType.SingleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption = '" + SqlText(Option2) + "'").Length;
                            }
                            lstKendoPieChart.Add(objKendoPieChart);
                        }
                        if (!string.IsNullOrWhiteSpace(Option3))
                        {

                            var objKendoPieChart = new ClassObj.KendoPieChart();
                            objKendoPieChart.category = Option3;
                            objDbDataReader.CaseSensitive = false;
                            if (QuestionType == SystemEnum.HRMSQuestionType.MultipleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption like '%" + SqlText(Option3) + "%'").Length;
                            }
                            else if (QuestionType == SystemEnum.HRMSQuestionType.SingleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption = '" + SqlText(Option3) + "'").Length;
                            }
                            lstKendoPieChart.Add(objKendoPieChart);
                        }

                        if (!string.IsNullOrWhiteSpace(Option4))
                        {

                            var objKendoPieChart = new ClassObj.KendoPieChart();
                            objKendoPieChart.category = Option4;
                            objDbDataReader.CaseSensitive = false;
                            if (QuestionType == SystemEnum.HRMSQuestionType.MultipleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption like '%" + SqlText(Option4) + "%'").Length;
                            }
                            else if (QuestionType == SystemEnum.HRMSQuestionType.SingleChoice.ToString())
                            {
                                objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and EmployeeSelectedOption = '" + SqlText(Option4) + "'").Length;
                            }
                            lstKendoPieChart.Add(objKendoPieChart);
                        }
                    }
                    else if (QuestionType == SystemEnum.HRMSQuestionType.Star.ToString())
                    {
                        // One slice per star level from 1 to TotalStarNumber, counting answers
                        // whose StarAchivedScore equals that level. Example: a 5-star scale with
                        // scores 4, 4 and 5 gives counts 0, 0, 0, 2 and 1, labelled "1 Star" to "5
                        // Star".
                        for (int i = 1; i <= TotalStarNumber; i++)
                        {

                            var objKendoPieChart = new ClassObj.KendoPieChart();
                            objKendoPieChart.category = i.ToString() + " Star";
                            objDbDataReader.CaseSensitive = false;
                            objKendoPieChart.value = objDbDataReader.Select("Question='" + SqlText(question) + "' and StarAchivedScore = " + i.ToString()).Length;
                            lstKendoPieChart.Add(objKendoPieChart);
                        }
                    }
                }
                // Serial numbers follow the row order of the distinct-question table, starting at
                // 1 and increasing by one per question.
                obj.ListAnswerByOption = lstKendoPieChart;
                obj.SerialNumber = SerialNumber;
                lstHRMS_SurveryDashBoard.Add(obj);
                SerialNumber++;
            }
            return lstHRMS_SurveryDashBoard;
        }
        /// <summary>
        /// Loads one survey. Where the nullable scope ids and the visibility flags are DBNull, 0 or
        /// false is used instead. The remaining flags, dates and scores must be non-null, or
        /// Convert throws. When no row matches, a default object is returned.
        /// </summary>
        public ClassObj.HRMS_Survery Get_HRMS_SurveryDetails(int SurveryId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Survery = new ClassObj.HRMS_Survery();
            string strQuery = "Select* from  HRMS_Survery where SurveryId = '" + SurveryId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Survery.SurveryId = Convert.ToInt16(objDbDataReader.Rows[0]["SurveryId"]);
                objHRMS_Survery.CompanyId = objDbDataReader.Rows[0]["CompanyId"] != System.DBNull.Value ? Convert.ToInt16(objDbDataReader.Rows[0]["CompanyId"]) : 0;
                objHRMS_Survery.DepartmentId = objDbDataReader.Rows[0]["DepartmentId"] != System.DBNull.Value ? Convert.ToInt16(objDbDataReader.Rows[0]["DepartmentId"]) : 0;
                objHRMS_Survery.LocationId = objDbDataReader.Rows[0]["LocationId"] != System.DBNull.Value ? Convert.ToInt16(objDbDataReader.Rows[0]["LocationId"]) : 0;
                objHRMS_Survery.DesignationId = objDbDataReader.Rows[0]["DesignationId"] != System.DBNull.Value ? Convert.ToInt16(objDbDataReader.Rows[0]["DesignationId"]) : 0;
                objHRMS_Survery.EmploymentTypeId = objDbDataReader.Rows[0]["EmploymentTypeId"] != System.DBNull.Value ? Convert.ToInt16(objDbDataReader.Rows[0]["EmploymentTypeId"]) : 0;
                objHRMS_Survery.SurveryName = Convert.ToString(objDbDataReader.Rows[0]["SurveryName"]);
                objHRMS_Survery.SurveryRemarks = Convert.ToString(objDbDataReader.Rows[0]["SurveryRemarks"]);
                objHRMS_Survery.IsScoreBasedSurvery = Convert.ToBoolean(objDbDataReader.Rows[0]["IsScoreBasedSurvery"]);
                objHRMS_Survery.StartDate = Convert.ToDateTime(objDbDataReader.Rows[0]["StartDate"]);
                objHRMS_Survery.EndDate = Convert.ToDateTime(objDbDataReader.Rows[0]["EndDate"]);
                objHRMS_Survery.TotalScore = Convert.ToInt16(objDbDataReader.Rows[0]["TotalScore"]);
                objHRMS_Survery.TotalPassingScore = Convert.ToInt16(objDbDataReader.Rows[0]["TotalPassingScore"]);
                objHRMS_Survery.LastModifiedDateOn = Convert.ToDateTime(objDbDataReader.Rows[0]["LastModifiedDateOn"]);
                objHRMS_Survery.LastModifiedBy = Convert.ToString(objDbDataReader.Rows[0]["LastModifiedBy"]);
                objHRMS_Survery.surveryTriggerOn = Convert.ToString(objDbDataReader.Rows[0]["surveryTriggerOn"]);
                objHRMS_Survery.CanEmployeeViewSurvey = objDbDataReader.Rows[0]["CanEmployeeViewSurvey"] != System.DBNull.Value ? Convert.ToBoolean(objDbDataReader.Rows[0]["CanEmployeeViewSurvey"]) : false;
                objHRMS_Survery.CanEmployeeGiveAnswer = Convert.ToBoolean(objDbDataReader.Rows[0]["CanEmployeeGiveAnswer"]);
                objHRMS_Survery.CanManagerGiveanswer = Convert.ToBoolean(objDbDataReader.Rows[0]["CanManagerGiveanswer"]);
                objHRMS_Survery.IsConsiderEmployeeAnserForfinalScore = Convert.ToBoolean(objDbDataReader.Rows[0]["IsConsiderEmployeeAnserForfinalScore"]);
                objHRMS_Survery.IsConsiderManagerAnserForfinalScore = Convert.ToBoolean(objDbDataReader.Rows[0]["IsConsiderManagerAnserForfinalScore"]);
                objHRMS_Survery.CanManagerViewSurvery = objDbDataReader.Rows[0]["CanManagerViewSurvery"] != System.DBNull.Value ? Convert.ToBoolean(objDbDataReader.Rows[0]["CanManagerViewSurvery"]) : false;
                objHRMS_Survery.IsShowCommentBoxEachQuestion = objDbDataReader.Rows[0]["IsShowCommentBoxEachQuestion"] != System.DBNull.Value ? Convert.ToBoolean(objDbDataReader.Rows[0]["IsShowCommentBoxEachQuestion"]) : false;
                objHRMS_Survery.CanManagerViewEmployeeSurveryDetails = objDbDataReader.Rows[0]["CanManagerViewEmployeeSurveryDetails"] != System.DBNull.Value ? Convert.ToBoolean(objDbDataReader.Rows[0]["CanManagerViewEmployeeSurveryDetails"]) : false;
                objHRMS_Survery.CanEmployeeViewManagerSurveryDetails = objDbDataReader.Rows[0]["CanEmployeeViewManagerSurveryDetails"] != System.DBNull.Value ? Convert.ToBoolean(objDbDataReader.Rows[0]["CanEmployeeViewManagerSurveryDetails"]) : false;
                // AnswerGivenBy is derived, not read. It is EmployeeGiveAnswer when employees may
                // answer, and ManagerGiveanswer otherwise, even if CanManagerGiveanswer is also
                // false.
                if (objHRMS_Survery.CanEmployeeGiveAnswer)
                {
                    objHRMS_Survery.AnswerGivenBy = SystemEnum.HRMSQuestionAnswerGivenBy.EmployeeGiveAnswer.ToString();
                }
                else
                {
                    objHRMS_Survery.AnswerGivenBy = SystemEnum.HRMSQuestionAnswerGivenBy.ManagerGiveanswer.ToString();
                }
            }
            return objHRMS_Survery;
        }


        public void DeleteHRMS_Survery(int SurveryId)
        {
            // Deletes only the survey row. Its question links, employee mappings and stored
            // answers are not touched by this statement.
            string strQuery = "Delete from  HRMS_Survery where SurveryId = '" + SurveryId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        /// <summary>
        /// Inserts a question with four options, a 0/1 correct-answer flag per option, marks, a
        /// mandatory flag and a rating scale. DisplayOrder is appended unquoted.
        /// </summary>
        public void Add_HRMS_Question(ClassObj.HRMS_Question objHRMS_Question)
        {
            string strQuery = "Insert into HRMS_Question(SectionId,Question,QuestionType,Option1,Option2,Option3,Option4,IsOption1Correctanswer,IsOption2Correctanswer,IsOption3Correctanswer,IsOption4Correctanswer,Marks,IsMandatory,RatingScaleId,DisplayOrder) Values('" + objHRMS_Question.SectionId.ToString() + "','" + SqlText(objHRMS_Question.Question) + "','" + SqlText(objHRMS_Question.QuestionType) + "','" + SqlText(objHRMS_Question.Option1) + "','" + SqlText(objHRMS_Question.Option2) + "','" + SqlText(objHRMS_Question.Option3) + "','" + SqlText(objHRMS_Question.Option4) + "','" + Convert.ToInt16(objHRMS_Question.IsOption1Correctanswer).ToString() + "','" + Convert.ToInt16(objHRMS_Question.IsOption2Correctanswer).ToString() + "','" + Convert.ToInt16(objHRMS_Question.IsOption3Correctanswer).ToString() + "','" + Convert.ToInt16(objHRMS_Question.IsOption4Correctanswer).ToString() + "','" + objHRMS_Question.Marks.ToString() + "','" + Convert.ToInt16(objHRMS_Question.IsMandatory).ToString() + "','" + objHRMS_Question.RatingScaleId.ToString() + "'," + objHRMS_Question.DisplayOrder + ")";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Question(ClassObj.HRMS_Question objHRMS_Question)
        {
            // Updates every question field by QuestionId. Here the id is compared unquoted, unlike
            // most id filters in this class.
            string strQuery = "Update HRMS_Question Set SectionId='" + objHRMS_Question.SectionId.ToString() + "',Question='" + SqlText(objHRMS_Question.Question) + "',QuestionType='" + SqlText(objHRMS_Question.QuestionType) + "',Option1='" + SqlText(objHRMS_Question.Option1) + "',Option2='" + SqlText(objHRMS_Question.Option2) + "',Option3='" + SqlText(objHRMS_Question.Option3) + "',Option4='" + SqlText(objHRMS_Question.Option4) + "',IsOption1Correctanswer='" + Convert.ToInt16(objHRMS_Question.IsOption1Correctanswer).ToString() + "',IsOption2Correctanswer='" + Convert.ToInt16(objHRMS_Question.IsOption2Correctanswer).ToString() + "',IsOption3Correctanswer='" + Convert.ToInt16(objHRMS_Question.IsOption3Correctanswer).ToString() + "',IsOption4Correctanswer='" + Convert.ToInt16(objHRMS_Question.IsOption4Correctanswer).ToString() + "',Marks='" + objHRMS_Question.Marks.ToString() + "',IsMandatory='" + Convert.ToInt16(objHRMS_Question.IsMandatory).ToString() + "',RatingScaleId='" + objHRMS_Question.RatingScaleId.ToString() + "',DisplayOrder=" + objHRMS_Question.DisplayOrder.ToString() + " Where QuestionId = " + objHRMS_Question.QuestionId.ToString();
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Question> Get_HRMS_Question()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Question = new List<ClassObj.HRMS_Question>();
            // The left joins to the survey link make a question linked to two surveys appear
            // twice, once per SurveryName. An unlinked question appears once with a null
            // SurveryName. The inner join to HRMS_Section drops questions whose section row is
            // missing.
            string strQuery = "SELECT HRMS_Question.*, HRMS_Section.SectionName,SurveryName FROM HRMS_Question INNER JOIN HRMS_Section ON HRMS_Question.SectionId = HRMS_Section.SectionId left join HRMS_SurveryQuestion on HRMS_Question.QuestionId=HRMS_SurveryQuestion.QuestionId left join HRMS_Survery on HRMS_SurveryQuestion.SurveryId=HRMS_Survery.SurveryId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Question>(objDbDataReader);
        }
        public ClassObj.HRMS_Question Get_HRMS_QuestionDetails(int QuestionId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Question = new ClassObj.HRMS_Question();
            string strQuery = "Select* from  HRMS_Question where QuestionId = '" + QuestionId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                // SectionId, Marks and RatingScaleId must be non-null. Only DisplayOrder falls
                // back to 0 when it is DBNull.
                objHRMS_Question.QuestionId = Convert.ToInt16(objDbDataReader.Rows[0]["QuestionId"]);
                objHRMS_Question.SectionId = Convert.ToInt16(objDbDataReader.Rows[0]["SectionId"]);
                objHRMS_Question.Question = Convert.ToString(objDbDataReader.Rows[0]["Question"]);
                objHRMS_Question.QuestionType = Convert.ToString(objDbDataReader.Rows[0]["QuestionType"]);
                objHRMS_Question.Option1 = Convert.ToString(objDbDataReader.Rows[0]["Option1"]);
                objHRMS_Question.Option2 = Convert.ToString(objDbDataReader.Rows[0]["Option2"]);
                objHRMS_Question.Option3 = Convert.ToString(objDbDataReader.Rows[0]["Option3"]);
                objHRMS_Question.Option4 = Convert.ToString(objDbDataReader.Rows[0]["Option4"]);
                objHRMS_Question.IsOption1Correctanswer = Convert.ToBoolean(objDbDataReader.Rows[0]["IsOption1Correctanswer"]);
                objHRMS_Question.IsOption2Correctanswer = Convert.ToBoolean(objDbDataReader.Rows[0]["IsOption2Correctanswer"]);
                objHRMS_Question.IsOption3Correctanswer = Convert.ToBoolean(objDbDataReader.Rows[0]["IsOption3Correctanswer"]);
                objHRMS_Question.IsOption4Correctanswer = Convert.ToBoolean(objDbDataReader.Rows[0]["IsOption4Correctanswer"]);
                objHRMS_Question.Marks = Convert.ToInt16(objDbDataReader.Rows[0]["Marks"]);
                objHRMS_Question.IsMandatory = Convert.ToBoolean(objDbDataReader.Rows[0]["IsMandatory"]);
                objHRMS_Question.RatingScaleId = Convert.ToInt16(objDbDataReader.Rows[0]["RatingScaleId"]);
                objHRMS_Question.DisplayOrder = objDbDataReader.Rows[0]["DisplayOrder"] != System.DBNull.Value ? Convert.ToInt16(objDbDataReader.Rows[0]["DisplayOrder"]) : 0;
            }
            return objHRMS_Question;
        }


        public void DeleteHRMS_Question(int QuestionId)
        {
            // Links in HRMS_SurveryQuestion and stored answers that refer to the question are left
            // unchanged.
            string strQuery = "Delete from  HRMS_Question where QuestionId = '" + QuestionId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_EmployeeSurveryQuestionAnswer(ClassObj.HRMS_EmployeeSurveryQuestionAnswer objHRMS_EmployeeSurveryQuestionAnswer)
        {
            // Stores one answer row. ManagerId records whose answer it is:
            // GetEmployeeSurveryQuestionAnswer further down reads only rows with ManagerId = 0 as
            // the employee's own answers.
            string strQuery = "Insert into HRMS_EmployeeSurveryQuestionAnswer(EmployeeId,QuestionId,EmployeeSelectedOption,EmployeeEnterRemarks,StarAchivedScore,AchivedScore,ManagerId) Values('" + objHRMS_EmployeeSurveryQuestionAnswer.EmployeeId.ToString() + "','" + objHRMS_EmployeeSurveryQuestionAnswer.QuestionId.ToString() + "','" + SqlText(objHRMS_EmployeeSurveryQuestionAnswer.EmployeeSelectedOption) + "','" + SqlText(objHRMS_EmployeeSurveryQuestionAnswer.EmployeeEnterRemarks) + "','" + objHRMS_EmployeeSurveryQuestionAnswer.StarAchivedScore.ToString() + "','" + objHRMS_EmployeeSurveryQuestionAnswer.AchivedScore.ToString() + "','" + objHRMS_EmployeeSurveryQuestionAnswer.ManagerId.ToString() + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_EmployeeSurveryQuestionAnswer(ClassObj.HRMS_EmployeeSurveryQuestionAnswer objHRMS_EmployeeSurveryQuestionAnswer)
        {
            // Rewrites every field of the answer by its id, including EmployeeId and QuestionId.
            string strQuery = "Update HRMS_EmployeeSurveryQuestionAnswer Set EmployeeId='" + objHRMS_EmployeeSurveryQuestionAnswer.EmployeeId.ToString() + "',QuestionId='" + objHRMS_EmployeeSurveryQuestionAnswer.QuestionId.ToString() + "',EmployeeSelectedOption='" + SqlText(objHRMS_EmployeeSurveryQuestionAnswer.EmployeeSelectedOption) + "',EmployeeEnterRemarks='" + SqlText(objHRMS_EmployeeSurveryQuestionAnswer.EmployeeEnterRemarks) + "',StarAchivedScore='" + objHRMS_EmployeeSurveryQuestionAnswer.StarAchivedScore.ToString() + "',AchivedScore='" + objHRMS_EmployeeSurveryQuestionAnswer.AchivedScore.ToString() + "',ManagerId='" + objHRMS_EmployeeSurveryQuestionAnswer.ManagerId.ToString() + "' Where EmployeeSurveryQuestionAnswerId = '" + objHRMS_EmployeeSurveryQuestionAnswer.EmployeeSurveryQuestionAnswerId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        /// <summary>
        /// Returns every stored answer of every employee and survey, with no filter.
        /// </summary>
        public List<ClassObj.HRMS_EmployeeSurveryQuestionAnswer> Get_HRMS_EmployeeSurveryQuestionAnswer()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_EmployeeSurveryQuestionAnswer = new List<ClassObj.HRMS_EmployeeSurveryQuestionAnswer>();
            string strQuery = "Select* from  HRMS_EmployeeSurveryQuestionAnswer";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_EmployeeSurveryQuestionAnswer>(objDbDataReader);
        }
        public ClassObj.HRMS_EmployeeSurveryQuestionAnswer Get_HRMS_EmployeeSurveryQuestionAnswerDetails(int EmployeeSurveryQuestionAnswerId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_EmployeeSurveryQuestionAnswer = new ClassObj.HRMS_EmployeeSurveryQuestionAnswer();
            string strQuery = "Select* from  HRMS_EmployeeSurveryQuestionAnswer where EmployeeSurveryQuestionAnswerId = '" + EmployeeSurveryQuestionAnswerId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                // All numeric fields are narrowed to Int16 and must be non-null. The text fields
                // fall back to empty strings.
                objHRMS_EmployeeSurveryQuestionAnswer.EmployeeSurveryQuestionAnswerId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeSurveryQuestionAnswerId"]);
                objHRMS_EmployeeSurveryQuestionAnswer.EmployeeId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeId"]);
                objHRMS_EmployeeSurveryQuestionAnswer.QuestionId = Convert.ToInt16(objDbDataReader.Rows[0]["QuestionId"]);
                objHRMS_EmployeeSurveryQuestionAnswer.EmployeeSelectedOption = Convert.ToString(objDbDataReader.Rows[0]["EmployeeSelectedOption"]);
                objHRMS_EmployeeSurveryQuestionAnswer.EmployeeEnterRemarks = Convert.ToString(objDbDataReader.Rows[0]["EmployeeEnterRemarks"]);
                objHRMS_EmployeeSurveryQuestionAnswer.StarAchivedScore = Convert.ToInt16(objDbDataReader.Rows[0]["StarAchivedScore"]);
                objHRMS_EmployeeSurveryQuestionAnswer.AchivedScore = Convert.ToInt16(objDbDataReader.Rows[0]["AchivedScore"]);
                objHRMS_EmployeeSurveryQuestionAnswer.ManagerId = Convert.ToInt16(objDbDataReader.Rows[0]["ManagerId"]);
            }
            return objHRMS_EmployeeSurveryQuestionAnswer;
        }


        public void DeleteHRMS_EmployeeSurveryQuestionAnswer(int EmployeeSurveryQuestionAnswerId)
        {
            // Deletes a single answer by its id. DeleteEmployeeSurveryQuestionAnswer near the end
            // removes an employee's whole set for a survey.
            string strQuery = "Delete from  HRMS_EmployeeSurveryQuestionAnswer where EmployeeSurveryQuestionAnswerId = '" + EmployeeSurveryQuestionAnswerId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_Model(ClassObj.HRMS_Model objHRMS_Model)
        {
            // HRMS_Model has the same SectionName and Remarks shape, keyed by SectionId, as
            // HRMS_Section, but is stored in its own table.
            string strQuery = "Insert into HRMS_Model(SectionName,Remarks) Values('" + SqlText(objHRMS_Model.SectionName) + "','" + SqlText(objHRMS_Model.Remarks) + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Model(ClassObj.HRMS_Model objHRMS_Model)
        {
            string strQuery = "Update HRMS_Model Set SectionName='" + SqlText(objHRMS_Model.SectionName) + "',Remarks='" + SqlText(objHRMS_Model.Remarks) + "' Where SectionId = '" + objHRMS_Model.SectionId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Model> Get_HRMS_Model()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Model = new List<ClassObj.HRMS_Model>();
            string strQuery = "Select* from  HRMS_Model";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Model>(objDbDataReader);
        }
        public ClassObj.HRMS_Model Get_HRMS_ModelDetails(int SectionId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Model = new ClassObj.HRMS_Model();
            string strQuery = "Select* from  HRMS_Model where SectionId = '" + SectionId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Model.SectionId = Convert.ToInt16(objDbDataReader.Rows[0]["SectionId"]);
                objHRMS_Model.SectionName = Convert.ToString(objDbDataReader.Rows[0]["SectionName"]);
                objHRMS_Model.Remarks = Convert.ToString(objDbDataReader.Rows[0]["Remarks"]);
            }
            return objHRMS_Model;
        }


        public void DeleteHRMS_Model(int SectionId)
        {
            string strQuery = "Delete from  HRMS_Model where SectionId = '" + SectionId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_EmployeeMappedSurvery(ClassObj.HRMS_EmployeeMappedSurvery objHRMS_EmployeeMappedSurvery)
        {
            // The insert runs only when this employee is not yet mapped to this survey. Otherwise
            // the call does nothing and reports nothing, so a caller cannot tell the two outcomes
            // apart.
            string strQuery1 = "Select Count(*) from HRMS_EmployeeMappedSurvery where SurveryId = " + objHRMS_EmployeeMappedSurvery.SurveryId.ToString() + " and  EmployeeId=" + objHRMS_EmployeeMappedSurvery.EmployeeId.ToString();
            if (eTime_ExecuteScalarInt(strQuery1) == 0)
            {
                // InsertedOn is the local time to the second. TotalScoreAchieved comes from the
                // object.
                string strQuery = "Insert into HRMS_EmployeeMappedSurvery(EmployeeId,SurveryId,TotalScoreAchieved,InsertedOn) Values('" + objHRMS_EmployeeMappedSurvery.EmployeeId.ToString() + "','" + objHRMS_EmployeeMappedSurvery.SurveryId.ToString() + "','" + objHRMS_EmployeeMappedSurvery.TotalScoreAchieved.ToString() + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                eTime_ExecuteScalarStr(strQuery);
            }
        }

        public void Update_HRMS_EmployeeMappedSurvery(ClassObj.HRMS_EmployeeMappedSurvery objHRMS_EmployeeMappedSurvery)
        {
            // Looks for another mapping with the same employee and survey, excluding this row's
            // own id. If one exists, the update is skipped silently, so this method never produces
            // two mappings with the same pair.
            string strQuery1 = "Select Count(*) from HRMS_EmployeeMappedSurvery where EmployeeId = " + objHRMS_EmployeeMappedSurvery.EmployeeId.ToString() + " and  SurveryId=" + objHRMS_EmployeeMappedSurvery.SurveryId.ToString() + " and EmployeeMappedSurveryId not in(" + objHRMS_EmployeeMappedSurvery.EmployeeMappedSurveryId.ToString() + ") ";
            if (eTime_ExecuteScalarInt(strQuery1) == 0)
            {
                string strQuery = "Update HRMS_EmployeeMappedSurvery Set EmployeeId='" + objHRMS_EmployeeMappedSurvery.EmployeeId.ToString() + "',SurveryId='" + objHRMS_EmployeeMappedSurvery.SurveryId.ToString() + "',TotalScoreAchieved='" + objHRMS_EmployeeMappedSurvery.TotalScoreAchieved.ToString() + "' Where EmployeeMappedSurveryId = '" + objHRMS_EmployeeMappedSurvery.EmployeeMappedSurveryId.ToString() + "'";
                eTime_ExecuteScalarStr(strQuery);
            }
        }
        /// <summary>
        /// Lists survey mappings with employee and survey names. For each row, EmployeeDAL is then
        /// asked whether the survey was submitted and when.
        /// </summary>
        public List<ClassObj.HRMS_EmployeeMappedSurvery> Get_HRMS_EmployeeMappedSurvery(string Filter = "")
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_EmployeeMappedSurvery = new List<ClassObj.HRMS_EmployeeMappedSurvery>();

            var objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);


            // Filter is appended verbatim after the joins, so it must be a complete clause such as
            // "where HRMS_Survery.SurveryId=3", or empty. It is not escaped.
            string strQuery = "SELECT HRMS_EmployeeMappedSurvery.*, Employees.EmployeeName, Employees.EmployeeCode, HRMS_Survery.SurveryName, HRMS_Survery.StartDate, HRMS_Survery.EndDate ,HRMS_Survery.surveryTriggerOn FROM HRMS_EmployeeMappedSurvery INNER JOIN Employees ON HRMS_EmployeeMappedSurvery.EmployeeId = Employees.EmployeeId INNER JOIN HRMS_Survery ON HRMS_EmployeeMappedSurvery.SurveryId = HRMS_Survery.SurveryId " + Filter + " ";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            lstHRMS_EmployeeMappedSurvery = CommonFunction.ConvertDataTable<ClassObj.HRMS_EmployeeMappedSurvery>(objDbDataReader);

            foreach (var item in lstHRMS_EmployeeMappedSurvery)
            {
                // Two EmployeeDAL calls per row, so a list of 50 mappings makes 100 extra lookups.
                // SurveryId is narrowed to Int16 for these calls.
                bool IsSurverySubmitted = objEmployeeDAL.IsAlreadyAnswerGiven(item.EmployeeId, Convert.ToInt16(item.SurveryId));
                DateTime SurverySubmittedOn = objEmployeeDAL.GetSurveySubmittedOn(item.EmployeeId, Convert.ToInt16(item.SurveryId));
                item.IsSurverySubmitted = IsSurverySubmitted;
                item.SurverySubmittedOn = SurverySubmittedOn;
            }

            return lstHRMS_EmployeeMappedSurvery;
        }
        public ClassObj.HRMS_EmployeeMappedSurvery Get_HRMS_EmployeeMappedSurveryDetails(int EmployeeMappedSurveryId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_EmployeeMappedSurvery = new ClassObj.HRMS_EmployeeMappedSurvery();
            string strQuery = "Select* from  HRMS_EmployeeMappedSurvery where EmployeeMappedSurveryId = '" + EmployeeMappedSurveryId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                // Every field is narrowed to Int16, and TotalScoreAchieved must be non-null.
                objHRMS_EmployeeMappedSurvery.EmployeeMappedSurveryId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeMappedSurveryId"]);
                objHRMS_EmployeeMappedSurvery.EmployeeId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeId"]);
                objHRMS_EmployeeMappedSurvery.SurveryId = Convert.ToInt16(objDbDataReader.Rows[0]["SurveryId"]);
                objHRMS_EmployeeMappedSurvery.TotalScoreAchieved = Convert.ToInt16(objDbDataReader.Rows[0]["TotalScoreAchieved"]);
            }
            return objHRMS_EmployeeMappedSurvery;
        }


        public void DeleteHRMS_EmployeeMappedSurvery(int EmployeeMappedSurveryId)
        {
            string strQuery = "Delete from  HRMS_EmployeeMappedSurvery where EmployeeMappedSurveryId = '" + EmployeeMappedSurveryId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }
        /// <summary>
        /// Returns true when any answer row exists for the survey, from any employee or manager.
        /// </summary>
        public bool IsSurveryDoneByEmployee(int SurveryId)
        {
            string strQuery = "select count(*) from HRMS_EmployeeSurveryQuestionAnswer where SurveryId=" + SurveryId.ToString();
            if (eTime_ExecuteScalarInt(strQuery) > 0)
            {
                return true;
            }
            return false;
        }
        public void Add_HRMS_SurveryQuestion(ClassObj.HRMS_SurveryQuestion objHRMS_SurveryQuestion)
        {
            // A survey and question pair is inserted only once. A repeat call does nothing and
            // reports nothing.
            string strQuery1 = "Select Count(*) from HRMS_SurveryQuestion where SurveryId = " + objHRMS_SurveryQuestion.SurveryId.ToString() + " and  QuestionId=" + objHRMS_SurveryQuestion.QuestionId.ToString();
            if (eTime_ExecuteScalarInt(strQuery1) == 0)
            {
                string strQuery = "Insert into HRMS_SurveryQuestion(SurveryId,QuestionId) Values('" + objHRMS_SurveryQuestion.SurveryId.ToString() + "','" + objHRMS_SurveryQuestion.QuestionId.ToString() + "')";
                eTime_ExecuteScalarStr(strQuery);
            }

        }
        /// <summary>
        /// Tells whether the marks of the questions linked to the survey add up to more than its
        /// TotalScore. QuestionIds only decides whether the check runs: null or blank returns
        /// false, any other text leads to the comparison, and its contents are never read. Example:
        /// linked marks 20, 20 and 15 total 55 against a TotalScore of 50, giving true; a total of
        /// exactly 50 gives false.
        /// </summary>
        public bool IsMarksExceed(int SurveryId, string QuestionIds)
        {
            bool objReturn = false;

            if (!string.IsNullOrWhiteSpace(QuestionIds))
            {
                string strQuery = "SELECT Sum(HRMS_Question.Marks) FROM HRMS_SurveryQuestion INNER JOIN HRMS_Question ON HRMS_SurveryQuestion.QuestionId = HRMS_Question.QuestionId where SurveryId = " + SurveryId.ToString();
                // The sum covers only the links already stored in HRMS_SurveryQuestion when the
                // call is made.
                var TotalMarks = eTime_ExecuteScalarDecimal(strQuery);

                strQuery = "Select TotalScore from HRMS_Survery where SurveryId = " + SurveryId.ToString();
                var TotalScore = eTime_ExecuteScalarDecimal(strQuery);

                if (TotalMarks > TotalScore)
                {
                    objReturn = true;
                }
            }


            return objReturn;
        }

        public void Update_HRMS_SurveryQuestion(ClassObj.HRMS_SurveryQuestion objHRMS_SurveryQuestion)
        {
            // Same duplicate rule as Add_HRMS_SurveryQuestion, ignoring this row's own id. If a
            // duplicate exists, the update is skipped silently.
            string strQuery1 = "Select Count(*) from HRMS_SurveryQuestion where SurveryId = " + objHRMS_SurveryQuestion.SurveryId.ToString() + " and  QuestionId=" + objHRMS_SurveryQuestion.QuestionId.ToString() + " and SurveryQuestionId not in(" + objHRMS_SurveryQuestion.SurveryQuestionId.ToString() + ") ";
            if (eTime_ExecuteScalarInt(strQuery1) == 0)
            {
                string strQuery = "Update HRMS_SurveryQuestion Set SurveryId='" + objHRMS_SurveryQuestion.SurveryId.ToString() + "',QuestionId='" + objHRMS_SurveryQuestion.QuestionId.ToString() + "' Where SurveryQuestionId = '" + objHRMS_SurveryQuestion.SurveryQuestionId.ToString() + "'";
                eTime_ExecuteScalarStr(strQuery);
            }
        }
        public List<ClassObj.HRMS_SurveryQuestion> Get_HRMS_SurveryQuestion()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_SurveryQuestion = new List<ClassObj.HRMS_SurveryQuestion>();

            // The inner joins hide links whose survey or question row no longer exists.
            string strQuery = "SELECT HRMS_SurveryQuestion.*, HRMS_Survery.SurveryName, HRMS_Question.QuestionType, HRMS_Question.Question FROM HRMS_SurveryQuestion INNER JOIN HRMS_Survery ON HRMS_SurveryQuestion.SurveryId = HRMS_Survery.SurveryId INNER JOIN HRMS_Question ON HRMS_SurveryQuestion.QuestionId = HRMS_Question.QuestionId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_SurveryQuestion>(objDbDataReader);
        }
        public ClassObj.HRMS_SurveryQuestion Get_HRMS_SurveryQuestionDetails(int SurveryQuestionId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_SurveryQuestion = new ClassObj.HRMS_SurveryQuestion();
            string strQuery = "Select* from  HRMS_SurveryQuestion where SurveryQuestionId = '" + SurveryQuestionId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_SurveryQuestion.SurveryQuestionId = Convert.ToInt16(objDbDataReader.Rows[0]["SurveryQuestionId"]);
                objHRMS_SurveryQuestion.SurveryId = Convert.ToInt16(objDbDataReader.Rows[0]["SurveryId"]);
                objHRMS_SurveryQuestion.QuestionId = Convert.ToInt16(objDbDataReader.Rows[0]["QuestionId"]);
            }
            return objHRMS_SurveryQuestion;
        }


        public void DeleteHRMS_SurveryQuestion(int SurveryQuestionId)
        {
            string strQuery = "Delete from  HRMS_SurveryQuestion where SurveryQuestionId = '" + SurveryQuestionId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }
        /// <summary>
        /// Returns the employee's own answers for a survey (rows with ManagerId = 0). Each row
        /// carries the question text, options, marks, the full rating scale and the survey's
        /// passing score. The inner join to Perform_RatingScale leaves out answers to questions
        /// whose RatingScaleId has no matching scale row.
        /// </summary>
        public DataTable GetEmployeeSurveryQuestionAnswer(int EmployeeId, int SurveryId)
        {
            string strQuery = "SELECT HRMS_EmployeeSurveryQuestionAnswer.EmployeeSurveryQuestionAnswerId, HRMS_EmployeeSurveryQuestionAnswer.EmployeeId, HRMS_EmployeeSurveryQuestionAnswer.QuestionId, HRMS_EmployeeSurveryQuestionAnswer.EmployeeSelectedOption, HRMS_EmployeeSurveryQuestionAnswer.EmployeeEnterRemarks, HRMS_EmployeeSurveryQuestionAnswer.StarAchivedScore, HRMS_EmployeeSurveryQuestionAnswer.AchivedScore, HRMS_EmployeeSurveryQuestionAnswer.ManagerId, HRMS_EmployeeSurveryQuestionAnswer.SurveryId, HRMS_Question.Question, HRMS_Question.QuestionType, HRMS_Question.Option1, HRMS_Question.Option2, HRMS_Question.Option3, HRMS_Question.Option4, HRMS_Question.Marks, Perform_RatingScale.RatingScaleId, Perform_RatingScale.ScaleName, Perform_RatingScale.Point1Scale, Perform_RatingScale.Point2Scale, Perform_RatingScale.Point3Scale, Perform_RatingScale.Point4Scale, Perform_RatingScale.Point5Scale, Perform_RatingScale.Point6Scale, Perform_RatingScale.Point7Scale, Perform_RatingScale.Point8Scale, Perform_RatingScale.Point9Scale, Perform_RatingScale.Point10Scale, Perform_RatingScale.TotalStarNumber, HRMS_Survery.TotalPassingScore FROM HRMS_EmployeeSurveryQuestionAnswer INNER JOIN HRMS_Question ON HRMS_EmployeeSurveryQuestionAnswer.QuestionId = HRMS_Question.QuestionId INNER JOIN Perform_RatingScale ON HRMS_Question.RatingScaleId = Perform_RatingScale.RatingScaleId INNER JOIN HRMS_Survery ON HRMS_EmployeeSurveryQuestionAnswer.SurveryId = HRMS_Survery.SurveryId where HRMS_EmployeeSurveryQuestionAnswer.ManagerId = 0 and HRMS_EmployeeSurveryQuestionAnswer.SurveryId = " + SurveryId.ToString() + " and HRMS_EmployeeSurveryQuestionAnswer.EmployeeId=" + EmployeeId.ToString();

            var objDbDataReader = new DataTable();

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return objDbDataReader;
        }
        /// <summary>
        /// Like GetEmployeeSurveryQuestionAnswer, but without the ManagerId filter, so the
        /// employee's and managers' rows for the employee come back together. Rows are ordered by
        /// DisplayOrder and include the per-question comment flag and comments.
        /// </summary>
        public DataTable GetManagerSurveryQuestionAnswer(int EmployeeId, int SurveryId)
        {

            string strQuery = "SELECT HRMS_EmployeeSurveryQuestionAnswer.EmployeeSurveryQuestionAnswerId, IsShowCommentBoxEachQuestion,EachQuestionComments,HRMS_EmployeeSurveryQuestionAnswer.EmployeeId, HRMS_EmployeeSurveryQuestionAnswer.QuestionId, HRMS_EmployeeSurveryQuestionAnswer.EmployeeSelectedOption, HRMS_EmployeeSurveryQuestionAnswer.EmployeeEnterRemarks, HRMS_EmployeeSurveryQuestionAnswer.StarAchivedScore, HRMS_EmployeeSurveryQuestionAnswer.AchivedScore, HRMS_EmployeeSurveryQuestionAnswer.ManagerId, HRMS_EmployeeSurveryQuestionAnswer.SurveryId, HRMS_Question.Question, HRMS_Question.QuestionType, HRMS_Question.Option1, HRMS_Question.Option2, HRMS_Question.Option3, HRMS_Question.Option4, HRMS_Question.Marks, Perform_RatingScale.RatingScaleId, Perform_RatingScale.ScaleName, Perform_RatingScale.Point1Scale, Perform_RatingScale.Point2Scale, Perform_RatingScale.Point3Scale, Perform_RatingScale.Point4Scale, Perform_RatingScale.Point5Scale, Perform_RatingScale.Point6Scale, Perform_RatingScale.Point7Scale, Perform_RatingScale.Point8Scale, Perform_RatingScale.Point9Scale, Perform_RatingScale.Point10Scale, Perform_RatingScale.TotalStarNumber, HRMS_Survery.TotalPassingScore FROM HRMS_EmployeeSurveryQuestionAnswer INNER JOIN HRMS_Question ON HRMS_EmployeeSurveryQuestionAnswer.QuestionId = HRMS_Question.QuestionId INNER JOIN Perform_RatingScale ON HRMS_Question.RatingScaleId = Perform_RatingScale.RatingScaleId INNER JOIN HRMS_Survery ON HRMS_EmployeeSurveryQuestionAnswer.SurveryId = HRMS_Survery.SurveryId where  HRMS_EmployeeSurveryQuestionAnswer.SurveryId = " + SurveryId.ToString() + " and HRMS_EmployeeSurveryQuestionAnswer.EmployeeId=" + EmployeeId.ToString() + " order by DisplayOrder";

            var objDbDataReader = new DataTable();

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return objDbDataReader;
        }

        public void Add_HRMS_TrainingInstitution(ClassObj.HRMS_TrainingInstitution objHRMS_TrainingInstitution)
        {
            // IsActive is a bool on this entity and is stored as 0 or 1.
            string strQuery = "Insert into HRMS_TrainingInstitution(Name,SpecilizationArea,Address,PinCode,ContactPerson,Email,website,IsActive) Values('" + SqlText(objHRMS_TrainingInstitution.Name) + "','" + SqlText(objHRMS_TrainingInstitution.SpecilizationArea) + "','" + SqlText(objHRMS_TrainingInstitution.Address) + "','" + SqlText(objHRMS_TrainingInstitution.PinCode) + "','" + SqlText(objHRMS_TrainingInstitution.ContactPerson) + "','" + SqlText(objHRMS_TrainingInstitution.Email) + "','" + SqlText(objHRMS_TrainingInstitution.website) + "','" + Convert.ToInt16(objHRMS_TrainingInstitution.IsActive).ToString() + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_TrainingInstitution(ClassObj.HRMS_TrainingInstitution objHRMS_TrainingInstitution)
        {
            string strQuery = "Update HRMS_TrainingInstitution Set Name='" + SqlText(objHRMS_TrainingInstitution.Name) + "',SpecilizationArea='" + SqlText(objHRMS_TrainingInstitution.SpecilizationArea) + "',Address='" + SqlText(objHRMS_TrainingInstitution.Address) + "',PinCode='" + SqlText(objHRMS_TrainingInstitution.PinCode) + "',ContactPerson='" + SqlText(objHRMS_TrainingInstitution.ContactPerson) + "',Email='" + SqlText(objHRMS_TrainingInstitution.Email) + "',website='" + SqlText(objHRMS_TrainingInstitution.website) + "',IsActive='" + Convert.ToInt16(objHRMS_TrainingInstitution.IsActive).ToString() + "' Where TrainingInstitutionId = '" + objHRMS_TrainingInstitution.TrainingInstitutionId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_TrainingInstitution> Get_HRMS_TrainingInstitution()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_TrainingInstitution = new List<ClassObj.HRMS_TrainingInstitution>();
            string strQuery = "Select* from  HRMS_TrainingInstitution";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_TrainingInstitution>(objDbDataReader);
        }
        public ClassObj.HRMS_TrainingInstitution Get_HRMS_TrainingInstitutionDetails(int TrainingInstitutionId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_TrainingInstitution = new ClassObj.HRMS_TrainingInstitution();
            // IsActive starts as true, so an id with no row returns an active but otherwise empty
            // object.
            objHRMS_TrainingInstitution.IsActive = true;
            string strQuery = "Select* from  HRMS_TrainingInstitution where TrainingInstitutionId = '" + TrainingInstitutionId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_TrainingInstitution.TrainingInstitutionId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingInstitutionId"]);
                objHRMS_TrainingInstitution.Name = Convert.ToString(objDbDataReader.Rows[0]["Name"]);
                objHRMS_TrainingInstitution.SpecilizationArea = Convert.ToString(objDbDataReader.Rows[0]["SpecilizationArea"]);
                objHRMS_TrainingInstitution.Address = Convert.ToString(objDbDataReader.Rows[0]["Address"]);
                objHRMS_TrainingInstitution.PinCode = Convert.ToString(objDbDataReader.Rows[0]["PinCode"]);
                objHRMS_TrainingInstitution.ContactPerson = Convert.ToString(objDbDataReader.Rows[0]["ContactPerson"]);
                objHRMS_TrainingInstitution.Email = Convert.ToString(objDbDataReader.Rows[0]["Email"]);
                objHRMS_TrainingInstitution.website = Convert.ToString(objDbDataReader.Rows[0]["website"]);
                objHRMS_TrainingInstitution.IsActive = Convert.ToBoolean(objDbDataReader.Rows[0]["IsActive"]);
            }
            return objHRMS_TrainingInstitution;
        }


        public void DeleteHRMS_TrainingInstitution(int TrainingInstitutionId)
        {
            // Trainers and trainings that point at this institution are not changed by this
            // delete.
            string strQuery = "Delete from  HRMS_TrainingInstitution where TrainingInstitutionId = '" + TrainingInstitutionId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_Training_Program(ClassObj.HRMS_Training_Program objHRMS_Training_Program)
        {
            // On this entity IsActive is already numeric and is written with ToString. Scope ids
            // of 0 come in from callers such as the training import.
            string strQuery = "Insert into HRMS_Training_Program(Name,remarks,IsActive,CompanyId,DepartmentId,LocationId,DesignationId,EmploymentTypeId,GradeId,TeamId) Values('" + SqlText(objHRMS_Training_Program.Name) + "','" + SqlText(objHRMS_Training_Program.remarks) + "','" + objHRMS_Training_Program.IsActive.ToString() + "','" + objHRMS_Training_Program.CompanyId.ToString() + "','" + objHRMS_Training_Program.DepartmentId.ToString() + "','" + objHRMS_Training_Program.LocationId.ToString() + "','" + objHRMS_Training_Program.DesignationId.ToString() + "','" + objHRMS_Training_Program.EmploymentTypeId.ToString() + "','" + objHRMS_Training_Program.GradeId.ToString() + "','" + objHRMS_Training_Program.TeamId.ToString() + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Training_Program(ClassObj.HRMS_Training_Program objHRMS_Training_Program)
        {
            string strQuery = "Update HRMS_Training_Program Set Name='" + SqlText(objHRMS_Training_Program.Name) + "',remarks='" + SqlText(objHRMS_Training_Program.remarks) + "',IsActive='" + objHRMS_Training_Program.IsActive.ToString() + "',CompanyId='" + objHRMS_Training_Program.CompanyId.ToString() + "',DepartmentId='" + objHRMS_Training_Program.DepartmentId.ToString() + "',LocationId='" + objHRMS_Training_Program.LocationId.ToString() + "',DesignationId='" + objHRMS_Training_Program.DesignationId.ToString() + "',EmploymentTypeId='" + objHRMS_Training_Program.EmploymentTypeId.ToString() + "',GradeId='" + objHRMS_Training_Program.GradeId.ToString() + "',TeamId='" + objHRMS_Training_Program.TeamId.ToString() + "' Where TrainingProgramId = '" + objHRMS_Training_Program.TrainingProgramId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Training_Program> Get_HRMS_Training_Program()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Training_Program = new List<ClassObj.HRMS_Training_Program>();

            // The left joins keep programs whose scope ids are 0 or have no match; their name
            // columns come back null.
            string strQuery = @"SELECT HRMS_Training_Program.TrainingProgramId, HRMS_Training_Program.Name, HRMS_Training_Program.remarks, HRMS_Training_Program.IsActive, HRMS_Training_Program.CompanyId, HRMS_Training_Program.DepartmentId, HRMS_Training_Program.LocationId, HRMS_Training_Program.DesignationId, HRMS_Training_Program.EmploymentTypeId, HRMS_Training_Program.GradeId, HRMS_Training_Program.TeamId, Designations.DesignationsName, Grade.GradeName, Departments.DepartmentFName, Companies.CompanyFName, EmploymentType.EmploymentTypeName, Locations.LocationName FROM HRMS_Training_Program LEFT OUTER JOIN Locations ON HRMS_Training_Program.LocationId = Locations.LocationId LEFT OUTER JOIN EmploymentType ON HRMS_Training_Program.EmploymentTypeId = EmploymentType.EmploymentTypeId LEFT OUTER JOIN Departments ON HRMS_Training_Program.DepartmentId = Departments.DepartmentId LEFT OUTER JOIN Grade ON HRMS_Training_Program.GradeId = Grade.GradeId LEFT OUTER JOIN Designations ON HRMS_Training_Program.DesignationId = Designations.DesignationId LEFT OUTER JOIN Companies ON HRMS_Training_Program.CompanyId = Companies.CompanyId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Training_Program>(objDbDataReader);
        }
        public ClassObj.HRMS_Training_Program Get_HRMS_Training_ProgramDetails(int TrainingProgramId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Training_Program = new ClassObj.HRMS_Training_Program();
            // Set to active before the lookup, so an unknown id returns IsActive 1.
            objHRMS_Training_Program.IsActive = 1;
            string strQuery = "Select* from  HRMS_Training_Program where TrainingProgramId = '" + TrainingProgramId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Training_Program.TrainingProgramId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingProgramId"]);
                objHRMS_Training_Program.Name = Convert.ToString(objDbDataReader.Rows[0]["Name"]);
                objHRMS_Training_Program.remarks = Convert.ToString(objDbDataReader.Rows[0]["remarks"]);
                // Every scope id must be non-null here, unlike the DBNull checks in
                // Get_HRMS_SurveryDetails.
                objHRMS_Training_Program.IsActive = Convert.ToInt16(objDbDataReader.Rows[0]["IsActive"]);
                objHRMS_Training_Program.CompanyId = Convert.ToInt16(objDbDataReader.Rows[0]["CompanyId"]);
                objHRMS_Training_Program.DepartmentId = Convert.ToInt16(objDbDataReader.Rows[0]["DepartmentId"]);
                objHRMS_Training_Program.LocationId = Convert.ToInt16(objDbDataReader.Rows[0]["LocationId"]);
                objHRMS_Training_Program.DesignationId = Convert.ToInt16(objDbDataReader.Rows[0]["DesignationId"]);
                objHRMS_Training_Program.EmploymentTypeId = Convert.ToInt16(objDbDataReader.Rows[0]["EmploymentTypeId"]);
                objHRMS_Training_Program.GradeId = Convert.ToInt16(objDbDataReader.Rows[0]["GradeId"]);
                objHRMS_Training_Program.TeamId = Convert.ToInt16(objDbDataReader.Rows[0]["TeamId"]);
            }
            return objHRMS_Training_Program;
        }
        public void DeleteHRMS_Training_Program(int TrainingProgramId)
        {
            string strQuery = "Delete from  HRMS_Training_Program where TrainingProgramId = '" + TrainingProgramId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_Training_ModeOfTraining(ClassObj.HRMS_Training_ModeOfTraining objHRMS_Training_ModeOfTraining)
        {
            string strQuery = "Insert into HRMS_Training_ModeOfTraining(Name,Remarks,IsActive) Values('" + SqlText(objHRMS_Training_ModeOfTraining.Name) + "','" + SqlText(objHRMS_Training_ModeOfTraining.Remarks) + "','" + objHRMS_Training_ModeOfTraining.IsActive.ToString() + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Training_ModeOfTraining(ClassObj.HRMS_Training_ModeOfTraining objHRMS_Training_ModeOfTraining)
        {
            string strQuery = "Update HRMS_Training_ModeOfTraining Set Name='" + SqlText(objHRMS_Training_ModeOfTraining.Name) + "',Remarks='" + SqlText(objHRMS_Training_ModeOfTraining.Remarks) + "',IsActive='" + objHRMS_Training_ModeOfTraining.IsActive.ToString() + "' Where ModeOfTrainingId = '" + objHRMS_Training_ModeOfTraining.ModeOfTrainingId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Training_ModeOfTraining> Get_HRMS_Training_ModeOfTraining()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Training_ModeOfTraining = new List<ClassObj.HRMS_Training_ModeOfTraining>();
            string strQuery = "Select* from  HRMS_Training_ModeOfTraining";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Training_ModeOfTraining>(objDbDataReader);
        }
        public ClassObj.HRMS_Training_ModeOfTraining Get_HRMS_Training_ModeOfTrainingDetails(int ModeOfTrainingId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Training_ModeOfTraining = new ClassObj.HRMS_Training_ModeOfTraining();
            objHRMS_Training_ModeOfTraining.IsActive = 1;
            string strQuery = "Select* from  HRMS_Training_ModeOfTraining where ModeOfTrainingId = '" + ModeOfTrainingId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Training_ModeOfTraining.ModeOfTrainingId = Convert.ToInt16(objDbDataReader.Rows[0]["ModeOfTrainingId"]);
                objHRMS_Training_ModeOfTraining.Name = Convert.ToString(objDbDataReader.Rows[0]["Name"]);
                objHRMS_Training_ModeOfTraining.Remarks = Convert.ToString(objDbDataReader.Rows[0]["Remarks"]);
                objHRMS_Training_ModeOfTraining.IsActive = Convert.ToInt16(objDbDataReader.Rows[0]["IsActive"]);
            }
            return objHRMS_Training_ModeOfTraining;
        }


        public void DeleteHRMS_Training_ModeOfTraining(int ModeOfTrainingId)
        {
            string strQuery = "Delete from  HRMS_Training_ModeOfTraining where ModeOfTrainingId = '" + ModeOfTrainingId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public string Add_HRMS_Training_EmployeeTraining(ClassObj.HRMS_Training_EmployeeTraining objHRMS_Training_EmployeeTraining)
        {
            // TrainingStartDate and TrainingEndDate both receive the DOC date. The method returns
            // an empty string once the insert has run, and exceptions from the helper propagate to
            // the caller.
            string strQuery = "Insert into HRMS_Training_EmployeeTraining(EmployeeId,TrainingScheduleSlotId,PostTrainingScore,TrainingId,PreTrainingScore,IsNominationApproved,IsTrainingAttended,TrainingStartDate,TrainingEndDate) Values('" + objHRMS_Training_EmployeeTraining.EmployeeId.ToString() + "','" + objHRMS_Training_EmployeeTraining.TrainingScheduleSlotId.ToString() + "','" + objHRMS_Training_EmployeeTraining.PostTrainingScore.ToString() + "','" + objHRMS_Training_EmployeeTraining.TrainingId.ToString() + "','" + objHRMS_Training_EmployeeTraining.PreTrainingScore.ToString() + "','" + objHRMS_Training_EmployeeTraining.IsNominationApproved.ToString() + "','" + objHRMS_Training_EmployeeTraining.IsTrainingAttended.ToString() + "','" + objHRMS_Training_EmployeeTraining.DOC.ToString("yyyy-MM-dd") + "','" + objHRMS_Training_EmployeeTraining.DOC.ToString("yyyy-MM-dd") + "')";
            eTime_ExecuteScalarStr(strQuery);
            return "";
        }
        public void Update_HRMS_Training_EmployeeTraining(ClassObj.HRMS_Training_EmployeeTraining objHRMS_Training_EmployeeTraining)
        {
            // The update writes the DOC column itself, rather than the start and end date columns
            // filled by the insert.
            string strQuery = "Update HRMS_Training_EmployeeTraining Set EmployeeId='" + objHRMS_Training_EmployeeTraining.EmployeeId.ToString() + "',TrainingScheduleSlotId='" + objHRMS_Training_EmployeeTraining.TrainingScheduleSlotId.ToString() + "',PostTrainingScore='" + objHRMS_Training_EmployeeTraining.PostTrainingScore.ToString() + "',TrainingId='" + objHRMS_Training_EmployeeTraining.TrainingId.ToString() + "',PreTrainingScore='" + objHRMS_Training_EmployeeTraining.PreTrainingScore.ToString() + "',IsNominationApproved='" + objHRMS_Training_EmployeeTraining.IsNominationApproved.ToString() + "',IsTrainingAttended='" + objHRMS_Training_EmployeeTraining.IsTrainingAttended.ToString() + "' ,DOC ='" + objHRMS_Training_EmployeeTraining.DOC.ToString("yyyy-MM-dd") + "' Where EmployeeTrainingId = '" + objHRMS_Training_EmployeeTraining.EmployeeTrainingId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Training_EmployeeTraining> Get_HRMS_Training_EmployeeTraining()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Training_EmployeeTraining = new List<ClassObj.HRMS_Training_EmployeeTraining>();

            // Only employees with RecordStatus = 1 are listed. The inner joins also require
            // matching slot, training, company and designation rows.
            string strQuery = @"SELECT HRMS_Training_EmployeeTraining.EmployeeTrainingId, HRMS_Training_EmployeeTraining.EmployeeId, HRMS_Training_EmployeeTraining.TrainingScheduleSlotId, HRMS_Training_EmployeeTraining.PostTrainingScore, HRMS_Training_EmployeeTraining.TrainingId, HRMS_Training_EmployeeTraining.PreTrainingScore, HRMS_Training_EmployeeTraining.IsNominationApproved, HRMS_Training_EmployeeTraining.IsTrainingAttended, HRMS_Training_EmployeeTraining.TrainingStartDate, HRMS_Training_EmployeeTraining.TrainingEndDate, HRMS_Training_EmployeeTraining.ManagerRemarks, HRMS_Training_EmployeeTraining.EmployeeRemarks, HRMS_TrainingDetails.TrainingName, Employees.EmployeeCode, Employees.EmployeeName, HRMS_Training_ScheduleSlot.TrainingScheduleSlotName, HRMS_Training_ScheduleSlot.FromDate, HRMS_Training_ScheduleSlot.ToDate, HRMS_Training_ScheduleSlot.TrainingBeginTime, HRMS_Training_ScheduleSlot.TrainingEndtime, Designations.DesignationsName, Companies.CompanyFName FROM HRMS_Training_EmployeeTraining INNER JOIN Employees ON HRMS_Training_EmployeeTraining.EmployeeId = Employees.EmployeeId INNER JOIN HRMS_Training_ScheduleSlot ON HRMS_Training_EmployeeTraining.TrainingScheduleSlotId = HRMS_Training_ScheduleSlot.TrainingScheduleSlotId INNER JOIN HRMS_TrainingDetails ON HRMS_Training_ScheduleSlot.TrainingId = HRMS_TrainingDetails.TrainingId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId where Employees.RecordStatus=1";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Training_EmployeeTraining>(objDbDataReader);
        }
        public ClassObj.HRMS_Training_EmployeeTraining Get_HRMS_Training_EmployeeTrainingDetails(int EmployeeTrainingId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Training_EmployeeTraining = new ClassObj.HRMS_Training_EmployeeTraining();
            string strQuery = "Select* from  HRMS_Training_EmployeeTraining where EmployeeTrainingId = '" + EmployeeTrainingId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Training_EmployeeTraining.EmployeeTrainingId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeTrainingId"]);
                objHRMS_Training_EmployeeTraining.EmployeeId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeId"]);
                objHRMS_Training_EmployeeTraining.TrainingScheduleSlotId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingScheduleSlotId"]);
                objHRMS_Training_EmployeeTraining.TrainingId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingId"]);
                objHRMS_Training_EmployeeTraining.IsNominationApproved = Convert.ToInt16(objDbDataReader.Rows[0]["IsNominationApproved"]);
                objHRMS_Training_EmployeeTraining.IsTrainingAttended = Convert.ToInt16(objDbDataReader.Rows[0]["IsTrainingAttended"]);
                // DOC must be non-null, because Convert.ToDateTime throws InvalidCastException on
                // DBNull.
                objHRMS_Training_EmployeeTraining.DOC = Convert.ToDateTime(objDbDataReader.Rows[0]["DOC"]);
            }
            return objHRMS_Training_EmployeeTraining;
        }


        public void DeleteHRMS_Training_EmployeeTraining(int EmployeeTrainingId)
        {
            string strQuery = "Delete from  HRMS_Training_EmployeeTraining where EmployeeTrainingId = '" + EmployeeTrainingId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }
        /// <summary>
        /// Returns how many rows for the chosen slot have a FromDate-to-ToDate range containing
        /// DOC. A result of 1 means the date falls inside the slot; 0 means it falls outside or the
        /// slot does not exist. BETWEEN is inclusive, so a slot running from the 3rd to the 7th
        /// accepts DOC on both the 3rd and the 7th.
        /// </summary>
        public int ValidateDOC(ClassObj.HRMS_Training_EmployeeTraining objHRMS_Training_EmployeeTraining)
        {
            string strQuery = "Select count(*) from HRMS_Training_ScheduleSlot where '" + objHRMS_Training_EmployeeTraining.DOC.ToString("yyyy-MM-dd") + "' between FromDate and  ToDate and TrainingScheduleSlotId=" + objHRMS_Training_EmployeeTraining.TrainingScheduleSlotId.ToString();
            return eTime_ExecuteScalarInt(strQuery);
        }
        /// <summary>
        /// Returns 1 when the requested time of day overlaps any training already recorded for the
        /// employee, otherwise 0.
        /// </summary>
        public int ValidateEmployeeTraining(ClassObj.HRMS_Training_EmployeeTraining objHRMS_Training_EmployeeTraining)
        {
            int Ret = 0;
            // Times are reduced to HH:mm and parsed into TimeSpans, so seconds and the date part
            // play no role. Two trainings on different days at overlapping hours still count as a
            // clash.
            TimeSpan Slot_Start = TimeSpan.Parse(Convert.ToDateTime(objHRMS_Training_EmployeeTraining.TrainingBeginTime).ToString("HH:mm"));
            TimeSpan Slot_End = TimeSpan.Parse(Convert.ToDateTime(objHRMS_Training_EmployeeTraining.TrainingEndtime).ToString("HH:mm"));

            string strQuery = "Select * from HRMS_Training_EmployeeTraining where EmployeeId = " + objHRMS_Training_EmployeeTraining.EmployeeId.ToString();
            var objDbDataReader = new DataTable(); ;
            eTime_FillDataTable(strQuery, "", objDbDataReader);


            // If the start is not before the end, for example 14:00 to 14:00, no rows are compared
            // and 0 is returned.
            if (Slot_Start < Slot_End)
            {
                foreach (DataRow dr in objDbDataReader.Rows)
                {
                    if (Ret == 1)
                    {
                        break;
                    }
                    // Existing rows need non-null TrainingBeginTime and TrainingEndtime, because
                    // Convert.ToDateTime throws on DBNull.
                    var workStart = TimeSpan.Parse(Convert.ToDateTime(dr["TrainingBeginTime"]).ToString("HH:mm"));
                    var workEnd = TimeSpan.Parse(Convert.ToDateTime(dr["TrainingEndtime"]).ToString("HH:mm"));
                    // There is no clash if the new slot ends before the existing one starts, or
                    // starts after both its start and its end. Example: new 10:00–11:00 against
                    // existing 09:30–10:30 clashes, while new 11:00–12:00 does not. New
                    // 10:30–11:30 clashes, because starting exactly at 10:30 is not after the
                    // existing end.
                    if (!(Slot_End < workStart))
                    {
                        if (!(Slot_Start > workStart && Slot_Start > workEnd))
                        {
                            Ret = 1;
                            break;
                        }
                    }
                }
            }

            return Ret;
        }
        public void Add_HRMS_Training_ProgramType(ClassObj.HRMS_Training_ProgramType objHRMS_Training_ProgramType)
        {
            // IsActive is a bool on program types and is stored as 0 or 1.
            string strQuery = "Insert into HRMS_Training_ProgramType(Name,Remarks,IsActive) Values('" + SqlText(objHRMS_Training_ProgramType.Name) + "','" + SqlText(objHRMS_Training_ProgramType.Remarks) + "','" + Convert.ToInt16(objHRMS_Training_ProgramType.IsActive).ToString() + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Training_ProgramType(ClassObj.HRMS_Training_ProgramType objHRMS_Training_ProgramType)
        {
            string strQuery = "Update HRMS_Training_ProgramType Set Name='" + SqlText(objHRMS_Training_ProgramType.Name) + "',Remarks='" + SqlText(objHRMS_Training_ProgramType.Remarks) + "',IsActive='" + Convert.ToInt16(objHRMS_Training_ProgramType.IsActive).ToString() + "' Where TrainingProgramTypeId = '" + objHRMS_Training_ProgramType.TrainingProgramTypeId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Training_ProgramType> Get_HRMS_Training_ProgramType()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Training_ProgramType = new List<ClassObj.HRMS_Training_ProgramType>();
            string strQuery = "Select* from  HRMS_Training_ProgramType";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Training_ProgramType>(objDbDataReader);
        }
        public ClassObj.HRMS_Training_ProgramType Get_HRMS_Training_ProgramTypeDetails(int TrainingProgramTypeId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Training_ProgramType = new ClassObj.HRMS_Training_ProgramType();
            // Defaults to active, so an unknown id returns an active, otherwise empty program
            // type.
            objHRMS_Training_ProgramType.IsActive = true;
            string strQuery = "Select* from  HRMS_Training_ProgramType where TrainingProgramTypeId = '" + TrainingProgramTypeId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Training_ProgramType.TrainingProgramTypeId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingProgramTypeId"]);
                objHRMS_Training_ProgramType.Name = Convert.ToString(objDbDataReader.Rows[0]["Name"]);
                objHRMS_Training_ProgramType.Remarks = Convert.ToString(objDbDataReader.Rows[0]["Remarks"]);
                objHRMS_Training_ProgramType.IsActive = Convert.ToBoolean(objDbDataReader.Rows[0]["IsActive"]);
            }
            return objHRMS_Training_ProgramType;
        }


        public void DeleteHRMS_Training_ProgramType(int TrainingProgramTypeId)
        {
            string strQuery = "Delete from  HRMS_Training_ProgramType where TrainingProgramTypeId = '" + TrainingProgramTypeId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_Training_ScheduleSlot(ClassObj.HRMS_Training_ScheduleSlot objHRMS_Training_ScheduleSlot)
        {
            // FromDate and ToDate are stored as yyyy-MM-dd. The begin and end times pass through
            // Convert.ToDateTime and are stored as HH:mm text.
            string strQuery = "Insert into HRMS_Training_ScheduleSlot(TrainingId,FromDate,ToDate,TrainingBeginTime,TrainingEndtime,TrainingScheduleSlotName) Values('" + objHRMS_Training_ScheduleSlot.TrainingId.ToString() + "','" + objHRMS_Training_ScheduleSlot.FromDate.ToString("yyyy-MM-dd") + "','" + objHRMS_Training_ScheduleSlot.ToDate.ToString("yyyy-MM-dd") + "','" + Convert.ToDateTime(objHRMS_Training_ScheduleSlot.TrainingBeginTime).ToString("HH:mm") + "','" + Convert.ToDateTime(objHRMS_Training_ScheduleSlot.TrainingEndtime).ToString("HH:mm") + "','" + SqlText(objHRMS_Training_ScheduleSlot.TrainingScheduleSlotName) + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Training_ScheduleSlot(ClassObj.HRMS_Training_ScheduleSlot objHRMS_Training_ScheduleSlot)
        {
            string strQuery = "Update HRMS_Training_ScheduleSlot Set TrainingId='" + objHRMS_Training_ScheduleSlot.TrainingId.ToString() + "',FromDate='" + objHRMS_Training_ScheduleSlot.FromDate.ToString("yyyy-MM-dd") + "',ToDate='" + objHRMS_Training_ScheduleSlot.ToDate.ToString("yyyy-MM-dd") + "',TrainingBeginTime='" + Convert.ToDateTime(objHRMS_Training_ScheduleSlot.TrainingBeginTime).ToString("HH:mm") + "',TrainingEndtime='" + Convert.ToDateTime(objHRMS_Training_ScheduleSlot.TrainingEndtime).ToString("HH:mm") + "',TrainingScheduleSlotName = '" + SqlText(objHRMS_Training_ScheduleSlot.TrainingScheduleSlotName) + "' Where TrainingScheduleSlotId = '" + objHRMS_Training_ScheduleSlot.TrainingScheduleSlotId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Training_ScheduleSlot> Get_HRMS_Training_ScheduleSlot()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Training_ScheduleSlot = new List<ClassObj.HRMS_Training_ScheduleSlot>();

            // Expr1 repeats TrainingId under another name. The inner join hides slots whose
            // training row is gone.
            string strQuery = "SELECT HRMS_Training_ScheduleSlot.*, HRMS_TrainingDetails.TrainingId AS Expr1, HRMS_TrainingDetails.TrainingName FROM HRMS_Training_ScheduleSlot INNER JOIN HRMS_TrainingDetails ON HRMS_Training_ScheduleSlot.TrainingId = HRMS_TrainingDetails.TrainingId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Training_ScheduleSlot>(objDbDataReader);
        }
        public ClassObj.HRMS_Training_ScheduleSlot Get_HRMS_Training_ScheduleSlotDetails(int TrainingScheduleSlotId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Training_ScheduleSlot = new ClassObj.HRMS_Training_ScheduleSlot();
            string strQuery = "Select* from  HRMS_Training_ScheduleSlot where TrainingScheduleSlotId = '" + TrainingScheduleSlotId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Training_ScheduleSlot.TrainingScheduleSlotId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingScheduleSlotId"]);
                objHRMS_Training_ScheduleSlot.TrainingId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingId"]);
                objHRMS_Training_ScheduleSlot.FromDate = Convert.ToDateTime(objDbDataReader.Rows[0]["FromDate"]);
                objHRMS_Training_ScheduleSlot.ToDate = Convert.ToDateTime(objDbDataReader.Rows[0]["ToDate"]);
                objHRMS_Training_ScheduleSlot.TrainingBeginTime = Convert.ToDateTime(objDbDataReader.Rows[0]["TrainingBeginTime"]);
                objHRMS_Training_ScheduleSlot.TrainingEndtime = Convert.ToDateTime(objDbDataReader.Rows[0]["TrainingEndtime"]);
                objHRMS_Training_ScheduleSlot.TrainingScheduleSlotName = Convert.ToString(objDbDataReader.Rows[0]["TrainingScheduleSlotName"]);
            }
            return objHRMS_Training_ScheduleSlot;
        }


        public void DeleteHRMS_Training_ScheduleSlot(int TrainingScheduleSlotId)
        {
            // Employee trainings that reference this slot are left in place.
            string strQuery = "Delete from  HRMS_Training_ScheduleSlot where TrainingScheduleSlotId = '" + TrainingScheduleSlotId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }
        public void Add_HRMS_TrainingDetails(ClassObj.HRMS_TrainingDetails objHRMS_TrainingDetails)
        {
            // Both text values are escaped with SqlText, and the five lookup ids are written as
            // quoted numbers.
            string strQuery = "Insert into HRMS_TrainingDetails(TrainingName,TrainingInstitutionId,TrainingProgramId,TrainingProgramTypeId,TrainingTrainerDetailsId,ModeOfTrainingId,TrainingVenue) Values('" + SqlText(objHRMS_TrainingDetails.TrainingName) + "','" + objHRMS_TrainingDetails.TrainingInstitutionId.ToString() + "','" + objHRMS_TrainingDetails.TrainingProgramId.ToString() + "','" + objHRMS_TrainingDetails.TrainingProgramTypeId.ToString() + "','" + objHRMS_TrainingDetails.TrainingTrainerDetailsId.ToString() + "','" + objHRMS_TrainingDetails.ModeOfTrainingId.ToString() + "','" + SqlText(objHRMS_TrainingDetails.TrainingVenue) + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_TrainingDetails(ClassObj.HRMS_TrainingDetails objHRMS_TrainingDetails)
        {
            string strQuery = "Update HRMS_TrainingDetails Set TrainingName='" + SqlText(objHRMS_TrainingDetails.TrainingName) + "',TrainingInstitutionId='" + objHRMS_TrainingDetails.TrainingInstitutionId.ToString() + "',TrainingProgramId='" + objHRMS_TrainingDetails.TrainingProgramId.ToString() + "',TrainingProgramTypeId='" + objHRMS_TrainingDetails.TrainingProgramTypeId.ToString() + "',TrainingTrainerDetailsId='" + objHRMS_TrainingDetails.TrainingTrainerDetailsId.ToString() + "',ModeOfTrainingId='" + objHRMS_TrainingDetails.ModeOfTrainingId.ToString() + "',TrainingVenue='" + SqlText(objHRMS_TrainingDetails.TrainingVenue) + "' Where TrainingId = '" + objHRMS_TrainingDetails.TrainingId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_TrainingDetails> Get_HRMS_TrainingDetails()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_TrainingDetails = new List<ClassObj.HRMS_TrainingDetails>();

            // Inner joins to all five lookup tables mean a training with a missing institution,
            // program type, program, trainer or mode row drops out of this list. The lookup names
            // come back under aliases such as TrainerName.
            string strQuery = "SELECT HRMS_TrainingDetails.*, HRMS_Training_ModeOfTraining.Name as ModeOfTrainingName, HRMS_Training_TrainerDetails.Name AS TrainerName, HRMS_Training_Program.Name AS ProgramName, HRMS_Training_ProgramType.Name AS ProgramTypeName, HRMS_TrainingInstitution.Name AS InstitutionName FROM HRMS_TrainingDetails INNER JOIN HRMS_TrainingInstitution ON HRMS_TrainingDetails.TrainingInstitutionId = HRMS_TrainingInstitution.TrainingInstitutionId INNER JOIN HRMS_Training_ProgramType ON HRMS_TrainingDetails.TrainingProgramTypeId = HRMS_Training_ProgramType.TrainingProgramTypeId INNER JOIN HRMS_Training_Program ON HRMS_TrainingDetails.TrainingProgramId = HRMS_Training_Program.TrainingProgramId INNER JOIN HRMS_Training_TrainerDetails ON HRMS_TrainingDetails.TrainingTrainerDetailsId = HRMS_Training_TrainerDetails.TrainingTrainerDetailsId INNER JOIN HRMS_Training_ModeOfTraining ON HRMS_TrainingDetails.ModeOfTrainingId = HRMS_Training_ModeOfTraining.ModeOfTrainingId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_TrainingDetails>(objDbDataReader);
        }
        public ClassObj.HRMS_TrainingDetails Get_HRMS_TrainingDetailsDetails(int TrainingId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_TrainingDetails = new ClassObj.HRMS_TrainingDetails();
            string strQuery = "Select* from  HRMS_TrainingDetails where TrainingId = '" + TrainingId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_TrainingDetails.TrainingId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingId"]);
                objHRMS_TrainingDetails.TrainingName = Convert.ToString(objDbDataReader.Rows[0]["TrainingName"]);
                objHRMS_TrainingDetails.TrainingInstitutionId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingInstitutionId"]);
                objHRMS_TrainingDetails.TrainingProgramId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingProgramId"]);
                objHRMS_TrainingDetails.TrainingProgramTypeId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingProgramTypeId"]);
                objHRMS_TrainingDetails.TrainingTrainerDetailsId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingTrainerDetailsId"]);
                objHRMS_TrainingDetails.ModeOfTrainingId = Convert.ToInt16(objDbDataReader.Rows[0]["ModeOfTrainingId"]);
                objHRMS_TrainingDetails.TrainingVenue = Convert.ToString(objDbDataReader.Rows[0]["TrainingVenue"]);
            }
            return objHRMS_TrainingDetails;
        }


        public void DeleteHRMS_TrainingDetails(int TrainingId)
        {
            // Employee enrolments and schedule slots that reference the training are left in
            // place.
            string strQuery = "Delete from  HRMS_TrainingDetails where TrainingId = '" + TrainingId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_Training_TrainerDetails(ClassObj.HRMS_Training_TrainerDetails objHRMS_Training_TrainerDetails)
        {
            // Each text field is escaped, and IsActive is stored as 0 or 1.
            string strQuery = "Insert into HRMS_Training_TrainerDetails(Name,TrainingInstitutionId,Gender,Specilization,Remarks,IsActive,Attachment) Values('" + SqlText(objHRMS_Training_TrainerDetails.Name) + "','" + objHRMS_Training_TrainerDetails.TrainingInstitutionId.ToString() + "','" + SqlText(objHRMS_Training_TrainerDetails.Gender) + "','" + SqlText(objHRMS_Training_TrainerDetails.Specilization) + "','" + SqlText(objHRMS_Training_TrainerDetails.Remarks) + "','" + Convert.ToInt16(objHRMS_Training_TrainerDetails.IsActive).ToString() + "','" + SqlText(objHRMS_Training_TrainerDetails.Attachment) + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Training_TrainerDetails(ClassObj.HRMS_Training_TrainerDetails objHRMS_Training_TrainerDetails)
        {
            string strQuery = "Update HRMS_Training_TrainerDetails Set Name='" + SqlText(objHRMS_Training_TrainerDetails.Name) + "',TrainingInstitutionId='" + objHRMS_Training_TrainerDetails.TrainingInstitutionId.ToString() + "',Gender='" + SqlText(objHRMS_Training_TrainerDetails.Gender) + "',Specilization='" + SqlText(objHRMS_Training_TrainerDetails.Specilization) + "',Remarks='" + SqlText(objHRMS_Training_TrainerDetails.Remarks) + "',IsActive='" + Convert.ToInt16(objHRMS_Training_TrainerDetails.IsActive).ToString() + "',Attachment='" + SqlText(objHRMS_Training_TrainerDetails.Attachment) + "' Where TrainingTrainerDetailsId = '" + objHRMS_Training_TrainerDetails.TrainingTrainerDetailsId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Training_TrainerDetails> Get_HRMS_Training_TrainerDetails()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Training_TrainerDetails = new List<ClassObj.HRMS_Training_TrainerDetails>();
            string strQuery = "Select* from  HRMS_Training_TrainerDetails";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Training_TrainerDetails>(objDbDataReader);
        }
        public ClassObj.HRMS_Training_TrainerDetails Get_HRMS_Training_TrainerDetailsDetails(int TrainingTrainerDetailsId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Training_TrainerDetails = new ClassObj.HRMS_Training_TrainerDetails();
            objHRMS_Training_TrainerDetails.IsActive = true;
            string strQuery = "Select* from  HRMS_Training_TrainerDetails where TrainingTrainerDetailsId = '" + TrainingTrainerDetailsId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Training_TrainerDetails.TrainingTrainerDetailsId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingTrainerDetailsId"]);
                objHRMS_Training_TrainerDetails.Name = Convert.ToString(objDbDataReader.Rows[0]["Name"]);
                objHRMS_Training_TrainerDetails.TrainingInstitutionId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingInstitutionId"]);
                objHRMS_Training_TrainerDetails.Gender = Convert.ToString(objDbDataReader.Rows[0]["Gender"]);
                objHRMS_Training_TrainerDetails.Specilization = Convert.ToString(objDbDataReader.Rows[0]["Specilization"]);
                objHRMS_Training_TrainerDetails.Remarks = Convert.ToString(objDbDataReader.Rows[0]["Remarks"]);
                objHRMS_Training_TrainerDetails.IsActive = Convert.ToBoolean(objDbDataReader.Rows[0]["IsActive"]);
                objHRMS_Training_TrainerDetails.Attachment = Convert.ToString(objDbDataReader.Rows[0]["Attachment"]);
            }
            return objHRMS_Training_TrainerDetails;
        }


        public void DeleteHRMS_Training_TrainerDetails(int TrainingTrainerDetailsId)
        {
            // Trainings that reference this trainer keep the id.
            string strQuery = "Delete from  HRMS_Training_TrainerDetails where TrainingTrainerDetailsId = '" + TrainingTrainerDetailsId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_Training_ReviewSurvery(ClassObj.HRMS_Training_ReviewSurvery objHRMS_Training_ReviewSurvery)
        {
            // Links a survey to a training program. Unlike the survey-question links, no duplicate
            // check is made, so the same pair can be stored twice.
            string strQuery = "Insert into HRMS_Training_ReviewSurvery(SurveryId,TrainingProgramId) Values('" + objHRMS_Training_ReviewSurvery.SurveryId.ToString() + "','" + objHRMS_Training_ReviewSurvery.TrainingProgramId.ToString() + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Training_ReviewSurvery(ClassObj.HRMS_Training_ReviewSurvery objHRMS_Training_ReviewSurvery)
        {
            string strQuery = "Update HRMS_Training_ReviewSurvery Set SurveryId='" + objHRMS_Training_ReviewSurvery.SurveryId.ToString() + "',TrainingProgramId='" + objHRMS_Training_ReviewSurvery.TrainingProgramId.ToString() + "' Where TrainingReviewSurveryId = '" + objHRMS_Training_ReviewSurvery.TrainingReviewSurveryId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Training_ReviewSurvery> Get_HRMS_Training_ReviewSurvery()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Training_ReviewSurvery = new List<ClassObj.HRMS_Training_ReviewSurvery>();

            // Inner joins hide links whose survey or program row no longer exists.
            string strQuery = "SELECT HRMS_Training_ReviewSurvery.*, HRMS_Training_Program.Name, HRMS_Survery.SurveryName FROM HRMS_Training_ReviewSurvery INNER JOIN HRMS_Survery ON HRMS_Training_ReviewSurvery.SurveryId = HRMS_Survery.SurveryId INNER JOIN HRMS_Training_Program ON HRMS_Training_ReviewSurvery.TrainingProgramId = HRMS_Training_Program.TrainingProgramId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Training_ReviewSurvery>(objDbDataReader);
        }
        public ClassObj.HRMS_Training_ReviewSurvery Get_HRMS_Training_ReviewSurveryDetails(int TrainingReviewSurveryId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Training_ReviewSurvery = new ClassObj.HRMS_Training_ReviewSurvery();
            string strQuery = "Select* from  HRMS_Training_ReviewSurvery where TrainingReviewSurveryId = '" + TrainingReviewSurveryId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Training_ReviewSurvery.TrainingReviewSurveryId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingReviewSurveryId"]);
                objHRMS_Training_ReviewSurvery.SurveryId = Convert.ToInt16(objDbDataReader.Rows[0]["SurveryId"]);
                objHRMS_Training_ReviewSurvery.TrainingProgramId = Convert.ToInt16(objDbDataReader.Rows[0]["TrainingProgramId"]);
            }
            return objHRMS_Training_ReviewSurvery;
        }


        public void DeleteHRMS_Training_ReviewSurvery(int TrainingReviewSurveryId)
        {
            string strQuery = "Delete from  HRMS_Training_ReviewSurvery where TrainingReviewSurveryId = '" + TrainingReviewSurveryId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        /// <summary>
        /// Writes all customers to a new .xlsx file and returns its full path. Before export, the
        /// location and company id lists are replaced with codes and short names, using one
        /// EmployeeDAL lookup per id.
        /// </summary>
        public string ExportCustomerDetails()
        {
            var objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            var objDbDataReader = new DataTable();
            // Lattitude and Longitude are joined with '+' and a comma into one GeoLocation column,
            // so "lat" and "long" become "lat,long".
            string strQuery = "Select CustomerName,Lattitude+','+Longitude as GeoLocation,CustomerFullAddress,ResponsiblePerson1Name,ResponsiblePerson1MobileNumber,ResponsiblePerson1EmailId,VisibleToLocationIds,VisibleToCompanyIds from  HRMS_Customers";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            foreach (DataRow dr in objDbDataReader.Rows)
            {
                string VisibleToLocationIds = dr["VisibleToLocationIds"] == DBNull.Value ? "" : dr["VisibleToLocationIds"].ToString();
                string VisibleToCompanyIds = dr["VisibleToCompanyIds"] == DBNull.Value ? "" : dr["VisibleToCompanyIds"].ToString();
                string strLocationCode = "";
                string strCompanyCode = "";
                // Blank entries from doubled or trailing commas are skipped. Example: "3,,7,"
                // yields the codes of locations 3 and 7, each followed by a comma, such as
                // "L3,L7,".
                if (!string.IsNullOrWhiteSpace(VisibleToLocationIds))
                {
                    var VisibleToLocationIdsList = VisibleToLocationIds.Split(',');
                    foreach (var item in VisibleToLocationIdsList)
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            string locationCode = objEmployeeDAL.GetLocationCodeByLocationId(item);
                            strLocationCode = strLocationCode + locationCode + ",";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(VisibleToCompanyIds))
                {
                    var VisibleToCompanyIdsList = VisibleToCompanyIds.Split(',');
                    foreach (var item in VisibleToCompanyIdsList)
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            string CompanySName = objEmployeeDAL.GetCompanySNameByCompanyId(item);
                            strCompanyCode = strCompanyCode + CompanySName + ",";
                        }
                    }
                }
                // The DataTable is rewritten in place. The exported cells therefore hold names
                // with a trailing comma, or empty text when no ids were stored.
                dr["VisibleToLocationIds"] = strLocationCode;
                dr["VisibleToCompanyIds"] = strCompanyCode;
            }

            // The file name is the local time to the second, so two exports within the same second
            // get the same path. The file goes in FileUpload_PostedFile under the application base
            // directory.
            string filename = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";
            var strFilePath = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + filename;

            CreateExcelFile.CreateExcelDocument(objDbDataReader, strFilePath);
            return strFilePath;
        }

        /// <summary>
        /// Checks a customer in a fixed order and returns the first message that applies, or an
        /// empty string when all checks pass. Required: a name of at most 50 characters, an
        /// address, latitude, longitude, the first responsible person and a valid mobile number.
        /// The e-mail is optional but must be valid when given. Latitude and longitude are checked
        /// only for presence.
        /// </summary>
        public string ValidateCustomer(ClassObj.HRMS_Customers objHRMS_Customers)
        {
            if (string.IsNullOrWhiteSpace(objHRMS_Customers.CustomerName))
            {
                return "Please enter customer Name.";
            }
            // Length counts every character, including leading and trailing spaces, toward the
            // limit of 50.
            if (objHRMS_Customers.CustomerName.Length > 50)
            {
                return "Please enter customer Name with maximum length of 50 characters.";
            }
            if (string.IsNullOrWhiteSpace(objHRMS_Customers.CustomerFullAddress))
            {
                return "Please enter customer Address.";
            }
            if (string.IsNullOrWhiteSpace(objHRMS_Customers.Lattitude))
            {
                return "Please enter Lattitude.";
            }
            if (string.IsNullOrWhiteSpace(objHRMS_Customers.Longitude))
            {
                return "Please enter Longitude.";
            }
            if (string.IsNullOrWhiteSpace(objHRMS_Customers.ResponsiblePerson1Name))
            {
                return "Please enter Responsible Person Name.";
            }
            if (!CommonFunction.IsValidPhoneNumber(objHRMS_Customers.ResponsiblePerson1MobileNumber))
            {
                return "Please enter valid Responsible Person Mobile Number.";
            }
            if (!string.IsNullOrWhiteSpace(objHRMS_Customers.ResponsiblePerson1EmailId) && !CommonFunction.IsValidEmail(objHRMS_Customers.ResponsiblePerson1EmailId))
            {
                return "Please enter valid Responsible Person Email.";
            }
            return "";
        }
        /// <summary>
        /// Validates the customer, rejects a name already used by another customer, then inserts.
        /// The return value is the message to show, with "Customer Added Successfully." meaning
        /// success.
        /// </summary>
        public string Add_HRMS_Customers(ClassObj.HRMS_Customers objHRMS_Customers)
        {
            string strMessage = ValidateCustomer(objHRMS_Customers);
            if (!string.IsNullOrWhiteSpace(strMessage))
            {
                return strMessage;
            }

            // The name test excludes the object's own CustomerId. A new customer with id 0 is
            // therefore compared against every row whose id is not 0.
            string sqlQry = string.Format("select 1 from HRMS_Customers where CustomerName='{0}' and CustomerId<>{1}", SqlText(objHRMS_Customers.CustomerName), objHRMS_Customers.CustomerId);

            // Any result above 0 is treated as a duplicate name.
            if (eTime_ExecuteScalarInt(sqlQry) > 0)
            {
                return "Customer is already exists";
            }
            // LastUpdatedOn comes from the object, not the clock. The id lists are stored as the
            // comma-joined text given.
            string strQuery = "Insert into HRMS_Customers(CustomerName,Lattitude,Longitude,CustomerFullAddress,ResponsiblePerson1Name,ResponsiblePerson1MobileNumber,ResponsiblePerson1EmailId,ResponsiblePerson2Name,ResponsiblePerson2MobileNumber,ResponsiblePerson2EmailId,Description,EmployeeIds,LastUpdatedOn,LastUpdatedBy,VisibleToLocationIds,VisibleToCompanyIds) Values('" + SqlText(objHRMS_Customers.CustomerName) + "','" + SqlText(objHRMS_Customers.Lattitude) + "','" + SqlText(objHRMS_Customers.Longitude) + "','" + SqlText(objHRMS_Customers.CustomerFullAddress) + "','" + SqlText(objHRMS_Customers.ResponsiblePerson1Name) + "','" + SqlText(objHRMS_Customers.ResponsiblePerson1MobileNumber) + "','" + SqlText(objHRMS_Customers.ResponsiblePerson1EmailId) + "','" + SqlText(objHRMS_Customers.ResponsiblePerson2Name) + "','" + SqlText(objHRMS_Customers.ResponsiblePerson2MobileNumber) + "','" + SqlText(objHRMS_Customers.ResponsiblePerson2EmailId) + "','" + SqlText(objHRMS_Customers.Description) + "','" + SqlText(objHRMS_Customers.EmployeeIds) + "','" + objHRMS_Customers.LastUpdatedOn.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(objHRMS_Customers.LastUpdatedBy) + "','" + SqlText(objHRMS_Customers.VisibleToLocationIds) + "','" + SqlText(objHRMS_Customers.VisibleToCompanyIds) + "')";
            eTime_ExecuteScalarStr(strQuery);
            return "Customer Added Successfully.";
        }
        /// <summary>
        /// Applies the same validation and duplicate-name rule as Add_HRMS_Customers, then updates
        /// by CustomerId. On success it returns the same "Customer Added Successfully." text.
        /// </summary>
        public string Update_HRMS_Customers(ClassObj.HRMS_Customers objHRMS_Customers)
        {
            string strMessage = ValidateCustomer(objHRMS_Customers);
            if (!string.IsNullOrWhiteSpace(strMessage))
            {
                return strMessage;
            }

            string sqlQry = string.Format("select 1 from HRMS_Customers where CustomerName='{0}' and CustomerId<>{1}", SqlText(objHRMS_Customers.CustomerName), objHRMS_Customers.CustomerId);
            if (eTime_ExecuteScalarInt(sqlQry) > 0)
            {
                return "Customer is already exists";
            }
            string strQuery = "Update HRMS_Customers Set CustomerName='" + SqlText(objHRMS_Customers.CustomerName) + "',Lattitude='" + SqlText(objHRMS_Customers.Lattitude) + "',Longitude='" + SqlText(objHRMS_Customers.Longitude) + "',CustomerFullAddress='" + SqlText(objHRMS_Customers.CustomerFullAddress) + "',ResponsiblePerson1Name='" + SqlText(objHRMS_Customers.ResponsiblePerson1Name) + "',ResponsiblePerson1MobileNumber='" + SqlText(objHRMS_Customers.ResponsiblePerson1MobileNumber) + "',ResponsiblePerson1EmailId='" + SqlText(objHRMS_Customers.ResponsiblePerson1EmailId) + "',ResponsiblePerson2Name='" + SqlText(objHRMS_Customers.ResponsiblePerson2Name) + "',ResponsiblePerson2MobileNumber='" + SqlText(objHRMS_Customers.ResponsiblePerson2MobileNumber) + "',ResponsiblePerson2EmailId='" + SqlText(objHRMS_Customers.ResponsiblePerson2EmailId) + "',EmployeeIds='" + SqlText(objHRMS_Customers.EmployeeIds) + "',VisibleToLocationIds='" + SqlText(objHRMS_Customers.VisibleToLocationIds) + "',VisibleToCompanyIds='" + SqlText(objHRMS_Customers.VisibleToCompanyIds) + "',LastUpdatedOn='" + objHRMS_Customers.LastUpdatedOn.ToString("yyyy-MM-dd HH:mm:ss") + "',LastUpdatedBy='" + SqlText(objHRMS_Customers.LastUpdatedBy) + "',Description='" + SqlText(objHRMS_Customers.Description) + "' Where CustomerId = '" + objHRMS_Customers.CustomerId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
            return "Customer Added Successfully.";
        }
        public List<ClassObj.HRMS_Customers> Get_HRMS_Customers()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Customers = new List<ClassObj.HRMS_Customers>();
            // Returns every customer with its id lists as stored text, without the splitting that
            // Get_HRMS_CustomersDetails performs.
            string strQuery = "Select* from  HRMS_Customers";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Customers>(objDbDataReader);
        }
        /// <summary>
        /// Lists every mobile menu entry, with isVisibleMobile recomputed for the given CategoryId
        /// through SettingsDAL, one call per row.
        /// </summary>
        public List<ClassObj.MenuList> GetMenuList(string CategoryId)
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Customers = new List<ClassObj.MenuList>();
            string strQuery = "Select* from  MobileMenu";

            // The second argument, "CategoryId =0 ", is passed where the other reads in this class
            // pass an empty string.
            eTime_FillDataTable(strQuery, "CategoryId =0 ", objDbDataReader);
            var objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            foreach (DataRow dr in objDbDataReader.Rows)
            {
                string Category = dr["Category"] == DBNull.Value ? "" : dr["Category"].ToString();
                string SubCategory = dr["SubCategory"] == DBNull.Value ? "" : dr["SubCategory"].ToString();
                bool isESSOptionVisibleMobileMenu = objSettingsDAL.IsESSOptionVisibleMobileMenu(Category, SubCategory, CategoryId);
                // The stored flag is overwritten only in the DataTable; nothing is written back to
                // the database.
                dr["isVisibleMobile"] = isESSOptionVisibleMobileMenu;
            }

            return CommonFunction.ConvertDataTable<ClassObj.MenuList>(objDbDataReader);
        }
        /// <summary>
        /// Loads one customer and splits its comma-joined employee, location and company id lists
        /// into string lists, dropping blank entries.
        /// </summary>
        public ClassObj.HRMS_Customers Get_HRMS_CustomersDetails(int CustomerId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Customers = new ClassObj.HRMS_Customers();
            string strQuery = "Select* from  HRMS_Customers where CustomerId = '" + CustomerId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Customers.CustomerId = Convert.ToInt16(objDbDataReader.Rows[0]["CustomerId"]);
                objHRMS_Customers.CustomerName = Convert.ToString(objDbDataReader.Rows[0]["CustomerName"]);
                objHRMS_Customers.Lattitude = Convert.ToString(objDbDataReader.Rows[0]["Lattitude"]);
                objHRMS_Customers.Longitude = Convert.ToString(objDbDataReader.Rows[0]["Longitude"]);
                objHRMS_Customers.CustomerFullAddress = Convert.ToString(objDbDataReader.Rows[0]["CustomerFullAddress"]);
                objHRMS_Customers.ResponsiblePerson1Name = Convert.ToString(objDbDataReader.Rows[0]["ResponsiblePerson1Name"]);
                objHRMS_Customers.ResponsiblePerson1MobileNumber = Convert.ToString(objDbDataReader.Rows[0]["ResponsiblePerson1MobileNumber"]);
                objHRMS_Customers.ResponsiblePerson1EmailId = Convert.ToString(objDbDataReader.Rows[0]["ResponsiblePerson1EmailId"]);
                objHRMS_Customers.ResponsiblePerson2Name = Convert.ToString(objDbDataReader.Rows[0]["ResponsiblePerson2Name"]);
                objHRMS_Customers.ResponsiblePerson2MobileNumber = Convert.ToString(objDbDataReader.Rows[0]["ResponsiblePerson2MobileNumber"]);
                objHRMS_Customers.ResponsiblePerson2EmailId = Convert.ToString(objDbDataReader.Rows[0]["ResponsiblePerson2EmailId"]);
                objHRMS_Customers.Description = Convert.ToString(objDbDataReader.Rows[0]["Description"]);
                // Builds a map embed URL from the raw latitude and longitude text, joined by a
                // comma, with no check that they are numbers.
                objHRMS_Customers.CustomerMapURL = "https://maps.google.com/maps?q=" + objHRMS_Customers.Lattitude + "," + objHRMS_Customers.Longitude + "&output=embed";
                objHRMS_Customers.EmployeeIds = objDbDataReader.Rows[0]["EmployeeIds"] == DBNull.Value ? "" : Convert.ToString(objDbDataReader.Rows[0]["EmployeeIds"]);

                objHRMS_Customers.EmployeeIdsList = new List<string>();
                // Example: EmployeeIds "4,9," gives a list holding "4" and "9". The location and
                // company lists below are split the same way.
                if (!string.IsNullOrEmpty(objHRMS_Customers.EmployeeIds))
                {
                    var EmployeeIdsLists = objHRMS_Customers.EmployeeIds.Split(',');
                    foreach (var item in EmployeeIdsLists)
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            objHRMS_Customers.EmployeeIdsList.Add(item);
                        }
                    }
                }
                objHRMS_Customers.VisibleToLocationIds = objDbDataReader.Rows[0]["VisibleToLocationIds"] == DBNull.Value ? "" : Convert.ToString(objDbDataReader.Rows[0]["VisibleToLocationIds"]);

                objHRMS_Customers.VisibleToLocationIdsList = new List<string>();
                if (!string.IsNullOrEmpty(objHRMS_Customers.VisibleToLocationIds))
                {
                    var VisibleToLocationIdsLIst = objHRMS_Customers.VisibleToLocationIds.Split(',');
                    foreach (var item in VisibleToLocationIdsLIst)
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            objHRMS_Customers.VisibleToLocationIdsList.Add(item);
                        }
                    }
                }
                objHRMS_Customers.VisibleToCompanyIds = objDbDataReader.Rows[0]["VisibleToCompanyIds"] == DBNull.Value ? "" : Convert.ToString(objDbDataReader.Rows[0]["VisibleToCompanyIds"]);

                objHRMS_Customers.VisibleToCompanyIdsList = new List<string>();
                if (!string.IsNullOrEmpty(objHRMS_Customers.VisibleToCompanyIds))
                {
                    var VisibleToCompanyIdsLIst = objHRMS_Customers.VisibleToCompanyIds.Split(',');
                    foreach (var item in VisibleToCompanyIdsLIst)
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            objHRMS_Customers.VisibleToCompanyIdsList.Add(item);
                        }
                    }
                }
            }
            return objHRMS_Customers;
        }


        public void DeleteHRMS_Customers(int CustomerId)
        {
            // Visits that reference this customer are left in place. They then drop out of the
            // visit lists, which inner-join HRMS_Customers.
            string strQuery = "Delete from  HRMS_Customers where CustomerId = '" + CustomerId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        /// <summary>
        /// Adds a scheduled visit unless the same employee already has a visit to the same customer
        /// whose scheduled window contains the new begin time. Returns the message to show in
        /// either case.
        /// </summary>
        public string Add_HRMS_EmployeeVisit(ClassObj.HRMS_EmployeeVisit objHRMS_EmployeeVisit)
        {
            // Example: an existing visit from 10:00 to 12:00 blocks a new one starting at 11:00,
            // or exactly at 12:00, because BETWEEN is inclusive. A new visit starting at 09:30 and
            // ending at 10:30 is allowed, because only the new begin time is tested.
            string strQuery2 = "Select Count(*) from HRMS_EmployeeVisit where CustomerId = " + objHRMS_EmployeeVisit.CustomerId.ToString() + " and  EmployeeId=" + objHRMS_EmployeeVisit.EmployeeId.ToString() + " and '" + objHRMS_EmployeeVisit.ScheduleVisitBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "' between ScheduleVisitBeginTime and ScheduleVisitEndTime";

            if (eTime_ExecuteScalarInt(strQuery2) == 0)
            {
                // New visits are written as approved ('1') with IsVisitAddByEmployee set to 0.
                // Times are stored to the minute, while the check above used seconds.
                string strQuery = "Insert into HRMS_EmployeeVisit(CustomerId,EmployeeId,VisitObjective,ScheduleVisitBeginTime,ScheduleVisitEndTime,ActualVisitBeginTime,ActualVisitEndTime,BeginVisitLocation,EndVisitLocation,PurposeId,VisitRemarks,VisitStatus,VisitOutcome,IsApproved,SalesForceVisitTemplateId,IsVisitAddByEmployee) Values('" + objHRMS_EmployeeVisit.CustomerId.ToString() + "','" + objHRMS_EmployeeVisit.EmployeeId.ToString() + "','" + SqlText(objHRMS_EmployeeVisit.VisitObjective) + "','" + objHRMS_EmployeeVisit.ScheduleVisitBeginTime.ToString("yyyy-MM-dd HH:mm") + "','" + objHRMS_EmployeeVisit.ScheduleVisitEndTime.ToString("yyyy-MM-dd HH:mm") + "','" + objHRMS_EmployeeVisit.ActualVisitBeginTime.ToString("yyyy-MM-dd HH:mm") + "','" + objHRMS_EmployeeVisit.ActualVisitEndTime.ToString("yyyy-MM-dd HH:mm") + "','" + SqlText(objHRMS_EmployeeVisit.BeginVisitLocation) + "','" + SqlText(objHRMS_EmployeeVisit.EndVisitLocation) + "','" + objHRMS_EmployeeVisit.PurposeId.ToString() + "','" + SqlText(objHRMS_EmployeeVisit.VisitRemarks) + "','" + SqlText(objHRMS_EmployeeVisit.VisitStatus) + "','" + SqlText(objHRMS_EmployeeVisit.VisitOutcome) + "','1'," + objHRMS_EmployeeVisit.SalesForceVisitTemplateId.ToString() + ",0)";
                eTime_ExecuteScalarStr(strQuery);
                return "Visit Added Successfully";
            }
            return "Visit has already been assigned for this customer for the selected date";
        }
        public void Update_HRMS_EmployeeVisit(ClassObj.HRMS_EmployeeVisit objHRMS_EmployeeVisit)
        {
            // Updates the visit without repeating the overlap check. IsApproved and
            // IsVisitAddByEmployee keep their current values.
            string strQuery = "Update HRMS_EmployeeVisit Set CustomerId='" + objHRMS_EmployeeVisit.CustomerId.ToString() + "',EmployeeId='" + objHRMS_EmployeeVisit.EmployeeId.ToString() + "',VisitObjective='" + SqlText(objHRMS_EmployeeVisit.VisitObjective) + "',ScheduleVisitBeginTime='" + objHRMS_EmployeeVisit.ScheduleVisitBeginTime.ToString("yyyy-MM-dd HH:mm") + "',ScheduleVisitEndTime='" + objHRMS_EmployeeVisit.ScheduleVisitEndTime.ToString("yyyy-MM-dd HH:mm") + "',ActualVisitBeginTime='" + objHRMS_EmployeeVisit.ActualVisitBeginTime.ToString("yyyy-MM-dd HH:mm") + "',ActualVisitEndTime='" + objHRMS_EmployeeVisit.ActualVisitEndTime.ToString("yyyy-MM-dd HH:mm") + "',BeginVisitLocation='" + SqlText(objHRMS_EmployeeVisit.BeginVisitLocation) + "',EndVisitLocation='" + SqlText(objHRMS_EmployeeVisit.EndVisitLocation) + "',PurposeId='" + objHRMS_EmployeeVisit.PurposeId.ToString() + "',VisitRemarks='" + SqlText(objHRMS_EmployeeVisit.VisitRemarks) + "',VisitStatus='" + SqlText(objHRMS_EmployeeVisit.VisitStatus) + "',VisitOutcome='" + SqlText(objHRMS_EmployeeVisit.VisitOutcome) + "',SalesForceVisitTemplateId=" + objHRMS_EmployeeVisit.SalesForceVisitTemplateId + " Where EmployeeVisitId = '" + objHRMS_EmployeeVisit.EmployeeVisitId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_EmployeeVisit> Get_HRMS_EmployeeVisit(string FilterExpression)
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_EmployeeVisit = new List<ClassObj.HRMS_EmployeeVisit>();

            // FilterExpression follows WHERE directly, so it must be a non-empty condition, and it
            // is not escaped. VisitType reads "Follow-Up Visit" when ParentEmployeeVisitId is
            // above 0, otherwise "Main Visit". The left join gives visits without a template an
            // empty VisitTemplateName.
            string strQuery = @"SELECT HRMS_Customers.CustomerName, IsNull(VisitTemplateName,'') as VisitTemplateName, Employees.EmployeeName, Employees.EmployeeCode, HRMS_EmployeeVisit.*,IIF(ParentEmployeeVisitId>0, 'Follow-Up Visit', 'Main Visit') as VisitType FROM HRMS_EmployeeVisit left JOIN SalesForce_VisitTemplate ON HRMS_EmployeeVisit.SalesForceVisitTemplateId = SalesForce_VisitTemplate.SalesForceVisitTemplateId INNER JOIN HRMS_Customers ON HRMS_EmployeeVisit.CustomerId = HRMS_Customers.CustomerId INNER JOIN Employees ON HRMS_EmployeeVisit.EmployeeId = Employees.EmployeeId where " + FilterExpression;

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_EmployeeVisit>(objDbDataReader);
        }
        /// <summary>
        /// Builds a one-row table for a visit. It holds EmployeeCode, EmployeeName and
        /// CustomerName, plus one column per named field of the visit's template, filled with the
        /// value the employee recorded.
        /// </summary>
        public DataTable Get_HRMS_EmployeeVisitLogs(int EmployeeVisitId)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("EmployeeCode");
            dt.Columns.Add("EmployeeName");
            dt.Columns.Add("CustomerName");

            string sqlQuery = "Select SalesForceVisitTemplateId,EmployeeCode,EmployeeName,CustomerName from HRMS_EmployeeVisit inner join Employees on HRMS_EmployeeVisit.EmployeeId=Employees.EmployeeId inner join HRMS_Customers on HRMS_EmployeeVisit.CustomerId=HRMS_Customers.CustomerId where EmployeeVisitId=" + EmployeeVisitId.ToString();

            DataTable dtRow = eTime_ReturnDataTable(sqlQuery);

            // Rows[0] throws IndexOutOfRangeException when the visit, or its employee or customer,
            // is not found.
            string EmployeeCode = dtRow.Rows[0]["EmployeeCode"].ToString();
            string EmployeeName = dtRow.Rows[0]["EmployeeName"].ToString();
            string CustomerName = dtRow.Rows[0]["CustomerName"].ToString();
            // A DBNull template id becomes 0 for the template lookup below.
            int SalesForceVisitTemplateId = dtRow.Rows[0]["SalesForceVisitTemplateId"] != DBNull.Value ? Convert.ToInt16(dtRow.Rows[0]["SalesForceVisitTemplateId"]) : 0;
            sqlQuery = "select * from SalesForce_VisitTemplate where SalesForceVisitTemplateId=" + SalesForceVisitTemplateId.ToString();
            DataTable dtFieldsName = eTime_ReturnDataTable(sqlQuery);

            DataRow dtFieldsNameRow = null;
            if (dtFieldsName.Rows.Count > 0)
            {
                dtFieldsNameRow = dtFieldsName.Rows[0];
                // Fields 1 to 7 with a non-blank name become columns, with spaces removed, so
                // "Order Value" becomes OrderValue. Two names that are equal once spaces are
                // removed make Columns.Add throw DuplicateNameException.
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field1Name"].ToString()))
                {
                    dt.Columns.Add(dtFieldsNameRow["Field1Name"].ToString().Replace(" ", ""));
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field2Name"].ToString()))
                {
                    dt.Columns.Add(dtFieldsNameRow["Field2Name"].ToString().Replace(" ", ""));
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field3Name"].ToString()))
                {
                    dt.Columns.Add(dtFieldsNameRow["Field3Name"].ToString().Replace(" ", ""));
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field4Name"].ToString()))
                {
                    dt.Columns.Add(dtFieldsNameRow["Field4Name"].ToString().Replace(" ", ""));
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field5Name"].ToString()))
                {
                    dt.Columns.Add(dtFieldsNameRow["Field5Name"].ToString().Replace(" ", ""));
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field6Name"].ToString()))
                {
                    dt.Columns.Add(dtFieldsNameRow["Field6Name"].ToString().Replace(" ", ""));
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field7Name"].ToString()))
                {
                    dt.Columns.Add(dtFieldsNameRow["Field7Name"].ToString().Replace(" ", ""));
                }
            }

            var r = dt.NewRow();
            r["EmployeeCode"] = EmployeeCode;
            r["EmployeeName"] = EmployeeName;
            r["CustomerName"] = CustomerName;

            sqlQuery = "select * from SalesForce_EmployeeVisitTemplate where EmployeeVisitId=" + EmployeeVisitId.ToString();
            DataTable dtFields = eTime_ReturnDataTable(sqlQuery);
            // Values come from the first stored row for the visit. This block reads
            // dtFieldsNameRow, which is set only when the template query above returned a row.
            if (dtFields.Rows.Count > 0)
            {
                var dtFieldsRow = dtFields.Rows[0];
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field1Name"].ToString()))
                {
                    // The column name is rebuilt exactly as above, so it matches the column added
                    // for that field.
                    r[dtFieldsNameRow["Field1Name"].ToString().Replace(" ", "")] = dtFieldsRow["Field1Value"].ToString();
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field2Name"].ToString()))
                {
                    r[dtFieldsNameRow["Field2Name"].ToString().Replace(" ", "")] = dtFieldsRow["Field2Value"].ToString();
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field3Name"].ToString()))
                {
                    r[dtFieldsNameRow["Field3Name"].ToString().Replace(" ", "")] = dtFieldsRow["Field3Value"].ToString();
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field4Name"].ToString()))
                {
                    r[dtFieldsNameRow["Field4Name"].ToString().Replace(" ", "")] = dtFieldsRow["Field4Value"].ToString();
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field5Name"].ToString()))
                {
                    r[dtFieldsNameRow["Field5Name"].ToString().Replace(" ", "")] = dtFieldsRow["Field5Value"].ToString();
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field6Name"].ToString()))
                {
                    r[dtFieldsNameRow["Field6Name"].ToString().Replace(" ", "")] = dtFieldsRow["Field6Value"].ToString();
                }
                if (!string.IsNullOrWhiteSpace(dtFieldsNameRow["Field7Name"].ToString()))
                {
                    r[dtFieldsNameRow["Field7Name"].ToString().Replace(" ", "")] = dtFieldsRow["Field7Value"].ToString();
                }
            }
            // When no values were stored, the row still carries the three fixed columns, and the
            // field columns stay DBNull.
            dt.Rows.Add(r);
            return dt;
        }
        public ClassObj.HRMS_EmployeeVisit Get_HRMS_EmployeeVisitDetails(int EmployeeVisitId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_EmployeeVisit = new ClassObj.HRMS_EmployeeVisit();

            // The inner join to HRMS_Purpose means a visit whose PurposeId has no purpose row
            // returns a default object. Expr1 is selected but not copied into the result.
            string strQuery = "SELECT HRMS_EmployeeVisit.CustomerId AS Expr1, HRMS_Customers.CustomerName, HRMS_Purpose.PurposeName, HRMS_EmployeeVisit.* FROM HRMS_Purpose INNER JOIN HRMS_EmployeeVisit ON HRMS_Purpose.PurposeId = HRMS_EmployeeVisit.PurposeId INNER JOIN HRMS_Customers ON HRMS_EmployeeVisit.CustomerId = HRMS_Customers.CustomerId where EmployeeVisitId = '" + EmployeeVisitId.ToString() + "'";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_EmployeeVisit.EmployeeVisitId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeVisitId"]);
                objHRMS_EmployeeVisit.CustomerId = Convert.ToInt16(objDbDataReader.Rows[0]["CustomerId"]);
                objHRMS_EmployeeVisit.EmployeeId = Convert.ToInt16(objDbDataReader.Rows[0]["EmployeeId"]);
                objHRMS_EmployeeVisit.VisitObjective = Convert.ToString(objDbDataReader.Rows[0]["VisitObjective"]);
                // All four scheduled and actual times must be non-null, because Convert.ToDateTime
                // throws on DBNull.
                objHRMS_EmployeeVisit.ScheduleVisitBeginTime = Convert.ToDateTime(objDbDataReader.Rows[0]["ScheduleVisitBeginTime"]);
                objHRMS_EmployeeVisit.ScheduleVisitEndTime = Convert.ToDateTime(objDbDataReader.Rows[0]["ScheduleVisitEndTime"]);
                objHRMS_EmployeeVisit.ActualVisitBeginTime = Convert.ToDateTime(objDbDataReader.Rows[0]["ActualVisitBeginTime"]);
                objHRMS_EmployeeVisit.ActualVisitEndTime = Convert.ToDateTime(objDbDataReader.Rows[0]["ActualVisitEndTime"]);
                objHRMS_EmployeeVisit.BeginVisitLocation = Convert.ToString(objDbDataReader.Rows[0]["BeginVisitLocation"]);
                objHRMS_EmployeeVisit.EndVisitLocation = Convert.ToString(objDbDataReader.Rows[0]["EndVisitLocation"]);
                objHRMS_EmployeeVisit.PurposeId = Convert.ToInt16(objDbDataReader.Rows[0]["PurposeId"]);
                objHRMS_EmployeeVisit.VisitRemarks = Convert.ToString(objDbDataReader.Rows[0]["VisitRemarks"]);
                objHRMS_EmployeeVisit.VisitStatus = Convert.ToString(objDbDataReader.Rows[0]["VisitStatus"]);
                objHRMS_EmployeeVisit.VisitOutcome = Convert.ToString(objDbDataReader.Rows[0]["VisitOutcome"]);
                objHRMS_EmployeeVisit.CustomerName = Convert.ToString(objDbDataReader.Rows[0]["CustomerName"]);
                objHRMS_EmployeeVisit.PurposeName = Convert.ToString(objDbDataReader.Rows[0]["PurposeName"]);
            }
            return objHRMS_EmployeeVisit;
        }


        public void DeleteHRMS_EmployeeVisit(int EmployeeVisitId)
        {
            string strQuery = "Delete from  HRMS_EmployeeVisit where EmployeeVisitId = '" + EmployeeVisitId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        public void Add_HRMS_Purpose(ClassObj.HRMS_Purpose objHRMS_Purpose)
        {
            string strQuery = "Insert into HRMS_Purpose(PurposeName,PurposeDescription) Values('" + SqlText(objHRMS_Purpose.PurposeName) + "','" + SqlText(objHRMS_Purpose.PurposeDescription) + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_HRMS_Purpose(ClassObj.HRMS_Purpose objHRMS_Purpose)
        {
            string strQuery = "Update HRMS_Purpose Set PurposeName='" + SqlText(objHRMS_Purpose.PurposeName) + "',PurposeDescription='" + SqlText(objHRMS_Purpose.PurposeDescription) + "' Where PurposeId = '" + objHRMS_Purpose.PurposeId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.HRMS_Purpose> Get_HRMS_Purpose()
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_Purpose = new List<ClassObj.HRMS_Purpose>();
            string strQuery = "Select* from  HRMS_Purpose";

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_Purpose>(objDbDataReader);
        }
        public ClassObj.HRMS_Purpose Get_HRMS_PurposeDetails(int PurposeId)
        {
            var objDbDataReader = new DataTable();
            var objHRMS_Purpose = new ClassObj.HRMS_Purpose();
            string strQuery = "Select* from  HRMS_Purpose where PurposeId = '" + PurposeId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objHRMS_Purpose.PurposeId = Convert.ToInt16(objDbDataReader.Rows[0]["PurposeId"]);
                objHRMS_Purpose.PurposeName = Convert.ToString(objDbDataReader.Rows[0]["PurposeName"]);
                objHRMS_Purpose.PurposeDescription = Convert.ToString(objDbDataReader.Rows[0]["PurposeDescription"]);
            }
            return objHRMS_Purpose;
        }


        public void DeleteHRMS_Purpose(int PurposeId)
        {
            // Visits that use this purpose then drop out of reads that inner-join HRMS_Purpose,
            // such as Get_HRMS_EmployeeVisitDetails and GetHRMSEmployeeVisit.
            string strQuery = "Delete from  HRMS_Purpose where PurposeId = '" + PurposeId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        /// <summary>
        /// Returns the first problem with a visit template name, or an empty string. The name is
        /// required, must be at most 50 characters, and must be unique among templates other than
        /// this one.
        /// </summary>
        public string ValidateVisitTemplate(ClassObj.HRMS_VisitTemplate objHRMS_VisitTemplate)
        {
            if (string.IsNullOrWhiteSpace(objHRMS_VisitTemplate.VisitTemplateName))
            {
                return "Please enter VisitTemplateName.";
            }
            if (objHRMS_VisitTemplate.VisitTemplateName.Length > 50)
            {
                return "Please enter VisitTemplateName with maximum length of 50 characters.";
            }
            // The duplicate test excludes the template's own SalesForceVisitTemplateId, so saving
            // an unchanged name during an update passes.
            if (eTime_ExecuteScalarbool(string.Format("select 1 from SalesForce_VisitTemplate where VisitTemplateName='{0}' and SalesForceVisitTemplateId<>{1}", SqlText(objHRMS_VisitTemplate.VisitTemplateName), objHRMS_VisitTemplate.SalesForceVisitTemplateId)))
            {
                return "Please enter valid VisitTemplate.";
            }
            return "";
        }
        public string Add_HRMS_VisitTemplate(ClassObj.HRMS_VisitTemplate objHRMS_VisitTemplate)
        {
            string strMessage = ValidateVisitTemplate(objHRMS_VisitTemplate);
            if (!string.IsNullOrWhiteSpace(strMessage))
            {
                return strMessage;
            }

            // Inserts the name and five attributes for each of fields 1 to 8: name, type, option,
            // mandatory flag and visit file name. All are written as escaped text, so the
            // mandatory flag is stored as whatever string the object holds.
            string strSQl = "insert into SalesForce_VisitTemplate(" +
                "VisitTemplateName," +
                "Field1Name,Field1Type,Field1Option,Field1IsMandatory,Field1VisitFileName,Field2Name,Field2Type,Field2Option,Field2IsMandatory,Field2VisitFileName,Field3Name,Field3Type,Field3Option,Field3IsMandatory,Field3VisitFileName,Field4Name,Field4Type,Field4Option,Field4IsMandatory,Field4VisitFileName,Field5Name,Field5Type,Field5Option,Field5IsMandatory,Field5VisitFileName,Field6Name,Field6Type,Field6Option,Field6IsMandatory,Field6VisitFileName,Field7Name,Field7Type,Field7Option,Field7IsMandatory,Field7VisitFileName,Field8Name,Field8Type,Field8Option,Field8IsMandatory,Field8VisitFileName" +
                ") values(" +
            "'" + SqlText(objHRMS_VisitTemplate.VisitTemplateName) + "','" +
            SqlText(objHRMS_VisitTemplate.Field1Name) + "','" + SqlText(objHRMS_VisitTemplate.Field1Type) + "','" + SqlText(objHRMS_VisitTemplate.Field1Option) + "','" + SqlText(objHRMS_VisitTemplate.Field1IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field1VisitFileName) + "'," +
            "'" + SqlText(objHRMS_VisitTemplate.Field2Name) + "','" + SqlText(objHRMS_VisitTemplate.Field2Type) + "','" + SqlText(objHRMS_VisitTemplate.Field2Option) + "','" + SqlText(objHRMS_VisitTemplate.Field2IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field2VisitFileName) + "'," +
            "'" + SqlText(objHRMS_VisitTemplate.Field3Name) + "','" + SqlText(objHRMS_VisitTemplate.Field3Type) + "','" + SqlText(objHRMS_VisitTemplate.Field3Option) + "','" + SqlText(objHRMS_VisitTemplate.Field3IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field3VisitFileName) + "'," +
            "'" + SqlText(objHRMS_VisitTemplate.Field4Name) + "','" + SqlText(objHRMS_VisitTemplate.Field4Type) + "','" + SqlText(objHRMS_VisitTemplate.Field4Option) + "','" + SqlText(objHRMS_VisitTemplate.Field4IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field4VisitFileName) + "'," +
            "'" + SqlText(objHRMS_VisitTemplate.Field5Name) + "','" + SqlText(objHRMS_VisitTemplate.Field5Type) + "','" + SqlText(objHRMS_VisitTemplate.Field5Option) + "','" + SqlText(objHRMS_VisitTemplate.Field5IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field5VisitFileName) + "'," +
            "'" + SqlText(objHRMS_VisitTemplate.Field6Name) + "','" + SqlText(objHRMS_VisitTemplate.Field6Type) + "','" + SqlText(objHRMS_VisitTemplate.Field6Option) + "','" + SqlText(objHRMS_VisitTemplate.Field6IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field6VisitFileName) + "'," +
            "'" + SqlText(objHRMS_VisitTemplate.Field7Name) + "','" + SqlText(objHRMS_VisitTemplate.Field7Type) + "','" + SqlText(objHRMS_VisitTemplate.Field7Option) + "','" + SqlText(objHRMS_VisitTemplate.Field7IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field7VisitFileName) + "'," +
            "'" + SqlText(objHRMS_VisitTemplate.Field8Name) + "','" + SqlText(objHRMS_VisitTemplate.Field8Type) + "','" + SqlText(objHRMS_VisitTemplate.Field8Option) + "','" + SqlText(objHRMS_VisitTemplate.Field8IsMandatory) + "','" + SqlText(objHRMS_VisitTemplate.Field8VisitFileName) + "'" +
            ")";

            eTime_ExecuteScalarStr(strSQl);
            // An empty return means success, matching ValidateVisitTemplate's convention of a
            // message for failure.
            return "";
        }
        public string Update_HRMS_VisitTemplate(ClassObj.HRMS_VisitTemplate objHRMS_VisitTemplate)
        {
            string strMessage = ValidateVisitTemplate(objHRMS_VisitTemplate);
            if (!string.IsNullOrWhiteSpace(strMessage))
            {
                return strMessage;
            }

            // Updates the name, type, option and mandatory flag for fields 1 to 8. The
            // VisitFileName columns are not in this statement, so their stored values stay.
            string strSQl = "update SalesForce_VisitTemplate set " +
            "VisitTemplateName='" + SqlText(objHRMS_VisitTemplate.VisitTemplateName) + "'," +
            "Field1Name='" + SqlText(objHRMS_VisitTemplate.Field1Name) + "',Field1Type='" + SqlText(objHRMS_VisitTemplate.Field1Type) + "',Field1Option='" + SqlText(objHRMS_VisitTemplate.Field1Option) + "',Field1IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field1IsMandatory) + "'," +
            "Field2Name='" + SqlText(objHRMS_VisitTemplate.Field2Name) + "',Field2Type='" + SqlText(objHRMS_VisitTemplate.Field2Type) + "',Field2Option='" + SqlText(objHRMS_VisitTemplate.Field2Option) + "',Field2IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field2IsMandatory) + "'," +
            "Field3Name='" + SqlText(objHRMS_VisitTemplate.Field3Name) + "',Field3Type='" + SqlText(objHRMS_VisitTemplate.Field3Type) + "',Field3Option='" + SqlText(objHRMS_VisitTemplate.Field3Option) + "',Field3IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field3IsMandatory) + "'," +
            "Field4Name='" + SqlText(objHRMS_VisitTemplate.Field4Name) + "',Field4Type='" + SqlText(objHRMS_VisitTemplate.Field4Type) + "',Field4Option='" + SqlText(objHRMS_VisitTemplate.Field4Option) + "',Field4IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field4IsMandatory) + "'," +
            "Field5Name='" + SqlText(objHRMS_VisitTemplate.Field5Name) + "',Field5Type='" + SqlText(objHRMS_VisitTemplate.Field5Type) + "',Field5Option='" + SqlText(objHRMS_VisitTemplate.Field5Option) + "',Field5IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field5IsMandatory) + "'," +
            "Field6Name='" + SqlText(objHRMS_VisitTemplate.Field6Name) + "',Field6Type='" + SqlText(objHRMS_VisitTemplate.Field6Type) + "',Field6Option='" + SqlText(objHRMS_VisitTemplate.Field6Option) + "',Field6IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field6IsMandatory) + "'," +
            "Field7Name='" + SqlText(objHRMS_VisitTemplate.Field7Name) + "',Field7Type='" + SqlText(objHRMS_VisitTemplate.Field7Type) + "',Field7Option='" + SqlText(objHRMS_VisitTemplate.Field7Option) + "',Field7IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field7IsMandatory) + "'," +

            "Field8Name='" + SqlText(objHRMS_VisitTemplate.Field8Name) + "',Field8Type='" + SqlText(objHRMS_VisitTemplate.Field8Type) + "',Field8Option='" + SqlText(objHRMS_VisitTemplate.Field8Option) + "',Field8IsMandatory='" + SqlText(objHRMS_VisitTemplate.Field8IsMandatory) + "' " +
            string.Format("where SalesForceVisitTemplateId={0}", objHRMS_VisitTemplate.SalesForceVisitTemplateId);

            eTime_ExecuteScalarStr(strSQl);
            return "";
        }
        public List<ClassObj.HRMS_VisitTemplate> Get_HRMS_VisitTemplate(int SalesForceVisitTemplateId = 0)
        {
            var objDbDataReader = new DataTable();
            var lstHRMS_VisitTemplate = new List<ClassObj.HRMS_VisitTemplate>();
            string strQuery = "Select* from  SalesForce_VisitTemplate";
            // An id of 0 or less lists all templates; a positive id lists only rows with that id.
            if (SalesForceVisitTemplateId > 0)
            {
                strQuery = "Select* from  SalesForce_VisitTemplate where SalesForceVisitTemplateId=" + SalesForceVisitTemplateId.ToString();
            }

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_VisitTemplate>(objDbDataReader);
        }


        public void DeleteHRMS_VisitTemplate(int SalesForceVisitTemplateId)
        {
            // Visits that referenced the template still appear in Get_HRMS_EmployeeVisit through
            // its left join, with an empty template name.
            string strQuery = "Delete from  SalesForce_VisitTemplate where SalesForceVisitTemplateId = '" + SalesForceVisitTemplateId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        /// <summary>
        /// Counts the current month's visits, successes and failures for a dashboard, using the
        /// server's local clock.
        /// </summary>
        public List<ClassObj.PieChartModel> GetSalesDashboard()
        {
            var objReturnList = new List<ClassObj.PieChartModel>();
            int TotalVisit = 0;
            int TotalSuccessVisit = 0;
            int TotalFailureVisit = 0;
            DateTime date = DateTime.Now;
            var FirstDateOfMOnth = new DateTime(date.Year, date.Month, 1);
            // The last day is the first of the next month minus one day. For a 30-day month, the
            // range runs from day 1 00:00 to day 30 23:59.
            var LastDateOfMOnth = FirstDateOfMOnth.AddMonths(1).AddDays(-1);
            var FromDate = FirstDateOfMOnth.ToString("yyyy-MM-dd") + " 00:00";
            var ToDate = LastDateOfMOnth.ToString("yyyy-MM-dd") + " 23:59";
            // With a 23:59 upper bound, BETWEEN leaves out visits that begin after 23:59:00 on the
            // last day.
            TotalVisit = eTime_ExecuteScalarInt("select Count(*) from HRMS_EmployeeVisit where ScheduleVisitBeginTime between '" + FromDate + "' and '" + ToDate + "' ");
            TotalSuccessVisit = eTime_ExecuteScalarInt("select Count(*) from HRMS_EmployeeVisit where VisitOutcome = 'Success' and ScheduleVisitBeginTime between '" + FromDate + "' and '" + ToDate + "' ");
            // Only outcomes stored exactly as 'Success' or 'Failure' are counted here, subject to
            // the database's collation. Other outcomes count only toward the total.
            TotalFailureVisit = eTime_ExecuteScalarInt("select Count(*) from HRMS_EmployeeVisit where VisitOutcome = 'Failure' and ScheduleVisitBeginTime between '" + FromDate + "' and '" + ToDate + "' ");
            // Three slices in a fixed order: total, success, failure. The colour codes are passed
            // through as given.
            objReturnList.Add(new ClassObj.PieChartModel() { Title = "No Of Visit", ColorCode = "#CD5C5C", Count = TotalVisit });
            objReturnList.Add(new ClassObj.PieChartModel() { Title = "Total Success Visit", ColorCode = "#6495ED", Count = TotalSuccessVisit });
            objReturnList.Add(new ClassObj.PieChartModel() { Title = "Total Failure Visit", ColorCode = "#454545", Count = TotalFailureVisit });
            return objReturnList;
        }
        /// <summary>
        /// Lists one employee's visits whose scheduled begin falls between FromDate 00:00 and
        /// ToDate 23:59, with the customer's address and coordinates. Any time of day on the two
        /// arguments is ignored.
        /// </summary>
        public List<ClassObj.HRMS_EmployeeVisit> GetHRMSEmployeeVisit(int EmployeeId, DateTime FromDate, DateTime ToDate)
        {
            var FromDateFinal = FromDate.ToString("yyyy-MM-dd") + " 00:00";
            var ToDateFinal = ToDate.ToString("yyyy-MM-dd") + " 23:59";

            var objDbDataReader = new DataTable();
            var lstVistDetailsForMap = new List<ClassObj.HRMS_EmployeeVisit>();

            // The inner join to HRMS_Purpose leaves out visits without a matching purpose row.
            string strQuery = @"SELECT HRMS_Customers.CustomerName, HRMS_Purpose.PurposeName, Employees.EmployeeName, Employees.EmployeeCode, HRMS_EmployeeVisit.EmployeeVisitId, HRMS_EmployeeVisit.CustomerId, HRMS_EmployeeVisit.EmployeeId, HRMS_EmployeeVisit.VisitObjective, HRMS_EmployeeVisit.ScheduleVisitBeginTime, HRMS_EmployeeVisit.ScheduleVisitEndTime, HRMS_EmployeeVisit.ActualVisitBeginTime, HRMS_EmployeeVisit.ActualVisitEndTime, HRMS_EmployeeVisit.BeginVisitLocation, HRMS_EmployeeVisit.EndVisitLocation, HRMS_EmployeeVisit.PurposeId, HRMS_EmployeeVisit.VisitRemarks, HRMS_EmployeeVisit.VisitStatus, HRMS_EmployeeVisit.VisitOutcome, HRMS_Customers.CustomerFullAddress, HRMS_Customers.Longitude, HRMS_Customers.Lattitude FROM HRMS_Purpose INNER JOIN HRMS_EmployeeVisit ON HRMS_Purpose.PurposeId = HRMS_EmployeeVisit.PurposeId INNER JOIN HRMS_Customers ON HRMS_EmployeeVisit.CustomerId = HRMS_Customers.CustomerId INNER JOIN Employees ON HRMS_EmployeeVisit.EmployeeId = Employees.EmployeeId where ScheduleVisitBeginTime between '" + FromDateFinal + "' and '" + ToDateFinal + "' and HRMS_EmployeeVisit.EmployeeId =" + EmployeeId.ToString();
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.HRMS_EmployeeVisit>(objDbDataReader);
        }
        public void Add_WorkEvent(ClassObj.WorkEvent objWorkEvent)
        {
            // WorkEventdate is stored as a date only, so any time part is dropped.
            string strQuery = "Insert into WorkEvent(EmployeeName,WorkEventdate,EmployeeCode,WorkEventstr,APIAccountName) Values('" + SqlText(objWorkEvent.EmployeeName) + "','" + objWorkEvent.WorkEventdate.ToString("yyyy-MM-dd") + "','" + SqlText(objWorkEvent.EmployeeCode) + "','" + SqlText(objWorkEvent.WorkEventstr) + "','" + SqlText(objWorkEvent.APIAccountName) + "')";
            eTime_ExecuteScalarStr(strQuery);
        }
        public void Update_WorkEvent(ClassObj.WorkEvent objWorkEvent)
        {
            string strQuery = "Update WorkEvent Set EmployeeName='" + SqlText(objWorkEvent.EmployeeName) + "',WorkEventdate='" + objWorkEvent.WorkEventdate.ToString("yyyy-MM-dd") + "',EmployeeCode='" + SqlText(objWorkEvent.EmployeeCode) + "',WorkEventstr='" + SqlText(objWorkEvent.WorkEventstr) + "',APIAccountName='" + SqlText(objWorkEvent.APIAccountName) + "' Where WorkEventId = '" + objWorkEvent.WorkEventId.ToString() + "'";
            eTime_ExecuteScalarStr(strQuery);
        }
        public List<ClassObj.WorkEvent> Get_WorkEvent(string filterExpression)
        {
            var objDbDataReader = new DataTable();
            var lstWorkEvent = new List<ClassObj.WorkEvent>();
            // filterExpression follows WHERE directly, so it must be a non-empty condition, and it
            // is not escaped.
            string strQuery = "Select* from  WorkEvent where " + filterExpression;

            eTime_FillDataTable(strQuery, "", objDbDataReader);
            return CommonFunction.ConvertDataTable<ClassObj.WorkEvent>(objDbDataReader);
        }
        public ClassObj.WorkEvent Get_WorkEventDetails(int WorkEventId)
        {
            var objDbDataReader = new DataTable();
            var objWorkEvent = new ClassObj.WorkEvent();
            string strQuery = "Select* from  WorkEvent where WorkEventId = '" + WorkEventId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);
            if (objDbDataReader.Rows.Count > 0)
            {
                objWorkEvent.WorkEventId = Convert.ToInt16(objDbDataReader.Rows[0]["WorkEventId"]);
                objWorkEvent.EmployeeName = Convert.ToString(objDbDataReader.Rows[0]["EmployeeName"]);
                objWorkEvent.WorkEventdate = Convert.ToDateTime(objDbDataReader.Rows[0]["WorkEventdate"]);
                objWorkEvent.EmployeeCode = Convert.ToString(objDbDataReader.Rows[0]["EmployeeCode"]);
                objWorkEvent.WorkEventstr = Convert.ToString(objDbDataReader.Rows[0]["WorkEventstr"]);
                objWorkEvent.APIAccountName = Convert.ToString(objDbDataReader.Rows[0]["APIAccountName"]);
            }
            return objWorkEvent;
        }


        public void DeleteWorkEvent(int WorkEventId)
        {
            // Deletes by WorkEventId only; no other table is touched.
            string strQuery = "Delete from  WorkEvent where WorkEventId = '" + WorkEventId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        /// <summary>
        /// Removes every answer row for the employee and survey, including managers' rows for that
        /// employee, because ManagerId is not filtered.
        /// </summary>
        public void DeleteEmployeeSurveryQuestionAnswer(int EmployeeId, int SurveryId)
        {
            string strQuery = "Delete from  HRMS_EmployeeSurveryQuestionAnswer where EmployeeId = " + EmployeeId.ToString() + " and SurveryId=" + SurveryId.ToString();
            eTime_ExecuteNonQuery(strQuery);
        }


        // Method to get all Engagement_Badge records
        public List<ClassObj.Engagement_Badge> Get_Engagement_Badges()
        {
            var objDbDataReader = new DataTable();
            var lstBadges = new List<ClassObj.Engagement_Badge>();

            // Loads every badge and lets CommonFunction.ConvertDataTable map the columns onto
            // Engagement_Badge.
            string strQuery = "SELECT * FROM Engagement_Badge";
            eTime_FillDataTable(strQuery, "", objDbDataReader);

            return CommonFunction.ConvertDataTable<ClassObj.Engagement_Badge>(objDbDataReader);
        }

        // Method to get details of a specific Engagement_Badge record
        public ClassObj.Engagement_Badge Get_Engagement_BadgeDetails(int id)
        {
            var objDbDataReader = new DataTable();
            var objEngagement_Badge = new ClassObj.Engagement_Badge();

            // id is an int, so it is appended unquoted.
            string strQuery = "SELECT * FROM Engagement_Badge WHERE BadgeId = " + id;
            eTime_FillDataTable(strQuery, "", objDbDataReader);

            if (objDbDataReader.Rows.Count > 0)
            {
                // Uses Convert.ToInt32, so ids beyond the Int16 range used in the older detail
                // reads still fit.
                objEngagement_Badge.BadgeId = Convert.ToInt32(objDbDataReader.Rows[0]["BadgeId"]);
                objEngagement_Badge.BadgeText = Convert.ToString(objDbDataReader.Rows[0]["BadgeText"]);
                objEngagement_Badge.BadgeImage = Convert.ToString(objDbDataReader.Rows[0]["BadgeImage"]);
            }

            return objEngagement_Badge;
        }

        // Method to add a new Engagement_Badge record
        public void Add_Engagement_Badge(ClassObj.Engagement_Badge obj)
        {
            // Both text values are escaped with SqlText. BadgeId is not listed among the columns.
            string strQuery = $"INSERT INTO Engagement_Badge (BadgeText, BadgeImage) VALUES ('{SqlText(obj.BadgeText)}', '{SqlText(obj.BadgeImage)}')";
            eTime_ExecuteScalarStr(strQuery);
        }

        // Method to update an existing Engagement_Badge record
        public void Update_Engagement_Badge(ClassObj.Engagement_Badge obj)
        {
            string strQuery = $"UPDATE Engagement_Badge SET BadgeText = '{SqlText(obj.BadgeText)}', BadgeImage = '{SqlText(obj.BadgeImage)}' WHERE BadgeId = {obj.BadgeId}";
            eTime_ExecuteScalarStr(strQuery);
        }

        // Method to delete an existing Engagement_Badge record
        public void Delete_Engagement_Badge(int id)
        {
            // Assignments that use this badge are not touched. They then drop out of
            // Get_Engagement_ManagerToEmployeeBadge, which inner-joins Engagement_Badge.
            string strQuery = "DELETE FROM Engagement_Badge WHERE BadgeId = " + id;
            eTime_ExecuteNonQuery(strQuery);
        }

        // Method to get all Engagement_ManagerToEmployeeBadge records
        public List<ClassObj.Engagement_ManagerToEmployeeBadge> Get_Engagement_ManagerToEmployeeBadge()
        {
            var objDbDataReader = new DataTable();
            var lstManagerToEmployeeBadge = new List<ClassObj.Engagement_ManagerToEmployeeBadge>();

            // Employees is joined twice, the second time as Managers for the manager's name and
            // code. The inner joins leave out rows whose ManagerId or EmployeeId is NULL or
            // unmatched, or whose badge is gone.
            string strQuery = @"SELECT Engagement_ManagerToEmployeeBadge.*, Engagement_Badge.BadgeText,Employees.EmployeeName AS EmployeeName, Employees.EmployeeCode AS EmployeeCode, Managers.EmployeeName AS ManagerName, Managers.EmployeeCode AS ManagerCode FROM Engagement_ManagerToEmployeeBadge INNER JOIN Employees ON Employees.EmployeeId = Engagement_ManagerToEmployeeBadge.EmployeeId INNER JOIN Employees AS Managers ON Managers.EmployeeId = Engagement_ManagerToEmployeeBadge.ManagerId INNER JOIN Engagement_Badge ON Engagement_ManagerToEmployeeBadge.BadgeId = Engagement_Badge.BadgeId; ";

            eTime_FillDataTable(strQuery, "", objDbDataReader);

            return CommonFunction.ConvertDataTable<ClassObj.Engagement_ManagerToEmployeeBadge>(objDbDataReader);
        }

        // Method to get details of a specific Engagement_ManagerToEmployeeBadge record
        public ClassObj.Engagement_ManagerToEmployeeBadge Get_Engagement_ManagerToEmployeeBadgeDetails(int ManagerToEmployeeBadgeId)
        {
            var objDbDataReader = new DataTable();
            var objEngagement_ManagerToEmployeeBadge = new ClassObj.Engagement_ManagerToEmployeeBadge();

            string strQuery = "SELECT * FROM Engagement_ManagerToEmployeeBadge WHERE ManagerToEmployeeBadgeId = '" + ManagerToEmployeeBadgeId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);

            if (objDbDataReader.Rows.Count > 0)
            {
                objEngagement_ManagerToEmployeeBadge.ManagerToEmployeeBadgeId = Convert.ToInt32(objDbDataReader.Rows[0]["ManagerToEmployeeBadgeId"]);
                // ManagerId and EmployeeId are nullable, so DBNull becomes null here instead of 0.
                objEngagement_ManagerToEmployeeBadge.ManagerId = objDbDataReader.Rows[0]["ManagerId"] == DBNull.Value ? (int?)null : Convert.ToInt32(objDbDataReader.Rows[0]["ManagerId"]);
                objEngagement_ManagerToEmployeeBadge.EmployeeId = objDbDataReader.Rows[0]["EmployeeId"] == DBNull.Value ? (int?)null : Convert.ToInt32(objDbDataReader.Rows[0]["EmployeeId"]);
                objEngagement_ManagerToEmployeeBadge.BadgeId = Convert.ToInt32(objDbDataReader.Rows[0]["BadgeId"]);
                objEngagement_ManagerToEmployeeBadge.UpdatedOn = Convert.ToDateTime(objDbDataReader.Rows[0]["UpdatedOn"]);
                objEngagement_ManagerToEmployeeBadge.Message = Convert.ToString(objDbDataReader.Rows[0]["Message"]);
                // IsPostOnSocialWall is read as an int flag and must be non-null.
                objEngagement_ManagerToEmployeeBadge.IsPostOnSocialWall = Convert.ToInt32(objDbDataReader.Rows[0]["IsPostOnSocialWall"]);
            }

            return objEngagement_ManagerToEmployeeBadge;
        }

        // Method to delete an existing Engagement_ManagerToEmployeeBadge record
        public void Delete_Engagement_ManagerToEmployeeBadge(int ManagerToEmployeeBadgeId)
        {
            string strQuery = "DELETE FROM Engagement_ManagerToEmployeeBadge WHERE ManagerToEmployeeBadgeId = '" + ManagerToEmployeeBadgeId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        // Method to add a new Engagement_ManagerToEmployeeBadge record
        public void Add_Engagement_ManagerToEmployeeBadge(ClassObj.Engagement_ManagerToEmployeeBadge objManagerToEmployeeBadge)
        {
            // A null ManagerId or EmployeeId is written as an unquoted NULL. BadgeId and the flag
            // are quoted numbers, and UpdatedOn comes from the object.
            string strQuery = $"INSERT INTO Engagement_ManagerToEmployeeBadge (ManagerId, EmployeeId, BadgeId, UpdatedOn, Message, IsPostOnSocialWall) " +
                  $"VALUES (" +
                  $"{(objManagerToEmployeeBadge.ManagerId.HasValue ? objManagerToEmployeeBadge.ManagerId.ToString() : "NULL")}, " +
                  $"{(objManagerToEmployeeBadge.EmployeeId.HasValue ? objManagerToEmployeeBadge.EmployeeId.ToString() : "NULL")}, " +
                  $"'{objManagerToEmployeeBadge.BadgeId}', " +
                  $"'{objManagerToEmployeeBadge.UpdatedOn.ToString("yyyy-MM-dd HH:mm:ss")}', " +
                  $"'{SqlText(objManagerToEmployeeBadge.Message)}', " +
                  $"'{objManagerToEmployeeBadge.IsPostOnSocialWall}')";

            eTime_ExecuteScalarStr(strQuery);
        }

        // Method to update an existing Engagement_ManagerToEmployeeBadge record
        public void Update_Engagement_ManagerToEmployeeBadge(ClassObj.Engagement_ManagerToEmployeeBadge objManagerToEmployeeBadge)
        {
            // Uses the same NULL handling as the insert and rewrites every column by
            // ManagerToEmployeeBadgeId.
            string strQuery = "UPDATE Engagement_ManagerToEmployeeBadge SET ManagerId = " + (objManagerToEmployeeBadge.ManagerId.HasValue ? objManagerToEmployeeBadge.ManagerId.ToString() : "NULL") + ", EmployeeId = " + (objManagerToEmployeeBadge.EmployeeId.HasValue ? objManagerToEmployeeBadge.EmployeeId.ToString() : "NULL") + ", BadgeId = '" + objManagerToEmployeeBadge.BadgeId + "', UpdatedOn = '" + objManagerToEmployeeBadge.UpdatedOn.ToString("yyyy-MM-dd HH:mm:ss") + "', Message = '" + SqlText(objManagerToEmployeeBadge.Message) + "', IsPostOnSocialWall = '" + objManagerToEmployeeBadge.IsPostOnSocialWall + "' WHERE ManagerToEmployeeBadgeId = '" + objManagerToEmployeeBadge.ManagerToEmployeeBadgeId + "'";

            eTime_ExecuteScalarStr(strQuery);
        }

        // Method to get all Engagement_ManagerToEmployeeReward records
        public List<ClassObj.Engagement_ManagerToEmployeeReward> Get_Engagement_ManagerToEmployeeReward()
        {
            var objDbDataReader = new DataTable();
            var lstManagerToEmployeeReward = new List<ClassObj.Engagement_ManagerToEmployeeReward>();

            // The same double join to Employees as the badge list, without any badge table.
            // Rewards with a null ManagerId or EmployeeId are left out.
            string strQuery = @"SELECT Engagement_ManagerToEmployeeReward.*, Employees.EmployeeName AS EmployeeName, Employees.EmployeeCode AS EmployeeCode, Managers.EmployeeName AS ManagerName, Managers.EmployeeCode AS ManagerCode FROM Engagement_ManagerToEmployeeReward INNER JOIN Employees ON Employees.EmployeeId = Engagement_ManagerToEmployeeReward.EmployeeId INNER JOIN Employees AS Managers ON Managers.EmployeeId = Engagement_ManagerToEmployeeReward.ManagerId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);

            return CommonFunction.ConvertDataTable<ClassObj.Engagement_ManagerToEmployeeReward>(objDbDataReader);
        }

        // Method to get details of a specific Engagement_ManagerToEmployeeReward record
        public ClassObj.Engagement_ManagerToEmployeeReward Get_Engagement_ManagerToEmployeeRewardDetails(int ManagerToEmployeeRewardId)
        {
            var objDbDataReader = new DataTable();
            var objEngagement_ManagerToEmployeeReward = new ClassObj.Engagement_ManagerToEmployeeReward();

            string strQuery = "SELECT * FROM Engagement_ManagerToEmployeeReward WHERE ManagerToEmployeeRewardId = '" + ManagerToEmployeeRewardId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);

            if (objDbDataReader.Rows.Count > 0)
            {
                objEngagement_ManagerToEmployeeReward.ManagerToEmployeeRewardId = Convert.ToInt32(objDbDataReader.Rows[0]["ManagerToEmployeeRewardId"]);
                objEngagement_ManagerToEmployeeReward.ManagerId = objDbDataReader.Rows[0]["ManagerId"] == DBNull.Value ? (int?)null : Convert.ToInt32(objDbDataReader.Rows[0]["ManagerId"]);
                objEngagement_ManagerToEmployeeReward.EmployeeId = objDbDataReader.Rows[0]["EmployeeId"] == DBNull.Value ? (int?)null : Convert.ToInt32(objDbDataReader.Rows[0]["EmployeeId"]);
                objEngagement_ManagerToEmployeeReward.UpdatedOn = Convert.ToDateTime(objDbDataReader.Rows[0]["UpdatedOn"]);
                // RewardPoint must be non-null, because Convert.ToInt32 throws on DBNull.
                objEngagement_ManagerToEmployeeReward.RewardPoint = Convert.ToInt32(objDbDataReader.Rows[0]["RewardPoint"]);
                objEngagement_ManagerToEmployeeReward.Message = Convert.ToString(objDbDataReader.Rows[0]["Message"]);
                objEngagement_ManagerToEmployeeReward.IsPostOnSocialWall = Convert.ToInt32(objDbDataReader.Rows[0]["IsPostOnSocialWall"]);
            }

            return objEngagement_ManagerToEmployeeReward;
        }

        // Method to delete an existing Engagement_ManagerToEmployeeReward record
        public void Delete_Engagement_ManagerToEmployeeReward(int ManagerToEmployeeRewardId)
        {
            string strQuery = "DELETE FROM Engagement_ManagerToEmployeeReward WHERE ManagerToEmployeeRewardId = '" + ManagerToEmployeeRewardId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        // Method to add a new Engagement_ManagerToEmployeeReward record
        public void Add_Engagement_ManagerToEmployeeReward(ClassObj.Engagement_ManagerToEmployeeReward objManagerToEmployeeReward)
        {
            // RewardPoint and IsPostOnSocialWall are written as quoted numbers, and null ids
            // become an unquoted NULL.
            string strQuery = $"INSERT INTO Engagement_ManagerToEmployeeReward (ManagerId, EmployeeId, UpdatedOn, RewardPoint, Message, IsPostOnSocialWall) " +
                  $"VALUES (" +
                  $"{(objManagerToEmployeeReward.ManagerId.HasValue ? objManagerToEmployeeReward.ManagerId.ToString() : "NULL")}, " +
                  $"{(objManagerToEmployeeReward.EmployeeId.HasValue ? objManagerToEmployeeReward.EmployeeId.ToString() : "NULL")}, " +
                  $"'{objManagerToEmployeeReward.UpdatedOn.ToString("yyyy-MM-dd HH:mm:ss")}', " +
                  $"'{objManagerToEmployeeReward.RewardPoint.ToString()}', " +
                  $"'{SqlText(objManagerToEmployeeReward.Message)}', " +
                  $"'{objManagerToEmployeeReward.IsPostOnSocialWall.ToString()}')";

            eTime_ExecuteScalarStr(strQuery);
        }

        // Method to update an existing Engagement_ManagerToEmployeeReward record
        public void Update_Engagement_ManagerToEmployeeReward(ClassObj.Engagement_ManagerToEmployeeReward objManagerToEmployeeReward)
        {
            string strQuery = "UPDATE Engagement_ManagerToEmployeeReward SET ManagerId = " + (objManagerToEmployeeReward.ManagerId.HasValue ? objManagerToEmployeeReward.ManagerId.ToString() : "NULL") + ", EmployeeId = " + (objManagerToEmployeeReward.EmployeeId.HasValue ? objManagerToEmployeeReward.EmployeeId.ToString() : "NULL") + ", UpdatedOn = '" + objManagerToEmployeeReward.UpdatedOn.ToString("yyyy-MM-dd HH:mm:ss") + "', RewardPoint = '" + objManagerToEmployeeReward.RewardPoint + "', Message = '" + SqlText(objManagerToEmployeeReward.Message) + "', IsPostOnSocialWall = '" + objManagerToEmployeeReward.IsPostOnSocialWall + "' WHERE ManagerToEmployeeRewardId = '" + objManagerToEmployeeReward.ManagerToEmployeeRewardId + "'";

            eTime_ExecuteScalarStr(strQuery);
        }

        // Method to get all Engagement_ManagerToEmployeeMeeting records
        public List<ClassObj.Engagement_ManagerToEmployeeMeeting> Get_Engagement_ManagerToEmployeeMeeting()
        {
            var objDbDataReader = new DataTable();
            var lstManagerToEmployeeMeeting = new List<ClassObj.Engagement_ManagerToEmployeeMeeting>();

            // Meetings with a null ManagerId or EmployeeId are left out by the inner joins.
            string strQuery = @"SELECT Engagement_ManagerToEmployeeMeeting.*, Employees.EmployeeName AS EmployeeName, Employees.EmployeeCode AS EmployeeCode, Managers.EmployeeName AS ManagerName, Managers.EmployeeCode AS ManagerCode FROM Engagement_ManagerToEmployeeMeeting INNER JOIN Employees ON Employees.EmployeeId = Engagement_ManagerToEmployeeMeeting.EmployeeId INNER JOIN Employees AS Managers ON Managers.EmployeeId = Engagement_ManagerToEmployeeMeeting.ManagerId";

            eTime_FillDataTable(strQuery, "", objDbDataReader);

            return CommonFunction.ConvertDataTable<ClassObj.Engagement_ManagerToEmployeeMeeting>(objDbDataReader);
        }

        // Method to get details of a specific Engagement_ManagerToEmployeeMeeting record
        public ClassObj.Engagement_ManagerToEmployeeMeeting Get_Engagement_ManagerToEmployeeMeetingDetails(int ManagerToEmployeeMeetingId)
        {
            var objDbDataReader = new DataTable();
            var objEngagement_ManagerToEmployeeMeeting = new ClassObj.Engagement_ManagerToEmployeeMeeting();

            string strQuery = "SELECT * FROM Engagement_ManagerToEmployeeMeeting WHERE ManagerToEmployeeMeetingId = '" + ManagerToEmployeeMeetingId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", objDbDataReader);

            if (objDbDataReader.Rows.Count > 0)
            {
                objEngagement_ManagerToEmployeeMeeting.ManagerToEmployeeMeetingId = Convert.ToInt32(objDbDataReader.Rows[0]["ManagerToEmployeeMeetingId"]);
                objEngagement_ManagerToEmployeeMeeting.ManagerId = objDbDataReader.Rows[0]["ManagerId"] == DBNull.Value ? (int?)null : Convert.ToInt32(objDbDataReader.Rows[0]["ManagerId"]);
                objEngagement_ManagerToEmployeeMeeting.EmployeeId = objDbDataReader.Rows[0]["EmployeeId"] == DBNull.Value ? (int?)null : Convert.ToInt32(objDbDataReader.Rows[0]["EmployeeId"]);
                objEngagement_ManagerToEmployeeMeeting.Agenda = Convert.ToString(objDbDataReader.Rows[0]["Agenda"]);
                objEngagement_ManagerToEmployeeMeeting.MeetingOn = Convert.ToDateTime(objDbDataReader.Rows[0]["MeetingOn"]);
                // Start and end times are kept as text, exactly as stored.
                objEngagement_ManagerToEmployeeMeeting.MeetingStartTime = Convert.ToString(objDbDataReader.Rows[0]["MeetingStartTime"]);
                objEngagement_ManagerToEmployeeMeeting.MeetingEndTime = Convert.ToString(objDbDataReader.Rows[0]["MeetingEndTime"]);
                objEngagement_ManagerToEmployeeMeeting.MeetingType = Convert.ToString(objDbDataReader.Rows[0]["MeetingType"]);
                objEngagement_ManagerToEmployeeMeeting.MeetingRoom = Convert.ToString(objDbDataReader.Rows[0]["MeetingRoom"]);
                objEngagement_ManagerToEmployeeMeeting.MinuteOfMeeting = Convert.ToString(objDbDataReader.Rows[0]["MinuteOfMeeting"]);
            }

            return objEngagement_ManagerToEmployeeMeeting;
        }

        // Method to delete an existing Engagement_ManagerToEmployeeMeeting record
        public void Delete_Engagement_ManagerToEmployeeMeeting(int ManagerToEmployeeMeetingId)
        {
            string strQuery = "DELETE FROM Engagement_ManagerToEmployeeMeeting WHERE ManagerToEmployeeMeetingId = '" + ManagerToEmployeeMeetingId.ToString() + "'";
            eTime_ExecuteNonQuery(strQuery);
        }

        // Method to add a new Engagement_ManagerToEmployeeMeeting record
        public void Add_Engagement_ManagerToEmployeeMeeting(ClassObj.Engagement_ManagerToEmployeeMeeting objMeeting)
        {
            // MinuteOfMeeting is not taken from the object. It is replaced by the result of
            // CommonFunction.TimeDiff over the start and end time strings, so the stored value
            // follows the two times.
            double minMins = CommonFunction.TimeDiff(objMeeting.MeetingStartTime, objMeeting.MeetingEndTime);
            // minMins.ToString() uses the current culture, so the decimal mark in the stored text
            // depends on the server's settings.
            string strQuery = $"INSERT INTO Engagement_ManagerToEmployeeMeeting (ManagerId, EmployeeId, Agenda, MeetingOn, MeetingStartTime, MeetingEndTime, MeetingType, MeetingRoom, MinuteOfMeeting) " +
                  $"VALUES (" +
                  $"{(objMeeting.ManagerId.HasValue ? objMeeting.ManagerId.ToString() : "NULL")}, " +
                  $"{(objMeeting.EmployeeId.HasValue ? objMeeting.EmployeeId.ToString() : "NULL")}, " +
                  $"'{SqlText(objMeeting.Agenda)}', " +
                  $"'{objMeeting.MeetingOn.ToString("yyyy-MM-dd HH:mm:ss")}', " +
                  $"'{SqlText(objMeeting.MeetingStartTime)}', " +
                  $"'{SqlText(objMeeting.MeetingEndTime)}', " +
                  $"'{SqlText(objMeeting.MeetingType)}', " +
                  $"'{SqlText(objMeeting.MeetingRoom)}', " +
                  $"'{minMins.ToString()}')";

            eTime_ExecuteScalarStr(strQuery);
        }

        // Method to update an existing Engagement_ManagerToEmployeeMeeting record
        public void Update_Engagement_ManagerToEmployeeMeeting(ClassObj.Engagement_ManagerToEmployeeMeeting objMeeting)
        {
            // Recomputed the same way on update, so editing the start or end time also changes the
            // stored MinuteOfMeeting.
            double minMins = CommonFunction.TimeDiff(objMeeting.MeetingStartTime, objMeeting.MeetingEndTime);

            string strQuery = "UPDATE Engagement_ManagerToEmployeeMeeting SET ManagerId = " + (objMeeting.ManagerId.HasValue ? objMeeting.ManagerId.ToString() : "NULL") + ", EmployeeId = " + (objMeeting.EmployeeId.HasValue ? objMeeting.EmployeeId.ToString() : "NULL") + ", Agenda = '" + SqlText(objMeeting.Agenda) + "', MeetingOn = '" + objMeeting.MeetingOn.ToString("yyyy-MM-dd HH:mm:ss") + "', MeetingStartTime = '" + SqlText(objMeeting.MeetingStartTime) + "', MeetingEndTime = '" + SqlText(objMeeting.MeetingEndTime) + "', MeetingType = '" + SqlText(objMeeting.MeetingType) + "', MeetingRoom = '" + SqlText(objMeeting.MeetingRoom) + "', MinuteOfMeeting = '" + minMins + "' WHERE ManagerToEmployeeMeetingId = '" + objMeeting.ManagerToEmployeeMeetingId + "'";

            eTime_ExecuteScalarStr(strQuery);
        }
    }
}
