/*
 * Validates one imported employee record held in a Hashtable, resolves its master data to ids, and
 * then either inserts a new employee or updates an existing one. Checks run in a fixed order:
 * status, device code, identity numbers, age and field lengths. The first check that fails returns
 * its message, and an empty string means the import went through. Named masters such as holiday
 * group, shift group, company, department, category, location, designation, grade, team and
 * employment type are looked up and, unless validation is forced, created when missing; the names
 * in the hashtable are then replaced by ids. The caller's hashtable is changed in place
 * throughout, so keys are added, removed and overwritten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
   public partial class EmployeeDAL:DatabaseGlobal
    {
       /// <summary>
       /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
       /// O'Brien becomes O''Brien. A null input gives null, and null concatenates as empty text in
       /// the callers' string building.
       /// </summary>
       private static string EscapeSqlText(string value)
       {
           return value?.Replace("'", "''");
       }

       /// <summary>
       /// Returns "" on success or when EmployeeCode is blank, and otherwise a readable error
       /// message. FilterExpression is used only on the update path, and even there it is replaced.
       /// IsImportEmployeeallDetails forces master validation and, on SQL Server, switches the
       /// insert to a command generated from the whole hashtable. Some master rows may already have
       /// been inserted before a later check returns a message, and nothing here removes them.
       /// </summary>
       public string ImportEmployee(Hashtable objHashtable, string FilterExpression,Boolean IsImportEmployeeallDetails)
       {
           // The settings flags are read once at the start; the flags then decide which of the
           // checks below run.
           SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
           // The setting key is IsValidateEmpcodeByLocation. When true, a master name that cannot
           // be found makes the method return an error, and no master row is created for it.
           bool IsValidateDepartmentCode= objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsValidateEmpcodeByLocation", "");
           bool IsValidateUIDNo = objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsValidateUIDNo", "");
           bool IsValidatePANNo = objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsValidatePANNo", "");
           // Read through the TryCatch variant, unlike the three flags above it.
           bool IsEmpBlow18 = objSettingsDAL.GetSettingsScalerTryCatchBool("mastersettings", "IsCheckEmployeeBlow18", "");
           // Keys read with ToString must be present in the hashtable. A missing key yields null
           // and throws NullReferenceException. This holds for EmployeeCode, Status,
           // EmployeeCodeInDevice, Location, Designation, Department, Company, Grade, Team,
           // EmployementType and the columns used by the inserts.
           string EmployeeCode = objHashtable["EmployeeCode"].ToString();
           // A full-details import never auto-creates masters, so each company, department,
           // category, location, designation, grade, team and employment type must already exist.
           if (IsImportEmployeeallDetails)
           {
               IsValidateDepartmentCode = true;
           }
           // Convert.ToDateTime on a null object gives DateTime.MinValue, so a missing DOB does
           // not throw here. It produces year 1, which then passes the under-18 check.
           DateTime dt = Convert.ToDateTime(objHashtable["DOB"]);       
           // Trimmed, and compared case-sensitively: " Working " is accepted but "working" is
           // rejected. The value written later is the untrimmed one still held in the hashtable.
           string Status = objHashtable["Status"].ToString().Trim();
           if (Status != "Working" && Status != "Resigned")
           {
               return "Status " + Status + " is not a valid Status, please enter either Working or Resigned for EmployeeCode-" + EmployeeCode;
           }
           // The device code is mandatory because it is the key used further down to decide
           // between insert and update.
           if (String.IsNullOrWhiteSpace(objHashtable["EmployeeCodeInDevice"].ToString()))
           {
               return objHashtable["EmployeeCode"].ToString() + "EmployeeCodeInDevice cannot be blank for EmployeeCode-" + EmployeeCode;
           }
          
           // When this setting is on, UIDNo is mandatory, must be exactly 12 characters, and must
           // be unique among employees.
           if(IsValidateUIDNo)
           {
               string UIDNo = objHashtable["UIDNo"].ToString();
               // The length is checked before the blank case, so a non-blank value of the wrong
               // length reports "Valid UIDNo" rather than "blank".
               if (!String.IsNullOrWhiteSpace(UIDNo) && UIDNo.Length != 12)
               {
                   return  "please Enter Valid UIDNo for EmployeeCode-" + EmployeeCode;
               }
               if (!String.IsNullOrWhiteSpace(UIDNo))
               {
                    // The same employee's own code is excluded, so re-importing an existing
                    // employee with an unchanged UIDNo passes. Any other employee holding that
                    // UIDNo is reported by the code the query returns.
                    string EmployeeCodeStr="Select EmployeeCode from Employees where UIDNo='" + EscapeSqlText(UIDNo) + "' and EmployeeCode<>'" + EscapeSqlText(EmployeeCode) + "'";
                    string EmployeeCode1 = eTime_ExecuteScalarStr(EmployeeCodeStr,"");
                    if(!String.IsNullOrWhiteSpace(EmployeeCode1))
                    {
                        return "UIDNo is already exists for EmployeeCode - " + EmployeeCode1;
                    }
               }
               else
               {
                   return  "UIDNo Cannot be blank for EmployeeCode-" + EmployeeCode;
               }
           }
           // Same pattern as UIDNo: when enabled, PANNo is mandatory, must be exactly 10
           // characters and must be unique across other employee codes.
           if(IsValidatePANNo)
           {
               string PANNo = objHashtable["PANNo"].ToString();
               if (!String.IsNullOrWhiteSpace(PANNo) && PANNo.Length != 10)
               {
                   return "please Enter Valid PAN No for EmployeeCode-" + EmployeeCode;
               }
               if (!String.IsNullOrWhiteSpace(PANNo))
               {
                   string EmployeeCodeStr = "Select EmployeeCode from Employees where PANNo='" + EscapeSqlText(PANNo) + "' and EmployeeCode<>'" + EscapeSqlText(EmployeeCode) + "'";
                   string EmployeeCode1 = eTime_ExecuteScalarStr(EmployeeCodeStr,"");
                   if (!String.IsNullOrWhiteSpace(EmployeeCode1))
                   {
                       return "PANNo is already exists for EmployeeCode - " + EmployeeCode1;
                   }
               }
               else
               {
                   return "PANNo Cannot be blank for EmployeeCode-" + EmployeeCode;
               }
           }
           if (IsEmpBlow18)
           {
               // Age in whole years: the year difference, minus one if the birthday has not yet
               // come this year. Today is shifted back by the year gap, landing in the birth year,
               // and compared with the birth date. For example, with a year gap of 18, a birthday
               // on June 15 and today March 1, the birth date is later than the shifted date, so
               // the age is 17 and the employee is rejected.
               int iAge = DateTime.Now.Year - dt.Year - (dt.Date > DateTime.Now.Date.AddYears(-(DateTime.Now.Year - dt.Year)) ? 1 : 0);
               if (iAge < 18)
               {
                   return "Employee is below 18 for EmployeeCode-" + EmployeeCode;
               }             
           }
           // ESINo is optional. When given, it must be exactly 10 characters and must not belong
           // to another employee code.
           if (objHashtable["ESINo"] != null && !String.IsNullOrWhiteSpace(objHashtable["ESINo"].ToString()))
           {
               if (objHashtable["ESINo"].ToString().Length != 10)
               {
                   return  "please Enter Valid ESINumber for EmployeeCode-" + EmployeeCode;
               }
               string EmployeeCodeStr = "Select EmployeeCode from Employees where ESINo='" + EscapeSqlText(objHashtable["ESINo"].ToString()) + "' and EmployeeCode<>'" + EscapeSqlText(EmployeeCode) + "'";
               string EmployeeCode1 = eTime_ExecuteScalarStr(EmployeeCodeStr,"");
               if (!String.IsNullOrWhiteSpace(EmployeeCode1))
               {
                   return "ESINo is already exists for EmployeeCode - " + EmployeeCode1;
               }
           }
           // PFNo is optional and has no length rule; only uniqueness against other employee codes
           // is enforced.
           if (objHashtable["PFNo"] != null && !String.IsNullOrWhiteSpace(objHashtable["PFNo"].ToString()))
           {               
               string EmployeeCodeStr = "Select EmployeeCode from Employees where PFNo='" + EscapeSqlText(objHashtable["PFNo"].ToString()) + "' and EmployeeCode<>'" + EscapeSqlText(EmployeeCode) + "'";
               string EmployeeCode1 = eTime_ExecuteScalarStr(EmployeeCodeStr,"");
               if (!String.IsNullOrWhiteSpace(EmployeeCode1))
               {
                   return "PFNo is already exists for EmployeeCode - " + EmployeeCode1;
               }
           }
           // UANNo is optional. When given, it must be exactly 12 characters and unique.
           if (objHashtable["UANNo"] != null && !String.IsNullOrWhiteSpace(objHashtable["UANNo"].ToString()))
           {
               if (objHashtable["UANNo"].ToString().Length != 12)
               {
                   // Unlike the other messages, this one does not name the employee code.
                   return  "please Enter Valid UANNo.";
               }
               string EmployeeCodeStr = "Select EmployeeCode from Employees where UANNo='" + EscapeSqlText(objHashtable["UANNo"].ToString()) + "' and EmployeeCode<>'" + EscapeSqlText(EmployeeCode) + "'";
               string EmployeeCode1 = eTime_ExecuteScalarStr(EmployeeCodeStr,"");
               if (!String.IsNullOrWhiteSpace(EmployeeCode1))
               {
                   return "UANNo is already exists for EmployeeCode - " + EmployeeCode1;
               }
           }
        
           // Master names longer than 49 characters are cut to their first 48: a 60-character name
           // becomes 48, while a name of exactly 49 is kept. The same rule is applied to Location,
           // Designation, Department and Company.
           if(!String.IsNullOrWhiteSpace(objHashtable["Location"].ToString()))
            {
                string str1 =objHashtable["Location"].ToString();
                if (str1.Length > 49)
                {
                    objHashtable["Location"] = str1.Remove(48);
                }
            }
           if (!String.IsNullOrWhiteSpace(objHashtable["Designation"].ToString()))
           {
               string str1 = objHashtable["Designation"].ToString();
               if (str1.Length > 49)
               {
                   objHashtable["Designation"] = str1.Remove(48);
               }
           }
           if (!String.IsNullOrWhiteSpace(objHashtable["Department"].ToString()))
           {
               string str1 = objHashtable["Department"].ToString();
               if (str1.Length > 49)
               {
                   objHashtable["Department"] = str1.Remove(48);
               }
           }
           if (!String.IsNullOrWhiteSpace(objHashtable["Company"].ToString()))
           {
               string str1 = objHashtable["Company"].ToString();
               if (str1.Length > 49)
               {
                   objHashtable["Company"] = str1.Remove(48);
               }
           }
           // Everything from here on runs only for a non-blank EmployeeCode. A blank code skips
           // all inserts and updates and falls through to return "".
           if (objHashtable["EmployeeCode"].ToString().Trim() != "")
           {
               // The defaults come from the rows flagged as default company, department and
               // category. They are kept when the hashtable gives no name for that master. Ids for
               // holiday group, shift group, salary structure, bank and the three policies start
               // at 0, meaning none.
               int CompanyId = eTime_ExecuteScalarInt("Select CompanyId from Companies where IsDefaultCompany=1",""); int DepartmentId = eTime_ExecuteScalarInt("Select DepartmentId from Departments where IsDefaultDepartment=1",""); int CategoryId = eTime_ExecuteScalarInt("Select CategoryId from Categories where IsDefaultCategory=1",""); int HolidayGroup1 = 0; int ShiftGroupId1 = 0; int SalaryStructureId1=0; int BankId=0; int ExpensePolicyId = 0; int ExitId =0; int AdvanceId = 0;
               // DOC and DOJ are saved as strings before the hashtable is altered. The audit
               // insert and the leave summary use these copies.
               string DOC = objHashtable["DOC"].ToString();
               string DOJ = objHashtable["DOJ"].ToString();
               // The card number is taken out of the hashtable and kept aside. It is written as
               // BiometricCardNumber: inside the hand-built inserts, or added back under that key
               // on the update path.
               string cardno = objHashtable["CardNumber"].ToString();
               objHashtable.Remove("CardNumber");
               // A null DOB gets a fixed placeholder date so the insert still has a value. This
               // happens after the age check, which has already used the converted value.
               if(objHashtable["DOB"]==null)
               { objHashtable["DOB"] = "1900-01-01";
               }
               // Progress markers numbered 1 to 6 are written through writlog at several stages of
               // the import.
               writlog("entrred 1");
               // The holiday group is resolved by code, and a 0 result is treated as not found. A
               // missing group is created with the code as both its code and its name, logged, and
               // then looked up again to obtain its new id.
               if (objHashtable["HolidayGroupCode"] != null && objHashtable["HolidayGroupCode"].ToString().Trim() !="")
               {
                   string HolidayGroupStr = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + EscapeSqlText(objHashtable["HolidayGroupCode"]?.ToString()) + "'";
                    HolidayGroup1 = eTime_ExecuteScalarInt(HolidayGroupStr,"");
                   // Convert.ToInt16 throws OverflowException for ids above 32767. The same
                   // conversion is used in all the create-if-missing checks below.
                   if (Convert.ToInt16(HolidayGroup1) == 0)
                   {
                       string sqlInsert = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" + EscapeSqlText(objHashtable["HolidayGroupCode"].ToString()) + "','','" + EscapeSqlText(objHashtable["HolidayGroupCode"].ToString()) + "')";
                       eTime_ExecuteNonQuery(sqlInsert,"");
                       objLoggingManagement.InserLog(" imported HolidayGroups -" + objHashtable["HolidayGroupCode"].ToString(), "0", "0","");
                       // The re-query goes through eTime_ExecuteScalar, which returns an object.
                       // Convert.ToInt16 turns a null result into 0.
                       HolidayGroup1 = Convert.ToInt16(eTime_ExecuteScalar(HolidayGroupStr,""));
                   }
               }
               // Shift groups follow the same find-or-create steps as holiday groups, keyed by
               // ShiftGroupCode.
               if (objHashtable["ShiftGroupCode"] != null && objHashtable["ShiftGroupCode"].ToString().Trim() !="")
               {
                   string ShiftGroupStr = "Select ShiftGroupId from ShiftGroups where ShiftGroupCode='" + EscapeSqlText(objHashtable["ShiftGroupCode"]?.ToString()) + "'";
                    ShiftGroupId1 = eTime_ExecuteScalarInt(ShiftGroupStr,"");
                   if (Convert.ToInt16(ShiftGroupId1) == 0)
                   {
                       string sqlInsert = "Insert into ShiftGroups(ShiftGroupCode,Description,ShiftGroupName) Values('" + EscapeSqlText(objHashtable["ShiftGroupCode"].ToString()) + "','','" + EscapeSqlText(objHashtable["ShiftGroupCode"].ToString()) + "')";
                       eTime_ExecuteNonQuery(sqlInsert,"");
                       objLoggingManagement.InserLog(" imported ShiftGroups -" + objHashtable["ShiftGroupCode"].ToString(), "0", "0","");
                       ShiftGroupId1 = Convert.ToInt16(eTime_ExecuteScalar(ShiftGroupStr,""));
                   }
               }
               // The salary structure is only looked up, never created. Its id, which may be 0, is
               // added to the hashtable. The hand-built insert column lists below do not include
               // SalaryStructureId, so the value travels only through the generated insert or
               // update commands.
               if (objHashtable["SalaryStructureName"] != null && objHashtable["SalaryStructureName"].ToString().Trim() != "")
               {
                   string SalaryStructureStr = "Select SalaryStructureId from PRoll_SalaryStructure where SalaryStructureName='" + EscapeSqlText(objHashtable["SalaryStructureName"]?.ToString()) + "'";
                   SalaryStructureId1 = eTime_ExecuteScalarInt(SalaryStructureStr,"");
                   // Hashtable.Add throws ArgumentException if the key already exists. A caller
                   // must therefore not pass SalaryStructureId, FinancialInstitutionId,
                   // ExpensePolicyId, ExitPolicyId or AdvancePolicyId together with the matching
                   // name.
                   objHashtable.Add("SalaryStructureId", SalaryStructureId1);
               }
               // The bank is resolved only when both the institution name and the branch are
               // given. The pair must match a single row in PRoll_FinancialInstitution.
               if (objHashtable["FinancialInstitutionName"] != null && objHashtable["FinancialInstitutionName"].ToString().Trim() != "" && objHashtable["BankBranchName"] != null && objHashtable["BankBranchName"].ToString().Trim() != "")
               {
                   string FinancialInstitutionStr = "Select FinancialInstitutionId from PRoll_FinancialInstitution where FinancialInstitutionName='" + EscapeSqlText(objHashtable["FinancialInstitutionName"]?.ToString()) + "' and Branch='" + EscapeSqlText(objHashtable["BankBranchName"]?.ToString()) + "'";
                   BankId = eTime_ExecuteScalarInt(FinancialInstitutionStr,"");
                   objHashtable.Add("FinancialInstitutionId", BankId);
               }
               // The expense, exit and advance policies are resolved by name, lookup only, in the
               // same way as the salary structure.
               if (objHashtable["ExpensePolicy"] != null && objHashtable["ExpensePolicy"].ToString().Trim() != "")
               {
                   string sqlString = "Select ExpensePolicyId from Proll_ExpensePolicy where ExpensePolicyName='" + EscapeSqlText(objHashtable["ExpensePolicy"]?.ToString()) + "'";
                   ExpensePolicyId = eTime_ExecuteScalarInt(sqlString,"");
                   objHashtable.Add("ExpensePolicyId", ExpensePolicyId);
               }
               if (objHashtable["ExitPolicy"] != null && objHashtable["ExitPolicy"].ToString().Trim() != "")
               {
                   string sqlString = "Select ExitPolicyId from ExitPolicy where ExitPolicyName='" + EscapeSqlText(objHashtable["ExitPolicy"]?.ToString()) + "'";
                   ExitId = eTime_ExecuteScalarInt(sqlString,"");
                   objHashtable.Add("ExitPolicyId", ExitId);
               }
               if (objHashtable["AdvancePolicy"] != null && objHashtable["AdvancePolicy"].ToString().Trim() != "")
               {
                   string sqlString = "Select AdvancePolicyId from proll_AdvancePolicy where AdvancePolicyName='" + EscapeSqlText(objHashtable["AdvancePolicy"]?.ToString()) + "'";
                   AdvanceId = eTime_ExecuteScalarInt(sqlString,"");
                   objHashtable.Add("AdvancePolicyId", AdvanceId);
               }
               // The name keys are dropped once their ids have been resolved, so the hashtable
               // later handed to generateInsertCommand or generateUpdateCommand carries only the
               // id keys.
               if (objHashtable["HolidayGroupCode"] != null) { objHashtable.Remove("HolidayGroupCode"); }
               if (objHashtable["ShiftGroupCode"] != null) { objHashtable.Remove("ShiftGroupCode"); }
               if (objHashtable["SalaryStructureName"] != null) { objHashtable.Remove("SalaryStructureName"); }
               if (objHashtable["FinancialInstitutionName"] != null) { objHashtable.Remove("FinancialInstitutionName"); }
               if (objHashtable["BankBranchName"] != null) { objHashtable.Remove("BankBranchName"); }               
               if (objHashtable["ExpensePolicy"] != null) { objHashtable.Remove("ExpensePolicy"); }
               if (objHashtable["AdvancePolicy"] != null) { objHashtable.Remove("AdvancePolicy"); }
               if (objHashtable["ExitPolicy"] != null) { objHashtable.Remove("ExitPolicy"); }

               // Holiday group and shift group ids are always added, as 0 when no code was
               // supplied.
               objHashtable.Add("HolidayGroup", HolidayGroup1);
               objHashtable.Add("ShiftGroupId", ShiftGroupId1);
               writlog("entrred 2");
               // The company is matched on its short name among rows with RecordStatus=1. A blank
               // name leaves the default company id in place.
               string sqlCompany = objHashtable["Company"].ToString().Trim();
               string sqlCompanyStr = "Select CompanyId from Companies where RecordStatus=1 and CompanySName='" + EscapeSqlText(sqlCompany) + "'";
               if (!String.IsNullOrWhiteSpace(sqlCompany)) CompanyId = eTime_ExecuteScalarInt(sqlCompanyStr,"");
               // With validation on, a company that is neither found nor covered by a default
               // stops the import. The later masters are not reached in that case.
               if (IsValidateDepartmentCode && Convert.ToInt16(CompanyId) == 0)
               {
                   return "Company " + objHashtable["Company"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               // The missing company is created with the imported name as both its full and short
               // name, RecordStatus 1 and ZoneId 1. It is then read back with the same query to
               // get its id.
               if (Convert.ToInt16(CompanyId) == 0)
               {
                   string sqlInsert = "Insert into Companies(CompanyAddress,CompanyeMail,CompanyFName,CompanyWebsite,CompanySName,RecordStatus,ZoneId) Values('','','" + EscapeSqlText(objHashtable["Company"].ToString()) + "','','" + EscapeSqlText(objHashtable["Company"].ToString()) + "',1,1)";
                    eTime_ExecuteNonQuery(sqlInsert,"");
                   objLoggingManagement.InserLog(" imported Company -" + objHashtable["Company"].ToString(), "0", "0","");
                   CompanyId = Convert.ToInt16(eTime_ExecuteScalar(sqlCompanyStr,""));
               }
               // The Company name key is replaced by CompanyId, so from here on the hashtable
               // holds ids rather than names.
               objHashtable.Remove("Company");
               objHashtable.Add("CompanyId", CompanyId);
               writlog("entrred 3");
               // Departments follow the company pattern: short-name lookup, default when blank, an
               // error when validating, and otherwise create and re-read.
               string sqlDepartment = "Select DepartmentId from Departments where RecordStatus=1 and DepartmentSName='" + EscapeSqlText(objHashtable["Department"]?.ToString()) + "'";
               if (!String.IsNullOrWhiteSpace(objHashtable["Department"]?.ToString())) DepartmentId = eTime_ExecuteScalarInt(sqlDepartment,"");
               if (IsValidateDepartmentCode && Convert.ToInt16(DepartmentId) == 0)
               {
                   return "Department " + objHashtable["Department"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               if (Convert.ToInt16(DepartmentId) == 0)
               {
                   string sqlIns = "Insert into Departments(Description,DepartmentFName,DepartmentSName,RecordStatus) Values('','" + EscapeSqlText(objHashtable["Department"].ToString()) + "','" + EscapeSqlText(objHashtable["Department"].ToString()) + "',1)";
                    eTime_ExecuteNonQuery(sqlIns,"");
                   objLoggingManagement.InserLog(" imported Departments -" + objHashtable["Department"].ToString(), "0", "0","");
                   DepartmentId = Convert.ToInt16(eTime_ExecuteScalar(sqlDepartment,""));
               }
               objHashtable.Remove("Department");
               objHashtable.Add("DepartmentId", DepartmentId);
               // Categories follow the same find, validate or create sequence, keyed on
               // CategorySName.
               string sqlCategory = "Select CategoryId from Categories where RecordStatus=1 and CategorySName='" + EscapeSqlText(objHashtable["Category"]?.ToString()) + "'";
               if (!String.IsNullOrWhiteSpace(objHashtable["Category"]?.ToString())) CategoryId = eTime_ExecuteScalarInt(sqlCategory,"");
               if (IsValidateDepartmentCode && Convert.ToInt16(CategoryId) == 0)
               {
                   return "Category " + objHashtable["Category"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               if (Convert.ToInt16(CategoryId) == 0)
               {
                   // A created category gets the imported name as both name and short name. Every
                   // other rule column is filled from fixed literals in this statement.
                   string sqlInsert = "Insert Into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsDeductBreakHourFromD,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsCHalfForLessD_P,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus,ForSinglePunch,ConsiderWP_HPInOT) values('" + EscapeSqlText(objHashtable["Category"].ToString()) + "','" + EscapeSqlText(objHashtable["Category"].ToString()) + "','Total Duration - Shift Hours','10',False,'20',False,'10','20',False,False,'Saturday',False,'Sunday','1,2,3,4,5,',False,False,False,False,'0',False,'0',False,'0',False,'0',False,False,False,False,'Half Day','3',False,'0',False,'0','1','In punch + 1 mins',False)";
                    eTime_ExecuteNonQuery(sqlInsert,"");
                    objLoggingManagement.InserLog(" imported Categories -" + objHashtable["Category"].ToString(), "0", "0","");
                   CategoryId = Convert.ToInt16(eTime_ExecuteScalar(sqlCategory,""));
               }
               objHashtable.Remove("Category");
               objHashtable.Add("CategoryId", CategoryId);
               // The lookup runs before the blank check. A blank Location still returns the
               // "Please enter location" message; it is not treated as not found.
               string sqlLocation = "SELECT LocationId FROM Locations Where LocationName='" + EscapeSqlText(objHashtable["Location"].ToString()) + "'";
               int Location = eTime_ExecuteScalarInt(sqlLocation,"");
               if (String.IsNullOrWhiteSpace(objHashtable["Location"].ToString()))
               {
                   return "Please enter location for EmployeeCode - " + EmployeeCode;
               }
               if (IsValidateDepartmentCode && Location == 0)
               {
                   return "Location " + objHashtable["Location"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               // Missing locations are created through AddLocationDesignation, which receives both
               // the location and the designation names. The location is then queried again for
               // its id.
               if (Location == 0)
               {
                   AddLocationDesignation(objHashtable["Location"].ToString(),objHashtable["Designation"].ToString());
                   sqlLocation = "SELECT LocationId FROM Locations Where LocationName='" + EscapeSqlText(objHashtable["Location"].ToString()) + "'";
                   Location = eTime_ExecuteScalarInt(sqlLocation,"");
               }
               // Location keeps its key name but now holds the numeric id. The hand-built insert
               // writes this id as text through Location2.
               objHashtable.Remove("Location");
               objHashtable.Add("Location", Location);

               // Designation follows the same sequence as Location: lookup, blank check,
               // validation, then creation through AddLocationDesignation and a re-query.
               string sqlDesignation = "SELECT DesignationId FROM Designations Where DesignationsName='" + EscapeSqlText(objHashtable["Designation"].ToString()) + "'";
               int Designation = eTime_ExecuteScalarInt(sqlDesignation,"");
               if (String.IsNullOrWhiteSpace(objHashtable["Designation"].ToString()))
               {
                   return "Please enter Designation for EmployeeCode - " + EmployeeCode;
               }
               if (IsValidateDepartmentCode && Designation == 0)
               {
                   return "designation " + objHashtable["Designation"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               if (Designation == 0)
               {
                   AddLocationDesignation(objHashtable["Location"].ToString(),objHashtable["Designation"].ToString());
                   sqlDesignation = "SELECT DesignationId FROM Designations Where DesignationsName='" + EscapeSqlText(objHashtable["Designation"].ToString()) + "'";
                   Designation = eTime_ExecuteScalarInt(sqlDesignation,"");
               }
               objHashtable.Remove("Designation");
               objHashtable.Add("Designation", Designation);

               // Grade has no blank check. An empty name is looked up and, when it is not found
               // and validation is off, it is inserted with empty GradeName and GradeCode.
               string sqlGrade = "SELECT GradeId FROM Grade Where GradeName='" + EscapeSqlText(objHashtable["Grade"].ToString()) + "'";
               int Grade = eTime_ExecuteScalarInt(sqlGrade,"");
               if (IsValidateDepartmentCode && Grade == 0)
               {
                   return "Grade " + objHashtable["Grade"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               if (Grade == 0)
               {
                   string sqlStr1 = "INSERT INTO Grade( GradeName, GradeCode) VALUES ('" + EscapeSqlText(objHashtable["Grade"].ToString()) + "','" + EscapeSqlText(objHashtable["Grade"].ToString()) + "')";
                    eTime_ExecuteNonQuery(sqlStr1,"");
                   string sqlGrade1 = "Select GradeId from Grade Where GradeName='" + EscapeSqlText(objHashtable["Grade"].ToString()) + "'";
                   Grade = eTime_ExecuteScalarInt(sqlGrade1,"");
               }
               objHashtable.Remove("Grade");
               objHashtable.Add("Grade", Grade);

               // Team follows the Grade pattern, with the name used as both TeamName and TeamCode
               // for a new row.
               string sqlTeam = "SELECT TeamId FROM Team Where TeamName='" + EscapeSqlText(objHashtable["Team"].ToString()) + "'";
               int Team = eTime_ExecuteScalarInt(sqlTeam,"");
               if (IsValidateDepartmentCode && Team == 0)
               {
                   return "Team " + objHashtable["Team"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               if (Team == 0)
               {
                   string sqlStr1 = "INSERT INTO Team( TeamName, TeamCode) VALUES ('" + EscapeSqlText(objHashtable["Team"].ToString()) + "','" + EscapeSqlText(objHashtable["Team"].ToString()) + "')";
                    eTime_ExecuteNonQuery(sqlStr1,"");
                   string sqlTeam1 = "Select TeamId from Team Where TeamName='" + EscapeSqlText(objHashtable["Team"].ToString()) + "'";
                   Team = eTime_ExecuteScalarInt(sqlTeam1,"");
               }
               objHashtable.Remove("Team");
               objHashtable.Add("Team", Team);

               // Employment type follows the same pattern. The hashtable key is spelled
               // EmployementType and is kept as a key holding the id.
               string sqlEmplyement = "SELECT EMPLOYMENTTYPEId FROM EMPLOYMENTTYPE Where EmploymentTypeName='" + EscapeSqlText(objHashtable["EmployementType"].ToString()) + "'";
               int EmployementType = eTime_ExecuteScalarInt(sqlEmplyement,"");
               if (IsValidateDepartmentCode && EmployementType == 0)
               {
                   return "EmployementType " + objHashtable["EmployementType"].ToString() + " is not exists for EmployeeCode - " + EmployeeCode;
               }
               if (EmployementType == 0)
               {
                   string sqlStr1 = "INSERT INTO EMPLOYMENTTYPE( EMPLOYMENTTYPEName, EMPLOYMENTTYPECode) VALUES ('" + EscapeSqlText(objHashtable["EmployementType"].ToString()) + "','" + EscapeSqlText(objHashtable["EmployementType"].ToString()) + "')";
                    eTime_ExecuteNonQuery(sqlStr1,"");
                   string sqlEmplyement1 = "Select EMPLOYMENTTYPEId from EMPLOYMENTTYPE Where EmploymentTypeName='" + EscapeSqlText(objHashtable["EmployementType"].ToString()) + "'";
                   EmployementType = eTime_ExecuteScalarInt(sqlEmplyement1,"");
               }
               objHashtable.Remove("EmployementType");
               objHashtable.Add("EmployementType", EmployementType);
               // The insert-or-update decision is made on the device code among active records
               // (RecordStatus=1). A match means update. Count1 holds the id found for the same
               // EmployeeCode, not a count.
               string str = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"]?.ToString()) + "' and RecordStatus=1";
               string str1 = "Select EmployeeId from Employees where EmployeeCode='" + EscapeSqlText(objHashtable["EmployeeCode"]?.ToString()) + "'";
               int AccountID = eTime_ExecuteScalarInt(str,"");
                int Count1 = eTime_ExecuteScalarInt(str1,"");

               // The code is rejected when it already exists but no active record uses this device
               // code. For example, if code E10 exists under a different device code, importing
               // E10 with a new device code returns this message.
               if (AccountID == 0 && Count1 > 0)
               {
                   return "Selected Employee Code " + objHashtable["EmployeeCode"].ToString() + " is already exists.";
               }
               // Reporting managers are taken out of the hashtable before any insert or update
               // command is built. They are applied after the employee row is saved, once the
               // employee's id is known.
               var managercode = "";
               if (objHashtable["ReportingManagerList"] != null && objHashtable["ReportingManagerList"].ToString().Trim() !="")
               {
                    managercode = objHashtable["ReportingManagerList"].ToString();
               }
               if (objHashtable["ReportingManagerList"] != null)
               {
                   objHashtable.Remove("ReportingManagerList");
               }
               if (Convert.ToInt32(AccountID) == 0)
               {
                   // The capacity check runs only when a new employee would be added; updates are
                   // not limited by it.
                   if (IsMaxEmployeeCapacityExhausted())
                   {
                       return "Employee Count is more than defined Capacity. Defined Capacity  " + objSessionSystemUser.MaxEmployeeCapacity.ToString() + " and ActivEmployeecount " + objSessionSystemUser.ActivEmployeecount.ToString() + ". Please contact to sales@vendor.example";
                   }
                   string EmployeeCodeString = string.Empty;
                   string EmployeeCodeNumeric = "0";
                   // Fills EmployeeCodeString and EmployeeCodeNumeric from the employee code. They
                   // are stored as StringCode and NumericCode on both the insert and update paths.
                   CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCode"].ToString(), ref EmployeeCodeString, ref EmployeeCodeNumeric);
                   string Location2 = "";
                   Location2 = Location.ToString();
                   string sqlIns = "";
                   // Four hand-built inserts differ in two ways. On SQL Server the EmployeeName
                   // literal has the N prefix. The LoginPassword column is included only when that
                   // key is present and not null.
                   if(DatabaseGlobal.DatabaseType== "SQL Server")
                   {
                       // Without all-details mode, only a fixed set of columns is written. Master
                       // ids come from the local variables, and several columns get fixed
                       // literals: ShiftType 'Single Shift in a Day', RecordStatus '1', empty
                       // address and family fields.
                       if(!IsImportEmployeeallDetails)
                       {
                           if(objHashtable["LoginPassword"]==null)
                           {
                        sqlIns = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId,LastModifiedBy,LastUpdatedOn,BiometricCardNumber)" +
                       " Values(''," + DepartmentId.ToString() + "," + CompanyId.ToString() + "," + CategoryId.ToString() + ",'" + EscapeSqlText(objHashtable["Status"].ToString()) + "',''," +
                       "'" + EscapeSqlText(objHashtable["DOC"].ToString()) + "','" + Grade.ToString() + "','','" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "','" + EscapeSqlText(objHashtable["DOR"].ToString()) + "','" + EscapeSqlText(objHashtable["DOJ"].ToString()) + "','" + EscapeSqlText(objHashtable["Gender"].ToString()) + "','','',''," +
                       "N'" + EscapeSqlText(objHashtable["EmployeeName"].ToString()) + "','','" + Designation.ToString() + "',#" + EscapeSqlText(objHashtable["DOB"].ToString()) + "#,'" + Team.ToString() + "','" + EscapeSqlText(objHashtable["EmployeeCode"].ToString()) + "','" + EmployementType.ToString() + "','',0,0,-1," +
                       "'Single Shift in a Day','1','" + EscapeSqlText(EmployeeCodeString) + "','" + EscapeSqlText(EmployeeCodeNumeric) + "','" + EscapeSqlText(objHashtable["UIDNo"].ToString()) + "','" + EscapeSqlText(objHashtable["PANNo"].ToString()) + "','" + EscapeSqlText(objHashtable["VoterIdNo"].ToString()) + "'," + HolidayGroup1.ToString() + ",'" + Location2 + "'," +
                       ShiftGroupId1.ToString() + ",'" + EscapeSqlText(objHashtable["LastModifiedBy"].ToString()) + "','" + EscapeSqlText(objHashtable["LastUpdatedOn"].ToString()) + "','" + EscapeSqlText(cardno) + "')";
                    }
                    else 
                    {
                        sqlIns = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId,LastModifiedBy,LastUpdatedOn,BiometricCardNumber,LoginPassword)" +
                       " Values(''," + DepartmentId.ToString() + "," + CompanyId.ToString() + "," + CategoryId.ToString() + ",'" + EscapeSqlText(objHashtable["Status"].ToString()) + "',''," +
                       "'" + EscapeSqlText(objHashtable["DOC"].ToString()) + "','" + Grade.ToString() + "','','" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "','" + EscapeSqlText(objHashtable["DOR"].ToString()) + "','" + EscapeSqlText(objHashtable["DOJ"].ToString()) + "','" + EscapeSqlText(objHashtable["Gender"].ToString()) + "','','',''," +
                       "N'" + EscapeSqlText(objHashtable["EmployeeName"].ToString()) + "','','" + Designation.ToString() + "',#" + EscapeSqlText(objHashtable["DOB"].ToString()) + "#,'" + Team.ToString() + "','" + EscapeSqlText(objHashtable["EmployeeCode"].ToString()) + "','" + EmployementType.ToString() + "','',0,0,-1," +
                       "'Single Shift in a Day','1','" + EscapeSqlText(EmployeeCodeString) + "','" + EscapeSqlText(EmployeeCodeNumeric) + "','" + EscapeSqlText(objHashtable["UIDNo"].ToString()) + "','" + EscapeSqlText(objHashtable["PANNo"].ToString()) + "','" + EscapeSqlText(objHashtable["VoterIdNo"].ToString()) + "'," + HolidayGroup1.ToString() + ",'" + Location2 + "'," +
                       ShiftGroupId1.ToString() + ",'" + EscapeSqlText(objHashtable["LastModifiedBy"].ToString()) + "','" + EscapeSqlText(objHashtable["LastUpdatedOn"].ToString()) + "','" + EscapeSqlText(cardno) + "','" + EscapeSqlText(objHashtable["LoginPassword"].ToString()) + "')";
                    }

                       }
                       else
                       {
                           // All-details mode on SQL Server builds the insert from whatever keys
                           // remain in the hashtable, so the resolved ids added above become
                           // columns. StringCode, NumericCode and BiometricCardNumber are not
                           // added on this path.
                           sqlIns = generateInsertCommand("Employees", objHashtable);
                       }
                   }
                   else
                   {
                       // For any other database type the hand-built inserts are used even in
                       // all-details mode. EmployeeName is written without the N prefix.
                       if (objHashtable["LoginPassword"] == null)
                       {
                        sqlIns = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId,LastModifiedBy,LastUpdatedOn,BiometricCardNumber)" +
                       " Values(''," + DepartmentId.ToString() + "," + CompanyId.ToString() + "," + CategoryId.ToString() + ",'" + EscapeSqlText(objHashtable["Status"].ToString()) + "',''," +
                       "'" + EscapeSqlText(objHashtable["DOC"].ToString()) + "','" + Grade.ToString() + "','','" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "','" + EscapeSqlText(objHashtable["DOR"].ToString()) + "','" + EscapeSqlText(objHashtable["DOJ"].ToString()) + "','" + EscapeSqlText(objHashtable["Gender"].ToString()) + "','','',''," +
                       "'" + EscapeSqlText(objHashtable["EmployeeName"].ToString()) + "','','" + Designation.ToString() + "',#" + EscapeSqlText(objHashtable["DOB"].ToString()) + "#,'" + Team.ToString() + "','" + EscapeSqlText(objHashtable["EmployeeCode"].ToString()) + "','" + EmployementType.ToString() + "','',0,0,-1," +
                       "'Single Shift in a Day','1','" + EscapeSqlText(EmployeeCodeString) + "','" + EscapeSqlText(EmployeeCodeNumeric) + "','" + EscapeSqlText(objHashtable["UIDNo"].ToString()) + "','" + EscapeSqlText(objHashtable["PANNo"].ToString()) + "','" + EscapeSqlText(objHashtable["VoterIdNo"].ToString()) + "'," + HolidayGroup1.ToString() + ",'" + Location2 + "'," +
                       ShiftGroupId1.ToString() + ",'" + EscapeSqlText(objHashtable["LastModifiedBy"].ToString()) + "','" + EscapeSqlText(objHashtable["LastUpdatedOn"].ToString()) + "','" + EscapeSqlText(cardno) + "')";
                    }
                    else 
                    {
                         sqlIns = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId,LastModifiedBy,LastUpdatedOn,BiometricCardNumber,LoginPassword)" +
                       " Values(''," + DepartmentId.ToString() + "," + CompanyId.ToString() + "," + CategoryId.ToString() + ",'" + EscapeSqlText(objHashtable["Status"].ToString()) + "',''," +
                       "'" + EscapeSqlText(objHashtable["DOC"].ToString()) + "','" + Grade.ToString() + "','','" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "','" + EscapeSqlText(objHashtable["DOR"].ToString()) + "','" + EscapeSqlText(objHashtable["DOJ"].ToString()) + "','" + EscapeSqlText(objHashtable["Gender"].ToString()) + "','','',''," +
                       "'" + EscapeSqlText(objHashtable["EmployeeName"].ToString()) + "','','" + Designation.ToString() + "',#" + EscapeSqlText(objHashtable["DOB"].ToString()) + "#,'" + Team.ToString() + "','" + EscapeSqlText(objHashtable["EmployeeCode"].ToString()) + "','" + EmployementType.ToString() + "','',0,0,-1," +
                       "'Single Shift in a Day','1','" + EscapeSqlText(EmployeeCodeString) + "','" + EscapeSqlText(EmployeeCodeNumeric) + "','" + EscapeSqlText(objHashtable["UIDNo"].ToString()) + "','" + EscapeSqlText(objHashtable["PANNo"].ToString()) + "','" + EscapeSqlText(objHashtable["VoterIdNo"].ToString()) + "'," + HolidayGroup1.ToString() + ",'" + Location2 + "'," +
                       ShiftGroupId1.ToString() + ",'" + EscapeSqlText(objHashtable["LastModifiedBy"].ToString()) + "','" + EscapeSqlText(objHashtable["LastUpdatedOn"].ToString()) + "','" + EscapeSqlText(cardno) + "','" + EscapeSqlText(objHashtable["LoginPassword"].ToString()) + "')";

                    }
                   }

                   eTime_ExecuteNonQuery(sqlIns,"");
                   objLoggingManagement.InserLog(" imported Employees -" + objHashtable["EmployeeName"].ToString(), "0", objHashtable["EmployeeCodeInDevice"].ToString(), "");
                   // The new row is read back by EmployeeCode to get the generated EmployeeId and
                   // the stored Gender. Both are needed for the audit row and the leave summary.
                   str = "Select EmployeeId,Gender from Employees where EmployeeCode='" + EscapeSqlText(objHashtable["EmployeeCode"]?.ToString()) + "'";
                   DataTable dtEmployees = eTime_ReturnDataTable(str,"");
                   // This assumes the insert produced a row. An empty table makes Rows[0] throw.
                   DataRow dr = dtEmployees.Rows[0];
                   AccountID = Convert.ToInt32(dr["EmployeeId"]);
                   // The first audit row is written with fixed values: Status 'Working', a
                   // far-future DOR, a placeholder DOB and empty Grade and Team. EffectiveFrom is
                   // set to DOJ, and LastUpdatedOn to the current time formatted as yyyy-MM-dd
                   // HH:mm:ss.
                   string sqlAudIns = "Insert into EmployeesAudit(EmployeeId,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom)" +
                       " Values(" + dr["EmployeeId"].ToString() + ",''," + DepartmentId.ToString() + "," + CompanyId.ToString() + "," + CategoryId.ToString() + ",'Working'," +
                       "'','" + EscapeSqlText(DOC) + "','','','" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "','3000-01-01','" + EscapeSqlText(DOJ) + "','" + EscapeSqlText(objHashtable["Gender"].ToString()) + "','','',''," +
                       "'" + EscapeSqlText(objHashtable["EmployeeName"].ToString()) + "','','" + Designation.ToString() + "',#1900-01-01#,'','" + EscapeSqlText(objHashtable["EmployeeCode"].ToString()) + "','" + EmployementType.ToString() + "','',0,0,-1," +
                       "'Single Shift in a Day','1','" + EscapeSqlText(EmployeeCodeString) + "','" + EscapeSqlText(EmployeeCodeNumeric) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + EscapeSqlText(DOJ) + "#)";
                   eTime_ExecuteNonQuery(sqlAudIns,"");
                   writlog("entrred 4");
                   // The employee is pushed to devices only in the web application.
                   if(IsWebApplication)
                   {
                       AddEmployeeInDevice(Convert.ToInt32(dr["EmployeeId"]));
                   }
                   // Leave balances are set up from the category, gender, DOJ and DOC, with the
                   // same far-future end date as the audit row. The saved DOJ and DOC strings must
                   // parse as dates here, or Convert.ToDateTime throws.
                   UpdateEmployeeLeaveSummary(CategoryId.ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), Convert.ToDateTime(DOJ), Convert.ToDateTime(DOC), Convert.ToDateTime("3000-01-01"), "");
                   writlog("entrred 5");
                   dtEmployees.Dispose();
               }
               else
               {
                   // Update path. Attendance is refreshed for the matched employee here, before
                   // the lock check, and again after the manager step.
                   AttendanceLogDAL objAttendanceLog1 = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                   objAttendanceLog1.UpdateAttendanceEntryForMasterChangesByEmployeeId(AccountID.ToString());
                   if (objHashtable["HolidayGroupCode"] != null) { objHashtable.Remove("HolidayGroupCode"); }
                   string sqlUpd = string.Empty;

                   // EmployeeId is removed from the values so it is not part of the SET list. The
                   // caller's FilterExpression is replaced with a filter on the matched id.
                   objHashtable.Remove("EmployeeId");
                    FilterExpression = " EmployeeId=" + AccountID.ToString();
                   // A blank password is dropped from the hashtable, so no blank value reaches
                   // generateUpdateCommand. A missing key is simply left absent.
                   if (objHashtable["LoginPassword"] != null && String.IsNullOrWhiteSpace(objHashtable["LoginPassword"].ToString()))
                   {
                       objHashtable.Remove("LoginPassword");
                   }
                   // These keys already hold the resolved ids. Setting them again through the
                   // indexer leaves each entry as an id.
                   objHashtable["Location"] = Location;
                   objHashtable["Grade"] = Grade;
                   objHashtable["Team"] = Team;
                   objHashtable["Designation"] = Designation;
                   objHashtable["EmployementType"] = EmployementType;
                   string EmployeeCodeString = string.Empty;
                   string EmployeeCodeNumeric = "0";
                   CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCode"].ToString(), ref EmployeeCodeString, ref EmployeeCodeNumeric);
                   // Added with Add, so a caller that already supplies StringCode, NumericCode or
                   // BiometricCardNumber gets an ArgumentException.
                   objHashtable.Add("StringCode", EmployeeCodeString);
                   objHashtable.Add("NumericCode", EmployeeCodeNumeric);
                   objHashtable.Add("BiometricCardNumber", cardno);
                   AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
                   // Stops the update, before the employee or audit rows are written, when
                   // attendance is locked for this employee over the DOJ to DOR range for its
                   // status.
                   if (objAttMonthDAL.IsAttendanceLocked_ImportExcel(objHashtable["DOJ"].ToString(), objHashtable["DOR"].ToString(), AccountID.ToString(),objHashtable["Status"].ToString()))
                   {
                       return "Attendance is Locked for Employee Code " + objHashtable["EmployeeCode"].ToString();
                   }
                   sqlUpd = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                   // The device push is called before the update statement runs, using the
                   // existing id.
                   if (IsWebApplication)
                   {
                       AddEmployeeInDevice(Convert.ToInt32(AccountID));
                   }
                    eTime_ExecuteNonQuery(sqlUpd,"");
                   objLoggingManagement.InserLog(" imported Employees -" + objHashtable["EmployeeName"].ToString(), "0", objHashtable["EmployeeCodeInDevice"].ToString(), "");
                   writlog("entrred 6");
                   // The same values and filter update EmployeesAudit, so every audit row with
                   // this EmployeeId receives the new values.
                   sqlUpd = generateUpdateCommand("EmployeesAudit", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sqlUpd,"");
                   // LastUpdatedOn is removed after both updates. Since the hashtable belongs to
                   // the caller, the caller no longer sees that key afterwards.
                   objHashtable.Remove("LastUpdatedOn");
               }
               if (!String.IsNullOrWhiteSpace(managercode))
               {
                   // ReportingManagerList holds employee codes separated by semicolons. Each code
                   // is resolved to an id and linked as a Primary reporting manager.
                   string[] arrManagerCode = managercode.Split(';');
                   foreach (string ustr in arrManagerCode)
                   {
                       var Empid = GetEmployeeIdByEmployeeCode(ustr);
                       // Codes that resolve to blank or "0" are skipped without an error, so an
                       // unknown manager code does not fail the import.
                       if(!String.IsNullOrWhiteSpace(Empid) && Empid!="0")
                       {
                            UpdateEmployeeReportingManager(AccountID.ToString(), Empid,true,"0", "Primary");
                       }
                      
                   }
               }
               // AccountID holds either the newly inserted id or the matched id. Attendance
               // entries are refreshed for it so they reflect the new master values.
               if (AccountID.ToString() != "0")
               {
                   AttendanceLogDAL objAttendanceLog = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                   objAttendanceLog.UpdateAttendanceEntryForMasterChangesByEmployeeId(AccountID.ToString());
               }
           }
           // An empty string is the success signal; every failure above returns a non-empty
           // message instead.
           return "";
       }
    }
}
