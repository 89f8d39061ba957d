/*
 * Moves a database from suite version 20.48 to 20.49 by changing its schema and seed rows, then
 * records the new version in MasterSettings and in the caller's MasterDetail object. The single
 * method checks the stored version and picks a statement list by the DatabaseType string it shares
 * with the rest of the class. It then sends each SQL statement, one at a time and in a fixed
 * order, through the class's execute helpers. For MS Access and SQL Server it adds
 * IsPaidInSettlement, JVID and LeaveTypes columns, creates a per-employee surcharge table, and
 * replaces the 2023 surcharge and tax-slab rows with copies that carry SlabRemarks. For Oracle it
 * adds one MasterSettings column, and the version stamp runs last for every database type.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Net.Configuration;
using System.Web.Configuration;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns an empty string on every path, whether the upgrade ran or not, so callers cannot
        /// tell the two cases apart from the result. objMasterDetail is passed by ref so that the
        /// Version the caller holds is replaced in place once the stamp at the end has been
        /// written. The statements build on one another: a column is always added before any insert
        /// or update that names it.
        /// </summary>
        private string OfficueSuite2048to2049(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {

            // Reused for every statement in turn; each assignment is executed before the next one
            // overwrites it, so nothing is batched.
            string CommandText = string.Empty; 
            // Contains, not equality, is what gates the whole upgrade. After a successful run the
            // stored version reads 20.49, so a second call finds no 20.48 marker, skips every
            // statement, and returns the empty string with objMasterDetail unchanged.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.48"))
            {
                // Exact, case-sensitive match, unlike the Oracle test below; "ms access" would
                // fall through every branch and only the version stamp would run. If DatabaseType
                // is null, this and the SQL Server comparison are simply false and the ToLower
                // call in the Oracle test throws.
                if (DatabaseType == "MS Access")
                {
                    // The same five IsPaidInSettlement int columns are added in the SQL Server
                    // branch, in the same order. Each ALTER goes through the WithTryCatch helper,
                    // as do most statements here.
                    CommandText = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_EmployeeActualEarningSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_ActualEmployeeAdditionalEarning add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_ActualEmployeeAdditionalDeduction add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);

                    // JVID int is added to three tables in both the Access and the SQL Server
                    // branch.
                    CommandText = "alter table PRoll_EmployeeGratuityDisbrusment add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_EmployeeLeaveEncashment add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_EmployeeExpenseAdvance add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Three int columns on LeaveTypes, identical in name and type to those the SQL
                    // Server branch adds.
                    CommandText = "alter table LeaveTypes add PreLeaveAppliedWithIn_Days int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table LeaveTypes add PostLeaveAppliedWithIn_Days int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table LeaveTypes add MedicalAttachedMoreThen_Leave int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);

                    // The column must exist before the stamping UPDATE below can set it; the SQL
                    // Server branch adds it later and never runs that UPDATE.
                    CommandText = "alter table SurchargeRates_NewRegime Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // This stamps each existing row that has no year with the financial year of
                    // its EffectiveFrom date. The delete of FinancialYear=2023 further down then
                    // removes only 2023 rows on Access before the four new-regime rows go in.
                    CommandText = "Update SurchargeRates_NewRegime set FinancialYear=IIf(Month(EffectiveFrom)<4,Year(EffectiveFrom)-1,Year(EffectiveFrom)) where FinancialYear is null";
                    // Worked case: EffectiveFrom 2023-03-15 has Month 3, which is below 4, so
                    // FinancialYear becomes 2022; EffectiveFrom 2023-04-01 has Month 4, so it
                    // stays 2023.
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Access takes Text(240) where the SQL Server branch uses varchar(240) for the
                    // same SlabRemarks columns.
                    CommandText = "alter table PRoll_ITSlab Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table SurchargeRates_NewRegime Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table SurchargeRates Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Adds the column before the four inserts below, which name FinancialYear in
                    // their column lists.
                    CommandText = "alter table SurchargeRates Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Four 2023 surcharge rows without SlabRemarks. The delete of
                    // FinancialYear=2023 further down in this branch removes them again before the
                    // remarked set is inserted.
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear) Values('2023-04-01','5000000','10000000 ','10','2023')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear) Values('2023-04-01','10000001','20000000 ','15','2023')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear) Values('2023-04-01','20000001','50000000 ','25','2023')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear) Values('2023-04-01','50000001','90000000 ','37','2023')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);

                    // Moves any 2023 slab stored at 25 percent to 30 percent; on Access only the
                    // percentage changes, while the SQL Server branch also sets Amount_Maxium.
                    CommandText = "Update PRoll_ITSlab set DeductionPercentage=30 where DeductionPercentage=25 and EffectiveFromFinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Access form of the per-employee surcharge table: AUTOINCREMENT primary key
                    // and float amount columns, where the SQL Server branch uses an Identity
                    // column and Decimal(10,0).
                    CommandText = "create table Proll_EmployeeTDSCalculationSurcharge(EmployeeTDSCalculationSurchargeId AUTOINCREMENT Not Null Primary key, EmployeeId int, FinancialYear int,Amount_Minium float,Amount_Maxium float,SurchargeRate float,TotalRawTaxAmount float,TotalSurhargeAmount float)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // SlabRemarks goes onto both the new surcharge table and
                    // Proll_EmployeeTDSCalculation, in both branches.
                    CommandText = "alter table Proll_EmployeeTDSCalculationSurcharge Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table Proll_EmployeeTDSCalculation Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // From here to the end of this branch the statements match the SQL Server
                    // branch one for one, differing only in Text(240) where SQL Server has
                    // varchar(240).
                    CommandText = "alter table SurchargeRates Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table SurchargeRates Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Clears every 2023 row, including the four remark-less rows inserted earlier
                    // in this branch, so that once the inserts below run the table holds exactly
                    // one set of four 2023 brackets.
                    CommandText = "Delete from SurchargeRates where FinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // The brackets do not overlap: each MinAmount is one above the previous
                    // MaxAmount. Worked case: an amount of 15000000 lies between 10000001 and
                    // 20000000, so its row gives 15, and 60000000 lies in the last row, which
                    // gives 37.
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','5000000','10000000 ','10','2023','Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','10000001','20000000 ','15','2023','Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','20000001','50000000 ','25','2023','Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','50000001','90000000 ','37','2023','Above Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // These adds repeat the ones made on SurchargeRates_NewRegime near the top of
                    // this branch.
                    CommandText = "alter table SurchargeRates_NewRegime Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table SurchargeRates_NewRegime Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // On Access only rows stamped 2023 above are matched; other years stay. On
                    // SQL Server, rows whose FinancialYear is still null after the column add are
                    // not matched and stay.
                    CommandText = "Delete from SurchargeRates_NewRegime where FinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Same four bounds and remarks as SurchargeRates; only the rates can differ.
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','5000000','10000000 ','10','2023','Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','10000001','20000000 ','15','2023','Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','20000001','50000000 ','25','2023','Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Here the top bracket is stored at 25, not the 37 used in SurchargeRates, so
                    // the rows from 20000001 and from 50000001 carry the same rate. Worked case:
                    // 60000000 gives 25 in this table and 37 in SurchargeRates.
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','50000001','90000000 ','25','2023','Above Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Repeats the SlabRemarks add made on PRoll_ITSlab earlier in this branch.
                    CommandText = "alter table PRoll_ITSlab Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Removing all 2023 slabs first means the twelve inserts below are the only
                    // 2023 rows afterwards, whatever was there before.
                    CommandText = "Delete from PRoll_ITSlab  where EffectiveFromFinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Six income bands, each inserted once for Male and once for Female with ages
                    // 0 to 100, give twelve rows. These inserts use eTime_ExecuteNonQuery, not the
                    // WithTryCatch helper; if that call throws, no later statement runs, including
                    // the version stamp. Worked case: 750000 lies in the 600001 to 900000 band, so
                    // its row gives 10 percent.
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','0','300000','0','Male','0','100','Between 0 to 3 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','0','300000','0','Female','0','100','Between 0 to 3 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','300001','600000','5','Male','0','100','Between 3 to 6 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','300001','600000','5','Female','0','100','Between 3 to 6 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','600001','900000','10','Male','0','100','Between 6 to 9 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','600001','900000','10','Female','0','100','Between 6 to 9 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','900001','1200000','15','Male','0','100','Between 9 to 12 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','900001','1200000','15','Female','0','100','Between 9 to 12 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1200001','1500000','20','Male','0','100','Between 12 to 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1200001','1500000','20','Female','0','100','Between 12 to 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    // Top band runs from 1500001 to 15000000 at 30 percent; the SQL Server branch
                    // uses the same bound.
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1500001','15000000','30','Male','0','100','above 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1500001','15000000','30','Female','0','100','above 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);

                    // Fills SlabRemarks on existing 2019 slabs, picking each row by its exact
                    // stored minimum and maximum. Rows whose bounds match none of these pairs keep
                    // the null SlabRemarks they got when the column was added.
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 0 to 2.5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='0.00' and Amount_Maxium='250000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 5 to 10 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='500001.00' and Amount_Maxium='1000000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Above 10 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='1000000.00' and Amount_Maxium='100000000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 0 to 3 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='0.00' and Amount_Maxium='300000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 3 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='300001.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 3 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='300001.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 2.5 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='250001.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 0 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='0.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                }
                else if (DatabaseType == "SQL Server")
                {
                    // SQL Server runs the same column adds as Access. It also creates FakeGPS,
                    // which no other branch does, and skips the FinancialYear stamping and the
                    // first remark-less surcharge inserts.
                    CommandText="alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_EmployeeActualEarningSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_ActualEmployeeAdditionalEarning add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_ActualEmployeeAdditionalDeduction add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Identity(1,1) numbers FakeGPSId from 1 upward; every other column allows
                    // nulls.
                    CommandText = "create table [dbo].[FakeGPS]( [FakeGPSId] [int] IDENTITY(1,1) NOT NULL, [EmployeeId] [int] NULL, [PackageName] [nvarchar](600) NULL, [DOC] [datetime] NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_EmployeeGratuityDisbrusment add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_EmployeeLeaveEncashment add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_EmployeeExpenseAdvance add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table LeaveTypes add PreLeaveAppliedWithIn_Days int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table LeaveTypes add PostLeaveAppliedWithIn_Days int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table LeaveTypes add MedicalAttachedMoreThen_Leave int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Unlike the Access update, this also sets Amount_Maxium to 45000000 on the
                    // rows it moves from 25 to 30 percent.
                    CommandText = "Update PRoll_ITSlab set DeductionPercentage=30,Amount_Maxium=45000000 where DeductionPercentage=25 and EffectiveFromFinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Decimal(10,0) keeps whole numbers of up to ten digits, so any fraction in an
                    // amount or rate is not stored. The key is an Identity column with no primary
                    // key constraint, unlike the Access form.
                    CommandText = "create table dbo.Proll_EmployeeTDSCalculationSurcharge(EmployeeTDSCalculationSurchargeId int Identity(1,1), EmployeeId int, FinancialYear int,Amount_Minium Decimal(10,0),Amount_Maxium Decimal(10,0),SurchargeRate Decimal(10,0),TotalRawTaxAmount Decimal(10,0),TotalSurhargeAmount Decimal(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table Proll_EmployeeTDSCalculationSurcharge Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table Proll_EmployeeTDSCalculation Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // From here on, the steps match the second half of the Access branch one for
                    // one: add FinancialYear and SlabRemarks, delete the 2023 rows, insert four
                    // remarked brackets, for SurchargeRates and then SurchargeRates_NewRegime.
                    CommandText = "alter table SurchargeRates Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table SurchargeRates Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Only rows already tagged 2023 are removed; on a first run the column has
                    // just been added, so rows from before it are null and kept.
                    CommandText = "Delete from SurchargeRates where FinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Worked case: an amount of 8000000 lies between 5000000 and 10000000, so its
                    // row gives a SurchargeRate of 10.
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','5000000','10000000 ','10','2023','Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','10000001','20000000 ','15','2023','Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','20000001','50000000 ','25','2023','Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','50000001','90000000 ','37','2023','Above Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table SurchargeRates_NewRegime Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table SurchargeRates_NewRegime Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Same rule as the SurchargeRates delete: rows with a null FinancialYear are
                    // not matched and stay.
                    CommandText = "Delete from SurchargeRates_NewRegime where FinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','5000000','10000000 ','10','2023','Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','10000001','20000000 ','15','2023','Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','20000001','50000000 ','25','2023','Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // The top new-regime bracket is stored at 25 here too, the same as in the
                    // Access branch.
                    CommandText = "Insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) Values('2023-04-01','50000001','90000000 ','25','2023','Above Rs. 5 Crore')";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "alter table PRoll_ITSlab Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Removes every 2023 slab, including any changed by the 25 to 30 percent
                    // update above, before the twelve new rows go in.
                    CommandText = "Delete from PRoll_ITSlab  where EffectiveFromFinancialYear=2023";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    // Same twelve Male and Female rows as the Access branch, sent through
                    // eTime_ExecuteNonQuery; if one throws, the rest of the method, including the
                    // version stamp, does not run.
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','0','300000','0','Male','0','100','Between 0 to 3 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','0','300000','0','Female','0','100','Between 0 to 3 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','300001','600000','5','Male','0','100','Between 3 to 6 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','300001','600000','5','Female','0','100','Between 3 to 6 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','600001','900000','10','Male','0','100','Between 6 to 9 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','600001','900000','10','Female','0','100','Between 6 to 9 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','900001','1200000','15','Male','0','100','Between 9 to 12 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','900001','1200000','15','Female','0','100','Between 9 to 12 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1200001','1500000','20','Male','0','100','Between 12 to 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1200001','1500000','20','Female','0','100','Between 12 to 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1500001','15000000','30','Male','0','100','above 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    CommandText = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   Values('2023','1500001','15000000','30','Female','0','100','above 15 lac')";
                    eTime_ExecuteNonQuery(CommandText);
                    // The same 2019 remark updates as the Access branch, matched on exact minimum
                    // and maximum values.
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 0 to 2.5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='0.00' and Amount_Maxium='250000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 5 to 10 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='500001.00' and Amount_Maxium='1000000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Above 10 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='1000000.00' and Amount_Maxium='100000000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 0 to 3 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='0.00' and Amount_Maxium='300000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 3 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='300001.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 3 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='300001.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 2.5 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='250001.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                    CommandText = "Update PRoll_ITSlab set SlabRemarks='Between 0 to 5 Lac'  where EffectiveFromFinancialYear=2019 and Amount_Minium='0.00' and Amount_Maxium='500000.00'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                }
                else if (DatabaseType.ToLower() == "oracle")
                { 
                    // Oracle gets only this one MasterSettings column; none of the payroll,
                    // surcharge or slab changes above run for it. The branch is chosen with
                    // ToLower, so "Oracle" and "ORACLE" both match.
                    CommandText = "alter table MASTERSETTINGS ADD (ISVISITSAUTOAPPROVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText);
                }
                // Runs after whichever branch was taken, and also when DatabaseType matched none
                // of them, so the version moves to 20.49 even if no schema change ran. Being last,
                // it is reached only if no earlier call threw.
                CommandText = "Update MasterSettings set Version='Smart Office Suite 20.49'";
                eTime_ExecuteNonQuery(CommandText);
                // Keeps the caller's copy in step with the row just written, so it does not need
                // to reload MasterSettings to see 20.49.
                objMasterDetail.Version = "Smart Office Suite 20.49";
            }
            // Same empty result whether the 20.48 check matched or not.
            return "";
          
        }
    }
}
