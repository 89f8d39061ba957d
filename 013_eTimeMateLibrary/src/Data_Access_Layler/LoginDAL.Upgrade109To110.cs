/*
 * Upgrades a database schema from the 10.9 release to 10.10, as one step of the LoginDAL partial
 * class. The method acts only when the version held on the passed MasterDetail contains the 10.9
 * text. It picks an SQL dialect from the shared DatabaseGlobal.DatabaseType and sends each schema
 * change as its own statement. The SQL Server path also seeds lookup rows and permission entries.
 * Every completed run ends by writing the 10.10 version to MasterSettings and to the caller's
 * object, so a repeated call finds no 10.9 text and changes nothing.
 */
using System;
using ClosedXML.Excel;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using NCalc;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {


        


        #region OfficueSuite109to110

        /// <summary>
        /// objMasterDetail is passed by ref. Its Version decides whether any work happens, and it
        /// receives the new version at the end so the caller's copy matches the database. The
        /// return value is an empty string on every path that completes. A call outside the wrapped
        /// helpers and outside a local try block can throw. That exception leaves this method
        /// before the version update at the end, so the stored version stays at 10.9.
        /// </summary>
        private string OfficueSuite109to110(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            // One buffer is reused for every statement. Each assignment replaces the previous text
            // before it is executed, so statements never accumulate or run twice through this
            // variable.
            string strSql = string.Empty;
            // This is a substring test rather than an equality test. A stored version that holds
            // the 10.9 text enters the block. Once the block rewrites it to the 10.10 text the
            // test fails, because that text does not contain the 10.9 text. Any other version
            // skips straight to the empty return.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.9"))
            {
                // This comparison is exact and case-sensitive, unlike the Oracle test further
                // down, which lowercases first. Jet SQL runs one statement per command, so every
                // change below is a separate call.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // AUTOINCREMENT with Not Null Primary key gives each travel request a
                    // generated key. IsApproved is held as an int flag, and ApprovedDeclineOn
                    // records when the decision was made. The Text(250) description is narrower
                    // than the varchar(2000) used for the same column in the SQL Server path.
                    strSql = "create table Proll_EmployeeTravelRequest(EmployeeTravelRequestID AUTOINCREMENT Not Null Primary key," +
                                         "EmployeeId int," +
                                         "TripName Text(250)," +
                                         "TripFromDate DateTime," +
                                         "TripToDate DateTime," +
                                         "TripDescription Text(250)," +
                                         "IsApproved int," +
                                         "AppliedOn DateTime," +
                                         "ApprovedDeclineOn DateTime," +
                                         "ApprovedBy Text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // This adds a nullable int to expense claims so a claim can point at a travel
                    // request. Rows that already exist get null in the new column.
                    strSql = "alter table proll_EmployeeExpenseClaim Add EmployeeTravelRequestID int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // ExpensePolicy_SubCategory, created next, refers to this table only through a
                    // plain ExpensePolicyId int. No constraint ties the two tables together.
                    strSql = "create table Proll_ExpensePolicy(ExpensePolicyId AUTOINCREMENT Not Null Primary key," +
                                        "ExpensePolicyName Text(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The limits are float here, so a value such as 150.5 keeps its fraction. The
                    // SQL Server path declares the same columns as Decimal(10,0), which holds
                    // whole numbers only.
                    strSql = "create table ExpensePolicy_SubCategory(ExpensePolicy_SubCategoryId AUTOINCREMENT Not Null Primary key," +
                                        "ExpensePolicyId int," +
                                        "ExpenseSubCategoryId int," +
                                        "PerInstanceLimit float," +
                                        "PerMonthLimit float)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // A single int column on Employees means each employee can point at one
                    // expense policy at most.
                    strSql = "alter table Employees Add ExpensePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Approval is tracked per role. For each of the four approvers the table holds
                    // an approved flag, the approver's id, remarks and a last-modified time.
                    // Amount is Decimal(10,0), which holds up to ten digits and no fractional
                    // part.
                    strSql = "create table Proll_EmployeeExpenseApprover(EmployeeExpenseApproverId AUTOINCREMENT Not Null Primary key," +
                                            "EmployeeId int," +
                                            "ExpenseSubCategoryId int," +
                                            "InvoiceNumber text(50)," +
                                            "Amount Decimal(10,0)," +
                                            "InvoiceDate DateTime," +
                                            "IsPrimaryManagerApproved int," +
                                            "IsSecondaryApproved int," +
                                            "IsCompanyHeadApproved int," +
                                            "IsDepartmentHeadApproved int," +
                                            "PrimaryManagerId int," +
                                            "SecondaryManagerId int," +
                                            "CompanyHeadId int," +
                                            "DepartmentHeadId int," +
                                            "PrimaryManagerRemarks text(250)," +
                                            "SecondaryManagerRemarks text(250)," +
                                            "CompanyHeadRemarks text(250)," +
                                            "DepartmentHeadRemarks text(250)," +
                                            "PrimaryManagerLastModified DateTime," +
                                            "SecondaryManagerLastModified DateTime," +
                                            "CompanyHeadLastModified DateTime," +
                                            "DepartmentHeadLastModified DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Adds room for a licence key string of up to 200 characters on the settings
                    // table.
                    strSql = "alter table MasterSettings Add GeoFencingLicenseKey text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Both new DeviceLogs columns are added in one ALTER statement, with the
                    // temperature as a float and its state as an int.
                    strSql = "alter table DeviceLogs add Temperature float, TemperatureState int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // memo is Access long text, which is not bound by the 255-character limit of
                    // Text(n). SQL Server and Oracle use a 500-character column for FaceId
                    // instead.
                    strSql = "alter table UsersFP add FaceId memo";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The recurring late and early absence values are stored as float on
                    // Categories.
                    strSql = "alter table Categories add RecurringLateAbsentValue float,RecurringEarlyAbsentValue float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Four role flags are added to Employees, and the next statement adds the same
                    // four to Employeesaudit. This keeps these columns matched between the two
                    // tables, so a change to one should be repeated on the other.
                    strSql = "alter table Employees add IsHRManager int,IsFinanceManager int,IsAdminManager int,IsOperationManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table Employeesaudit add IsHRManager int,IsFinanceManager int,IsAdminManager int,IsOperationManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Links each employee to at most one exit policy through a plain int. The
                    // audit table gets the same column next.
                    strSql = "alter table Employees add ExitPolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table Employeesaudit add ExitPolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // memo is used so the stored URL is not cut at 255 characters.
                    strSql = "alter table MasterSettings add ApplicationURL memo";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table Categories add RecurringLateAbsentValue float,RecurringEarlyAbsentValue float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // identity(1,1) numbers rows from 1 in steps of 1, so the first policy gets 1
                    // and the next gets 2. Tables are created under the dbo schema.
                    strSql = "create table dbo.Proll_ExpensePolicy(ExpensePolicyId int  identity(1,1)," +
                                       "ExpensePolicyName varchar(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // TripDescription allows 2000 characters here, against 250 in the Access
                    // version of the table.
                    strSql = "create table dbo.Proll_EmployeeTravelRequest(EmployeeTravelRequestID int  identity(1,1)," +
                                       "EmployeeId int," +
                                       "TripName varchar(250)," +
                                       "TripFromDate DateTime," +
                                       "TripToDate DateTime," +
                                       "TripDescription varchar(2000)," +
                                       "IsApproved int," +
                                       "AppliedOn DateTime," +
                                       "ApprovedDeclineOn DateTime," +
                                       "ApprovedBy varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Existing expense claims get null for the new travel request link.
                    strSql = "alter table proll_EmployeeExpenseClaim Add EmployeeTravelRequestID int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Decimal(10,0) stores whole numbers only. SQL Server rounds on conversion, so
                    // a limit entered as 150.50 is stored as 151, while the Access float column
                    // keeps 150.5.
                    strSql = "create table dbo.ExpensePolicy_SubCategory(ExpensePolicy_SubCategoryId int  identity(1,1)," +
                                        "ExpensePolicyId int," +
                                        "ExpenseSubCategoryId int," +
                                        "PerInstanceLimit Decimal(10,0)," +
                                        "PerMonthLimit  Decimal(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // varchar(200) holds up to 200 characters of key text.
                    strSql = "alter table MasterSettings Add GeoFencingLicenseKey varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // As in the Access path, each employee can reference one expense policy.
                    strSql = "alter table Employees Add ExpensePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // This table has the same layout as the Access approver table, with varchar in
                    // place of text. Amount is Decimal(10,0), so values are whole numbers of up to
                    // ten digits.
                    strSql = "create table dbo.Proll_EmployeeExpenseApprover(EmployeeExpenseApproverId int  identity(1,1)," +
                                            "EmployeeId int," +
                                            "ExpenseSubCategoryId int," +
                                            "InvoiceNumber varchar(50)," +
                                            "Amount Decimal(10,0)," +
                                            "InvoiceDate DateTime," +
                                            "IsPrimaryManagerApproved int," +
                                            "IsSecondaryApproved int," +
                                            "IsCompanyHeadApproved int," +
                                            "IsDepartmentHeadApproved int," +
                                            "PrimaryManagerId int," +
                                            "SecondaryManagerId int," +
                                            "CompanyHeadId int," +
                                            "DepartmentHeadId int," +
                                            "PrimaryManagerRemarks varchar(250)," +
                                            "SecondaryManagerRemarks varchar(250)," +
                                            "CompanyHeadRemarks varchar(250)," +
                                            "DepartmentHeadRemarks varchar(250)," +
                                            "PrimaryManagerLastModified DateTime," +
                                            "SecondaryManagerLastModified DateTime," +
                                            "CompanyHeadLastModified DateTime," +
                                            "DepartmentHeadLastModified DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");



                    // The table holds reminder day counts before and after a review, one pair for
                    // employees and one for managers. The month lists for each review cycle are
                    // stored as free text of up to 250 characters.
                    strSql = "create table dbo.Perform_MasterSettings(Perform_MasterSettingsId int  identity(1,1)," +
                                    "RemindBeforeEmployee int," +
                                    "RemindAfterEmployee  int," +
                                    "RemindBeforeManager  int," +
                                    "RemindAfterManager  int," +
                                    "MonthlyCycleMonth  varchar(250)," +
                                    "QuartelyCycleMonth   varchar(250)," +
                                    "SemiAnnualCycleMonth varchar(250)," +
                                    "AnnualCycleMonth varchar(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // The table is created and seeded with the plain call inside a local try
                    // block. If any statement throws, for example a CREATE rejected because the
                    // table already exists, the remaining inserts are skipped and the catch
                    // discards the exception. This way seed rows are only added together with a
                    // successful create, and the upgrade moves on to the next step.
                    try
                    {
                        // Ten label columns hold the text for each point on the scale.
                        // TotalStarNumber records how many of those points a row uses.
                        string strRatingScaleSql = "create table dbo.Perform_RatingScale(RatingScaleId int  identity(1,1)," +
                                        "ScaleName  varchar(50)," +
                                        "Point1Scale   varchar(50)," +
                                        "Point2Scale  varchar(50)," +
                                        "Point3Scale  varchar(50)," +
                                        "Point4Scale  varchar(50)," +
                                        "Point5Scale  varchar(50)," +
                                        "Point6Scale  varchar(50)," +
                                        "Point7Scale  varchar(50)," +
                                        "Point8Scale  varchar(50)," +
                                        "Point9Scale  varchar(50)," +
                                        "Point10Scale  varchar(50)," +
                                        "TotalStarNumber int)";
                        eTime_ExecuteNonQuery(strRatingScaleSql, "");

                        // Tracing one row: the 3-point scale fills Point1Scale to Point3Scale and
                        // sets TotalStarNumber to 3. Point4Scale to Point10Scale are left null, so
                        // a reader should use only the first TotalStarNumber labels.
                        strRatingScaleSql = "insert into Perform_RatingScale(ScaleName,Point1Scale,Point2Scale,Point3Scale,TotalStarNumber)" +
                                       " values('3 point rating scale','Bad','Good','Best',3)";
                        eTime_ExecuteNonQuery(strRatingScaleSql, "");


                        // The 4-point scale follows the same pattern, with four labels and
                        // TotalStarNumber set to 4.
                        strRatingScaleSql = "insert into Perform_RatingScale(ScaleName,Point1Scale,Point2Scale,Point3Scale,Point4Scale,TotalStarNumber)" +
                                       " values('4 point rating scale','Bad','Average','Good','Best',4)";
                        eTime_ExecuteNonQuery(strRatingScaleSql, "");



                        strRatingScaleSql = "insert into Perform_RatingScale(ScaleName,Point1Scale,Point2Scale,Point3Scale,Point4Scale,Point5Scale,TotalStarNumber)" +
                                       " values('5 point rating scale','Bad','Average','Best','Better','Excellent',5)";
                        eTime_ExecuteNonQuery(strRatingScaleSql, "");



                        // Seven labels are filled here and TotalStarNumber is 7, so Point8Scale to
                        // Point10Scale stay null.
                        strRatingScaleSql = "insert into Perform_RatingScale(ScaleName,Point1Scale,Point2Scale,Point3Scale,Point4Scale,Point5Scale,Point6Scale,Point7Scale,TotalStarNumber)" +
                                       " values('7 point rating scale','very bad','need to improve a lot','very bad','good','best','better','excellent',7)";
                        eTime_ExecuteNonQuery(strRatingScaleSql, "");


                        // The only seeded scale that fills all ten label columns, with
                        // TotalStarNumber set to 10.
                        strRatingScaleSql = "insert into Perform_RatingScale(ScaleName,Point1Scale,Point2Scale,Point3Scale,Point4Scale,Point5Scale,Point6Scale,Point7Scale,Point8Scale,Point9Scale,Point10Scale,TotalStarNumber)" +
                                       " values('10 point rating scale','need to improve a lot','need to work Personality','Need to improve your skills','Okay Performance'" +
                                         ",'you can still improve for better','good performance','good','best','better','excellent',10)";
                        eTime_ExecuteNonQuery(strRatingScaleSql, "");
                    }
                    catch (Exception ex)
                    {

                    }


                    // This block uses the same create-then-seed pattern as the rating scales. A
                    // failed create skips all 39 competency inserts instead of adding them a
                    // second time.
                    try
                    {
                        // CompetencyName allows 50 characters and CompetencyDescription allows
                        // 250. Questionnaire rows refer to these rows through their own
                        // CompetencyRepositaryId column.
                        strSql = "create table dbo.Perform_CompetencyRepositary(CompetencyRepositaryId int  identity(1,1)," +
                                       "CompetencyName  varchar(50)," +
                                       "CompetencyDescription   varchar(250))";
                        eTime_ExecuteNonQuery(strSql, "");

                        // On a freshly created table, identity numbers the competencies in insert
                        // order, so this row gets id 1 and the last insert gets 39. Reordering
                        // these inserts changes which id each competency receives.
                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                         " values('Accountability for Others','being responsible for the consequences of the actions of those whom manage')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                         " values('Accurate Listening','an openness to people and a willingness to hear what others are saying')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Aesthetic','Motivated by balanced, creative self-expression, beauty and nature')";
                        eTime_ExecuteNonQuery(strSql, "");

                        // From here on, each seeded description repeats the competency name.
                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Analysis of Data','Analysis of Data')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Attention to Detail','Attention to Detail')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Attitude toward Honesty','Attitude toward Honesty')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Attitude toward Others','Attitude toward Others')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Collaboration','Collaboration')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Commitment to the Job','Commitment to the Job')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Competitiveness','Competitiveness')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Correcting Others','Correcting Others')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Creativity','Creativity')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Customer Oriented','Customer Oriented')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Developing Others','Developing Others')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Emotional Control','Emotional Control')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Enjoyment of the Job','Enjoyment of the Job')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Evaluating Others','Evaluating Others')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Following Directions','Following Directions')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Handling Stress','Handling Stress')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Human Awareness','Human Awareness')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Initiative','Initiative')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Integrity','Integrity')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Internal Self Control','Internal Self Control')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Job Ethic','Job Ethic')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Meeting Standards','Meeting Standards')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('People Reading','People Reading')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Performance','Performance')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Practical Thinking','Practical Thinking')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Project Scheduling','Project Scheduling')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Results Orientation','Results Orientation')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Role Awareness','Role Awareness')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Self Confidence','Self Confidence')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Self Management','Self Management')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Self Improvement','Self Improvement')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Sense of Timing','Sense of Timing')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Urgency','Urgency')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Versatility','Versatility')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Using Common Sense','Using Common Sense')";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription)" +
                                        " values('Social','Social')";
                        eTime_ExecuteNonQuery(strSql, "");

                    }
                    catch (Exception ex)
                    {

                    }



                    // The review structure records which parties take part: the employee reviewing
                    // themselves, managers (primary and secondary) and direct reportees. It also
                    // stores how many days each party's form stays open, the day the form opens,
                    // and whether manager or employee input is made anonymous.
                    strSql = "create table dbo.Perform_ReviewStructure(ReviewStructureId  int  identity(1,1)," +
                                    "ReviewStructureName varchar(50)," +
                                    "ReviewPeroid varchar(50)," +
                                    "IsEmployeeReviewHimself  int," +
                                    "NumberOfDaysFormCloseEmployee   int," +
                                    "IsManagerReviewEmployee   int," +
                                    "IsIncludePrimaryManager int," +
                                    "IsIncludeSecondaryManager  int," +
                                    "NumberOfDaysFormCloseManager int," +
                                    "IsDirectEmployeeReviewManager  int," +
                                    "NumberOfDaysFormCloseDirectReportee int," +
                                   "FormOpenDay int," +
                                    "IsMakeAnnonymousManager int," +
                                    "IsMakeAnnonymousEmployee int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");



                    // A review form ties one structure to company, department, category, location
                    // and designation ids. It also holds the review start and the period it
                    // covers, all as plain columns.
                    strSql = "create table dbo.Perform_ReviewForm(ReviewFormId  int  identity(1,1)," +
                                   "ReviewFormName  varchar(50)," +
                                   "ReviewStructureId   int," +
                                   "ReviewFormStatus  varchar(50)," +
                                   "CompanyId int," +
                                   "DepartmentId int," +
                                   "CategoryId int," +
                                   "LocationId int," +
                                   "DesignationId int," +
                                   "ReviewStartMonth DateTime," +
                                   "ReviewPeriodBeginMonth DateTime," +
                                   "ReviewPeriodEndMonth DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");



                    // Each question can belong to a competency and can use one of the rating
                    // scales through RatingScaleId. Weightage is decimal(10,2), so two decimal
                    // places are kept. The IsBelongTo flags choose which participants answer the
                    // question, and whether it counts toward the total rating.
                    strSql = "create table dbo.Perform_ReviewFormQuestionaire(ReviewFormQuestionaireId   int  identity(1,1)," +
                                   "ReviewFormId    int," +
                                   "QuestionTitle   varchar(250)," +
                                   "CompetencyRepositaryId  int," +
                                   "Question varchar(500)," +
                                   "QuestionDescription  varchar(500)," +
                                   "IsBelongToTotalRating int," +
                                   "Weightage decimal(10,2)," +
                                   "RatingScaleId int," +
                                   "IsBelongToSelf int," +
                                   "IsBelongtoManager int," +
                                   "IsBelongToDirectReportee int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");



                    // Answers are stored one per question, employee and participant type.
                    // GivenRating is Decimal(4,2), so it can hold values up to 99.99.
                    strSql = "create table dbo.Perform_EmployeesPerformReview(EmployeesPerformReviewId   int  identity(1,1)," +
                                    "ReviewFormId int," +
                                   "ReviewFormQuestionaireId   int," +
                                   "GivenRating   Decimal(4,2)," +
                                   "Description  varchar(500)," +
                                   "EmployeeId  int," +
                                    "ManagerId int," +
                                   "ParticipantType  varchar(50)," +
                                   "LastUpdatedon DateTime," +
                                   "ReviewPeroidFromDate DateTime," +
                                   "ReviewPeroidToDate DateTime" +
                                   ")";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // These are the same DeviceLogs columns as in the Access path, with the state
                    // as an int.
                    strSql = "alter table DeviceLogs add Temperature float, TemperatureState int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // FaceId is varchar(500) here rather than the long text type used for Access.
                    strSql = "alter table UsersFP add FaceId varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The same four role flags are added to Employees and then to Employeesaudit,
                    // keeping the two tables matched.
                    strSql = "alter table Employees add IsHRManager int,IsFinanceManager int,IsAdminManager int,IsOperationManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table Employeesaudit add IsHRManager int,IsFinanceManager int,IsAdminManager int,IsOperationManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table Employees add ExitPolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table Employeesaudit add ExitPolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // varchar(max) holds URL text of any practical length.
                    strSql = "alter table MasterSettings add ApplicationURL varchar(max)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // decimal(4,2) holds values from -99.99 to 99.99 with two decimals. For
                    // example, 1.5 is stored as 1.50, and SQL Server rounds 2.345 to 2.35.
                    strSql = "alter table Categories add RecurringLateAbsentValue decimal(4,2),RecurringEarlyAbsentValue decimal(4,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The exit tables are dropped only when ExitPolicy has zero rows, so an empty
                    // earlier layout is replaced by the definitions below. When policies already
                    // exist the drops are skipped and existing data is kept. In that case the
                    // CREATE statements that follow meet tables that already exist.
                    strSql = "Select count(*) from ExitPolicy";
                    if (eTime_ExecuteScalarIntWithTryCatch(strSql, "") == 0)
                    {
                        // Four tables are removed together so the whole exit group is rebuilt with
                        // the columns defined below.
                        strSql = "drop table ExitPolicy";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                        strSql = "drop table ExitPolicyExitQuestion";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                        strSql = "drop table EmployeeExitQuestion";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                        strSql = "drop table EmployeeExitWorkFlow";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    }


                    // NoticePeriodDays is the default notice length. The flags state whether the
                    // employee or the manager may start a resignation or ask for a different
                    // notice length, and which manager roles must approve.
                    strSql = "create table dbo.ExitPolicy(ExitPolicyId   int  identity(1,1)," +
                                    "ExitPolicyName varchar(50)," +
                                    "NoticePeriodDays int," +
                                    "IsEmployeeInitiateResignation   int," +
                                    "IsManagerInitiateResignation int," +
                                    "IsEmpRequestChangeNoticeDays int," +
                                    "IsManagerRequestChangeNoticeDays   int," +
                                    "IsHRManagerApprovalRequired int," +
                                    "IsFinanceManagerApprovalRequired int," +
                                    "IsOperationManagerApprovalRequired int," +
                                    "LastCreatedModifiedBy varchar(50)," +
                                    "CreatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // A link table that pairs policies with questions by id, so one question can
                    // serve several policies.
                    strSql = "create table dbo.ExitPolicyExitQuestion(ExitPolicyExitQuestionId   int  identity(1,1)," +
                                    "ExitPolicyId int, ExitQuestionId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Holds one answer per employee and question within a given exit workflow.
                    // Answers can be up to 1000 characters.
                    strSql = "create table dbo.EmployeeExitQuestion(EmployeeExitQuestionId   int  identity(1,1)," +
                                    "EmployeeExitWorkFlowId int,ExitQuestionId int, EmployeeId int,ExitQuestionAnswer varchar(1000)," +
                                    "UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // The workflow stores the submission date and the planned, revised and actual
                    // last day and notice length. For each approving role it stores a flag,
                    // remarks and a time: HR, finance, admin, operations and primary manager.
                    strSql = "create table dbo.EmployeeExitWorkFlow(EmployeeExitWorkFlowId   int  identity(1,1)," +
                                    "EmployeeId int,ResignationSubmittedOn DateTime,LastWorkingDay DateTime," +
                                    "RevisedNoticePeriodDays int,ActualLastWorkingDay DateTime,ActualNoticePeriodDays int," +
                                    "IsHRManagerApproved   int,HRManagerRemarks varchar(500),HRManagerApprovedDateTime DateTime," +
                                    "IsFincanceManagerApproved   int,FincanceManagerRemarks varchar(500),FincanceManagerApprovedDateTime DateTime," +
                                    "IsAdminManagerApproved   int,AdminManagerRemarks varchar(500),AdminManagerApprovedDateTime DateTime," +
                                    "IsOperationManagerApproved   int,OperationManagerRemarks varchar(500),OperationManagerApprovedDateTime DateTime," +
                                    "IsPrimaryManagerApproved   int,PrimaryManagerRemarks varchar(500),PrimaryManagerApprovedDateTime DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // These ALTERs add columns to tables that may have been created earlier
                    // without them. On a table created just above, the columns already exist, and
                    // SQL Server rejects the statement as naming a duplicate column, so the table
                    // is left unchanged.
                    strSql = "alter table Perform_EmployeesPerformReview Add ReviewFormId int,ManagerId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Covers a rating scale table that existed before this step without
                    // TotalStarNumber. A table created in this run already has that column.
                    strSql = "alter table Perform_RatingScale Add TotalStarNumber int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Decimal(6,4) keeps four decimal places and holds values up to 99.9999.
                    strSql = "alter table Perform_ReviewFormQuestionaire Add PerStarWeightage Decimal(6,4)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // A whole-number star rating is stored alongside the decimal GivenRating.
                    strSql = "alter table Perform_EmployeesPerformReview Add GivenStarRating int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // varchar(50) matches the width of the rating scale label columns, so any
                    // seeded label fits.
                    strSql = "alter table Perform_EmployeesPerformReview Add RatingDescription varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Changing YearlyLimit to float lets a fractional limit such as 1.5 be stored,
                    // and existing values are converted in place. No NULL or NOT NULL is given, so
                    // SQL Server's default nullability applies to the altered column.
                    strSql = "alter table LeaveAllotmentByCategoryId alter column YearlyLimit float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The same float change is applied to the carry-forward limit.
                    strSql = "alter table LeaveAllotmentByCategoryId alter column CarryForwardLimit float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");




                    // The tab characters inside these CREATE statements are only whitespace
                    // between column definitions. Each employee profile table links to an employee
                    // through a nullable EmployeeId, so one employee can have many rows.
                    strSql = "create table dbo.proll_Others(OthersId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tName varchar(200) NULL,\tUniqueNumber varchar(200) NULL,\tDocument varchar(max) NULL,\tIsUploaded int NULL) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Document is varchar(max), so stored document content is not length-limited
                    // by the column, and IsUploaded is an int flag.
                    strSql = "create table dbo.proll_Identity(IdentityId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tName varchar(200) NULL,\tUniqueNumber varchar(200) NULL,\tDocument varchar(max) NULL,\tIsUploaded int NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Each row holds one past job with its dates, role and location fields.
                    strSql = "create table dbo.proll_EmployeePastExperience(EmployeePastExperienceId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tComapanyName varchar(200) NULL,\tFromDate Datetime NULL,\tToDate Datetime NULL,\tWorkRole varchar(200) NULL,\tCompanyAddress varchar(2000) NULL,\tCountry varchar(200) NULL,\tState varchar(200) NULL,\tCity varchar(200) NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Each row holds one course of study with its dates, institute and field.
                    strSql = "create table dbo.proll_EmployeeEducation(EmployeeEducationId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tInstituteName varchar(200) NULL,\tStartDate Datetime NULL,\tEndDate Datetime NULL,\tUniversityName varchar(200) NULL,\tLevelOfStudey varchar(200) NULL,\tFieldOfStudy varchar(200) NULL,\tActivities varchar(200) NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // The bio data fields are stored as free text of up to 200 or 500 characters.
                    strSql = "create table dbo.proll_EmployeeBioData(EmployeeBioDataId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,MaritalStatus varchar(200),\tGender varchar(500) NULL,\tBloodGroup varchar(200) NULL,\tGenderPronoun varchar(200) NULL,\tChallenged varchar(200) NULL,\tSpousePartnerName varchar(200) NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // ContactType and ContactTag let one table hold several kinds of contact
                    // detail for each employee.
                    strSql = "create table dbo.proll_EmployeeContact(EmployeeContactId int IDENTITY(1,1) NOT NULL,ContactType varchar(200),\tEmployeeId int NULL,\tContactTag varchar(500) NULL,\tDetails varchar(200) NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // AddressType lets each employee keep several addresses in this one table.
                    strSql = "create table dbo.proll_EmployeeAddress(EmployeeAddressId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tAddress varchar(500) NULL,\tAddressType varchar(200) NULL,\tCountry varchar(200) NULL,\tState varchar(200) NULL,\tCity varchar(200) NULL,\tPincode varchar(200) NULL) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The important dates are stored as datetime columns on one row per employee.
                    strSql = "create table dbo.proll_EmployeeImportantDates(EmployeeImportantDatesId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tDOB datetime NULL,\tPartnerDOB datetime NULL,\tMarriageAnniversary datetime NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "create table dbo.proll_EmployeeImportantDates(EmployeeImportantDatesId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tDOB datetime NULL,\tPartnerDOB datetime NULL,\tMarriageAnniversary datetime NULL) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // Each dependent is a separate row with a relation type and a date of birth.
                    strSql = "create table dbo.proll_EmployeeDependents(EmployeeDependentsId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tRelationType varchar(200) NULL,\tName varchar(200) NULL,\tState varchar(200) NULL,\tDOB datetime NULL,\tMobile varchar(200) NULL) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Each row holds one health condition with its diagnosis and treatment-end
                    // dates.
                    strSql = "create table dbo.proll_EmployeeMedical(EmployeeMedicalId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,\tHealthIssue varchar(200) NULL,\tConditionName varchar(200) NULL,\tDiagnosisDate datetime NULL,\tTreatmentend datetime NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    // IFSC and the account fields are stored as varchar(200) text.
                    strSql = "create table dbo.proll_EmployeeBanking(EmployeeBankingId int IDENTITY(1,1) NOT NULL,\tEmployeeId int NULL,AccountNumber varchar(200),\tBankType varchar(200) NULL,\tBranch varchar(200) NULL,\tAccountHolder varchar(200) NULL,\tAccountType varchar(200) NULL,\tIFSC varchar(200) NULL) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");



                    // This uses the same create-then-seed pattern as above. A failed create skips
                    // every question insert, so questions are only seeded together with a new
                    // table.
                    try
                    {
                        // ExitQuestion allows 1000 characters of question text. IsActive is an int
                        // flag, and the seeded questions use 1.
                        strSql = "create table dbo.ExitQuestion(ExitQuestionId int  identity(1,1)," +
                                         "ExitQuestion  varchar(1000)," +
                                         "IsActive   int)";
                        eTime_ExecuteNonQuery(strSql, "");


                        // On a new table identity numbers these questions in insert order.
                        // ExitPolicyExitQuestion and EmployeeExitQuestion refer to them by those
                        // ids.
                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('What are the most important reasons for leaving the organization?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('What did you like most about your job?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('The organization was able to put your skills to good use?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('you were able to get all the resources needed to do my job successfully at this organization.',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('You were paid well for the work I did for the organization.',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('You were treated fairly by my supervisor.',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('How often did you receive recognition for your work?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('You were treated as a valuable member of the organization?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        // In SQL the doubled apostrophe is an escaped quote, so the stored text
                        // reads organization's with a single apostrophe.
                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('You were kept well informed about the organization''s strategy and operations?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('On a scale from 1 to 5, how well were you trained in order to perform your job effectively?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('How easy was it to balance your working life and personal life during your time at this organization?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('On a scale from 1 to 5, how good were the opportunities for professional growth in this organization?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('Overall, how satisfied were you with your work at the organization?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('Is there anything that you would like to tell the management?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('On a scale from 0 to 10, how likely is it you would recommend this organization as a place to work?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('Are there any additional comments or suggestions you might have to improve this organization?',1)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "insert into ExitQuestion(ExitQuestion,IsActive) values('qqqqqq',0)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception ex)
                    {

                    }


                    // The parent id 355 acts as the marker for this whole group. If it is already
                    // present, all four rows are skipped, so children are only inserted together
                    // with their parent. On a first run the count is 0 and rows 355 to 358 are
                    // added. A second run counts 1 and adds nothing. These calls are outside any
                    // try block, so anything they throw leaves the method before the version
                    // update.
                    strSql = "Select count(*) from Permissions where PermissionId=355";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        // ParentId 0 marks a top-level entry. The three rows after it point to 355
                        // as their parent.
                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(355,'ExitPolicy',0)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(356,'Exit Policy',355)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(357,'Multi Approver EmployeeExitEntries',355)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(358,'Multi Approver EmployeeExitApproverEntries',355)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }


                    // The same guard is used for the dashboard group. If 359 is missing, the
                    // parent and its six children, 360 to 365, are inserted; otherwise all seven
                    // are skipped.
                    strSql = "Select count(*) from Permissions where PermissionId=359";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        // This is the top-level dashboard entry. Each following row names 359 as
                        // its ParentId.
                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(359,'Dash Board',0)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(360,'Main DashBoard',359)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(361,'Master DashBoard',359)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(362,'Employee DashBoard',359)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(363,'Employee Leave_OD DashBoard',359)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(364,'AttenndanceRegister DashBoard',359)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(365,'Device DashBoard',359)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Adds a manager level text column to EMPLOYEEREPORTINGMANAGERS, a change that
                    // only this branch makes.
                    strSql = "alter table EMPLOYEEREPORTINGMANAGERS ADD (MANAGERLEVEL VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // VARCHAR2(200) holds up to 200 characters of key text, matching the width
                    // used by the other dialects.
                    strSql = "alter table MASTERSETTINGS ADD (GEOFENCINGLICENSEKEY VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // NUMBER(10,0) holds whole numbers, so the temperature state is stored as an
                    // integer as in the other dialects.
                    strSql = "alter table DEVICELOGS ADD (TEMPERATURE FLOAT, TEMPERATURESTATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // FaceId gets 500 characters, the same width as in the SQL Server path.
                    strSql = "alter table USERSFP ADD (FACEID VARCHAR2(500))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // FLOAT keeps fractional values, so a value such as 0.5 is stored as it is.
                    strSql = "alter table CATEGORIES ADD (RECURRINGLATEABSENTVALUE FLOAT,RECURRINGEARLYABSENTVALUE FLOAT)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                // This runs after whichever branch was taken, including when DatabaseType matches
                // none of the three, in which case only the version changes. The UPDATE has no
                // WHERE clause, so every MasterSettings row receives the new version.
                strSql = "Update MasterSettings set Version='Smart Office Suite 10.10'";
                eTime_ExecuteNonQuery(strSql, "");
                // The object is updated only after the database write returns. If that write
                // throws, the caller's object still holds the 10.9 version.
                objMasterDetail.Version = "Smart Office Suite 10.10";
            }
            // Every path that completes returns the empty string, whether or not the upgrade ran.
            return "";
        }
        #endregion OfficueSuite109to110
    }
}
