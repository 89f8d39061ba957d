// The tables of the Payroll data set that the employee's IT statement (021
// EmployeeITStatementController) fills and no file held, written from that caller: each table's
// columns are its row's properties, with only the members the caller uses.
using System;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary {

    public partial class Payroll {

        /// <summary>A table whose columns are the public properties of its row type TRow.</summary>
        public abstract class StatementTable<TRow> : DataTable where TRow : DataRow {
            /// <summary>
            /// Factory that turns the DataRowBuilder handed out by DataTable into the concrete row
            /// type. NewRowFromBuilder calls it, so NewRow on this table yields a TRow.
            /// </summary>
            readonly Func<DataRowBuilder, TRow> make;
            /// <summary>
            /// The base DataTable(name) call sets TableName. The factory is stored before the
            /// columns are built from TRow.
            /// </summary>
            protected StatementTable(string name, Func<DataRowBuilder, TRow> make) : base(name) {
                this.make = make;
                // Keeps properties declared by TRow or by its own base classes, such as
                // DeclaredAmountRow, and leaves out DataRow's own ones like RowState, Table and
                // ItemArray. It also skips indexers. Each column takes the property's name and CLR
                // type, so DeclaredAmount becomes a decimal column and ExemptionName a string
                // column. Helper methods like Get are not properties and add nothing. Columns come
                // in the order reflection returns the properties, so look them up by name, not by
                // position.
                foreach (var p in typeof(TRow).GetProperties().Where(p => p.DeclaringType != typeof(DataRow) && p.GetIndexParameters().Length == 0))
                    Columns.Add(p.Name, p.PropertyType);
            }
            /// <summary>
            /// Tells DataTable which row type it creates; it has to agree with what the make
            /// factory returns.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
            /// <summary>
            /// DataTable.NewRow goes through this override, which is what makes the (TRow) casts in
            /// the typed New...Row methods below succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return make(builder); }
        }

        /// <summary>A row of a declared amount under an exemption's name.</summary>
        public class DeclaredAmountRow : DataRow {
            /// <summary>
            /// Takes the builder a table supplies, so outside this assembly the way to get one of
            /// these rows is a table's NewRow.
            /// </summary>
            internal DeclaredAmountRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The getter casts straight to decimal. A new row holds DBNull in every column, so
            /// reading DeclaredAmount before setting it throws InvalidCastException.
            /// </summary>
            public decimal DeclaredAmount { get { return (decimal)this["DeclaredAmount"]; } set { this["DeclaredAmount"] = value; } }
            /// <summary>
            /// The string cast also throws on DBNull, unlike EmployeeDeatilsRow's getters, which
            /// return an empty string for an unset column.
            /// </summary>
            public string ExemptionName { get { return (string)this["ExemptionName"]; } set { this["ExemptionName"] = value; } }
        }

        /// <summary>
        /// The table is named EmployeeDeatils, as spelled. Its twelve columns are all strings, one
        /// per property of EmployeeDeatilsRow.
        /// </summary>
        public class EmployeeDeatilsDataTable : StatementTable<EmployeeDeatilsRow> {
            public EmployeeDeatilsDataTable() : base("EmployeeDeatils", rb => new EmployeeDeatilsRow(rb)) { }
            /// <summary>
            /// NewRow returns a detached row with every column at DBNull. It is not in Rows until
            /// AddEmployeeDeatilsRow is called.
            /// </summary>
            public EmployeeDeatilsRow NewEmployeeDeatilsRow() { return (EmployeeDeatilsRow)NewRow(); }
            /// <summary>
            /// Rows.Add throws ArgumentException if the row already belongs to a table, including
            /// this one, so each row can be added only once.
            /// </summary>
            public void AddEmployeeDeatilsRow(EmployeeDeatilsRow row) { Rows.Add(row); }
        }

        public class EmployeeDeatilsRow : DataRow {
            internal EmployeeDeatilsRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Convert.ToString turns DBNull into an empty string, so every getter in this row
            /// returns "" for a column that was never set, rather than throwing.
            /// </summary>
            string Get(string c) { return Convert.ToString(this[c]); }
            /// <summary>
            /// Setters store the string unchanged. Getters return it through Convert.ToString, so a
            /// value written here reads back the same.
            /// </summary>
            public string BeginYear { get { return Get("BeginYear"); } set { this["BeginYear"] = value; } }
            public string EndYear { get { return Get("EndYear"); } set { this["EndYear"] = value; } }
            public string FatherName { get { return Get("FatherName"); } set { this["FatherName"] = value; } }
            public string Designation { get { return Get("Designation"); } set { this["Designation"] = value; } }
            public string EmployeeCode { get { return Get("EmployeeCode"); } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return Get("EmployeeName"); } set { this["EmployeeName"] = value; } }
            public string Gender { get { return Get("Gender"); } set { this["Gender"] = value; } }
            public string ContactNo { get { return Get("ContactNo"); } set { this["ContactNo"] = value; } }
            /// <summary>
            /// DOB and DOJ are plain string columns, so any date text is stored as given; no
            /// parsing or format check happens here.
            /// </summary>
            public string DOB { get { return Get("DOB"); } set { this["DOB"] = value; } }
            public string DOJ { get { return Get("DOJ"); } set { this["DOJ"] = value; } }
            public string Location { get { return Get("Location"); } set { this["Location"] = value; } }
            /// <summary>
            /// PANNo is the last column declared, but column position follows reflection order, so
            /// read it by name.
            /// </summary>
            public string PANNo { get { return Get("PANNo"); } set { this["PANNo"] = value; } }
        }

        /// <summary>
        /// Row type derives from DeclaredAmountRow, so the table gets two columns: DeclaredAmount
        /// as decimal and ExemptionName as string.
        /// </summary>
        public class objDeductionUnderChapviADataSetDataTable : StatementTable<objDeductionUnderChapviADataSetRow> {
            public objDeductionUnderChapviADataSetDataTable() : base("objDeductionUnderChapviADataSet", rb => new objDeductionUnderChapviADataSetRow(rb)) { }
            /// <summary>
            /// The cast is safe because NewRow builds the row through the factory passed in the
            /// constructor above.
            /// </summary>
            public objDeductionUnderChapviADataSetRow NewobjDeductionUnderChapviADataSetRow() { return (objDeductionUnderChapviADataSetRow)NewRow(); }
            public void AddobjDeductionUnderChapviADataSetRow(objDeductionUnderChapviADataSetRow row) { Rows.Add(row); }
        }
        /// <summary>
        /// Adds no members. The separate type gives this table its own row type for GetRowType and
        /// for the typed New and Add methods.
        /// </summary>
        public class objDeductionUnderChapviADataSetRow : DeclaredAmountRow { internal objDeductionUnderChapviADataSetRow(DataRowBuilder rb) : base(rb) { } }

        /// <summary>
        /// Same two columns as the table above, under its own table name and row type.
        /// </summary>
        public class objDeductionNotUnderChapviADataSetDataTable : StatementTable<objDeductionNotUnderChapviADataSetRow> {
            public objDeductionNotUnderChapviADataSetDataTable() : base("objDeductionNotUnderChapviADataSet", rb => new objDeductionNotUnderChapviADataSetRow(rb)) { }
            public objDeductionNotUnderChapviADataSetRow NewobjDeductionNotUnderChapviADataSetRow() { return (objDeductionNotUnderChapviADataSetRow)NewRow(); }
            public void AddobjDeductionNotUnderChapviADataSetRow(objDeductionNotUnderChapviADataSetRow row) { Rows.Add(row); }
        }
        /// <summary>
        /// Empty subclass of DeclaredAmountRow; its amount and name getters throw when read before
        /// they are set.
        /// </summary>
        public class objDeductionNotUnderChapviADataSetRow : DeclaredAmountRow { internal objDeductionNotUnderChapviADataSetRow(DataRowBuilder rb) : base(rb) { } }

        /// <summary>
        /// Another DeclaredAmount/ExemptionName table, kept apart by its table name
        /// objEmployeeHRATaxDataSet.
        /// </summary>
        public class objEmployeeHRATaxDataSetDataTable : StatementTable<objEmployeeHRATaxDataSetRow> {
            public objEmployeeHRATaxDataSetDataTable() : base("objEmployeeHRATaxDataSet", rb => new objEmployeeHRATaxDataSetRow(rb)) { }
            public objEmployeeHRATaxDataSetRow NewobjEmployeeHRATaxDataSetRow() { return (objEmployeeHRATaxDataSetRow)NewRow(); }
            public void AddobjEmployeeHRATaxDataSetRow(objEmployeeHRATaxDataSetRow row) { Rows.Add(row); }
        }
        public class objEmployeeHRATaxDataSetRow : DeclaredAmountRow { internal objEmployeeHRATaxDataSetRow(DataRowBuilder rb) : base(rb) { } }

        /// <summary>
        /// Two-column table of declared amounts by name, using the shared DeclaredAmountRow
        /// columns.
        /// </summary>
        public class objEmployeeOtherIncomeDataSetDataTable : StatementTable<objEmployeeOtherIncomeDataSetRow> {
            public objEmployeeOtherIncomeDataSetDataTable() : base("objEmployeeOtherIncomeDataSet", rb => new objEmployeeOtherIncomeDataSetRow(rb)) { }
            public objEmployeeOtherIncomeDataSetRow NewobjEmployeeOtherIncomeDataSetRow() { return (objEmployeeOtherIncomeDataSetRow)NewRow(); }
            public void AddobjEmployeeOtherIncomeDataSetRow(objEmployeeOtherIncomeDataSetRow row) { Rows.Add(row); }
        }
        /// <summary>
        /// Inherits both properties; only the type name separates it from the other amount rows.
        /// </summary>
        public class objEmployeeOtherIncomeDataSetRow : DeclaredAmountRow { internal objEmployeeOtherIncomeDataSetRow(DataRowBuilder rb) : base(rb) { } }

        /// <summary>
        /// The table name keeps the spelling objSectoin80TTADataSet, and any lookup by name must
        /// use it as written.
        /// </summary>
        public class objSectoin80TTADataSetDataTable : StatementTable<objSectoin80TTADataSetRow> {
            public objSectoin80TTADataSetDataTable() : base("objSectoin80TTADataSet", rb => new objSectoin80TTADataSetRow(rb)) { }
            public objSectoin80TTADataSetRow NewobjSectoin80TTADataSetRow() { return (objSectoin80TTADataSetRow)NewRow(); }
            public void AddobjSectoin80TTADataSetRow(objSectoin80TTADataSetRow row) { Rows.Add(row); }
        }
        public class objSectoin80TTADataSetRow : DeclaredAmountRow { internal objSectoin80TTADataSetRow(DataRowBuilder rb) : base(rb) { } }

        /// <summary>
        /// Its row does not derive from DeclaredAmountRow, so the columns are AnnualDeclared
        /// (decimal) and TDSRef (string).
        /// </summary>
        public class objEmployeeFBPDeclarationDataSetDataTable : StatementTable<objEmployeeFBPDeclarationDataSetRow> {
            public objEmployeeFBPDeclarationDataSetDataTable() : base("objEmployeeFBPDeclarationDataSet", rb => new objEmployeeFBPDeclarationDataSetRow(rb)) { }
            public objEmployeeFBPDeclarationDataSetRow NewobjEmployeeFBPDeclarationDataSetRow() { return (objEmployeeFBPDeclarationDataSetRow)NewRow(); }
            public void AddobjEmployeeFBPDeclarationDataSetRow(objEmployeeFBPDeclarationDataSetRow row) { Rows.Add(row); }
        }
        public class objEmployeeFBPDeclarationDataSetRow : DataRow {
            internal objEmployeeFBPDeclarationDataSetRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Direct decimal cast: reading AnnualDeclared on a new row still at DBNull throws
            /// InvalidCastException.
            /// </summary>
            public decimal AnnualDeclared { get { return (decimal)this["AnnualDeclared"]; } set { this["AnnualDeclared"] = value; } }
            /// <summary>
            /// The string cast throws on DBNull as well, so set TDSRef before reading it back.
            /// </summary>
            public string TDSRef { get { return (string)this["TDSRef"]; } set { this["TDSRef"] = value; } }
        }

        /// <summary>
        /// The table gets thirteen columns from its row, four decimal and nine string, in
        /// reflection order.
        /// </summary>
        public class objEmployeeSelfOccupiedHousePropertyDataSetDataTable : StatementTable<objEmployeeSelfOccupiedHousePropertyDataSetRow> {
            public objEmployeeSelfOccupiedHousePropertyDataSetDataTable() : base("objEmployeeSelfOccupiedHousePropertyDataSet", rb => new objEmployeeSelfOccupiedHousePropertyDataSetRow(rb)) { }
            public objEmployeeSelfOccupiedHousePropertyDataSetRow NewobjEmployeeSelfOccupiedHousePropertyDataSetRow() { return (objEmployeeSelfOccupiedHousePropertyDataSetRow)NewRow(); }
            public void AddobjEmployeeSelfOccupiedHousePropertyDataSetRow(objEmployeeSelfOccupiedHousePropertyDataSetRow row) { Rows.Add(row); }
        }
        public class objEmployeeSelfOccupiedHousePropertyDataSetRow : DataRow {
            internal objEmployeeSelfOccupiedHousePropertyDataSetRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Used by the nine text properties; DBNull reads back as an empty string.
            /// </summary>
            string Get(string c) { return Convert.ToString(this[c]); }
            /// <summary>
            /// Used by the four amount properties; the cast throws InvalidCastException while the
            /// column is still DBNull, so set them before reading.
            /// </summary>
            decimal Amount(string c) { return (decimal)this[c]; }
            public string ExemptionName { get { return Get("ExemptionName"); } set { this["ExemptionName"] = value; } }
            /// <summary>
            /// The decimal property type gives this column a decimal DataType, so assigning a
            /// decimal stores it without conversion.
            /// </summary>
            public decimal InterestPaidDuringYear { get { return Amount("InterestPaidDuringYear"); } set { this["InterestPaidDuringYear"] = value; } }
            public decimal LoanSanctionAmount { get { return Amount("LoanSanctionAmount"); } set { this["LoanSanctionAmount"] = value; } }
            public decimal PropertyValueAmount { get { return Amount("PropertyValueAmount"); } set { this["PropertyValueAmount"] = value; } }
            public decimal TotalEligibleDeduction { get { return Amount("TotalEligibleDeduction"); } set { this["TotalEligibleDeduction"] = value; } }
            public string PropertyAddress { get { return Get("PropertyAddress"); } set { this["PropertyAddress"] = value; } }
            /// <summary>
            /// IsJointLoan is a string column; no yes/no value is checked when it is set.
            /// </summary>
            public string IsJointLoan { get { return Get("IsJointLoan"); } set { this["IsJointLoan"] = value; } }
            public string ContributionPer { get { return Get("ContributionPer"); } set { this["ContributionPer"] = value; } }
            /// <summary>
            /// Although it carries an interest figure, this column is a string because the property
            /// type decides the column type, and reading gives text rather than a decimal.
            /// </summary>
            public string InterestPaidDuringYearJointApplicant { get { return Get("InterestPaidDuringYearJointApplicant"); } set { this["InterestPaidDuringYearJointApplicant"] = value; } }
            public string JointOwnerName { get { return Get("JointOwnerName"); } set { this["JointOwnerName"] = value; } }
            public string JointOwnerRelationShip { get { return Get("JointOwnerRelationShip"); } set { this["JointOwnerRelationShip"] = value; } }
            public string ConstructionCompletionDate { get { return Get("ConstructionCompletionDate"); } set { this["ConstructionCompletionDate"] = value; } }
            public string PosessionDate { get { return Get("PosessionDate"); } set { this["PosessionDate"] = value; } }
        }
    }
}
