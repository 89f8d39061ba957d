namespace SmartOfficeStoreProcedureLibrary {
    
    
    public partial class Payroll : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Form14DataTable : global::System.Data.TypedTableBase<Form14Row> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnCompany = new global::System.Data.DataColumn("Company", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompany);
                this.columnDepartment = new global::System.Data.DataColumn("Department", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartment);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnDOJ = new global::System.Data.DataColumn("DOJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOJ);
                this.columnDOB = new global::System.Data.DataColumn("DOB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOB);
                this.columnDOR = new global::System.Data.DataColumn("DOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOR);
                this.columnFatherName = new global::System.Data.DataColumn("FatherName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatherName);
                this.columnJanEarnedWage = new global::System.Data.DataColumn("JanEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanEarnedWage);
                this.columnJanGrossSalary = new global::System.Data.DataColumn("JanGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanGrossSalary);
                this.columnJanPayDays = new global::System.Data.DataColumn("JanPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanPayDays);
                this.columnFebEarnedWage = new global::System.Data.DataColumn("FebEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebEarnedWage);
                this.columnFebGrossSalary = new global::System.Data.DataColumn("FebGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebGrossSalary);
                this.columnFebPayDays = new global::System.Data.DataColumn("FebPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebPayDays);
                this.columnFebLeaveTaken = new global::System.Data.DataColumn("FebLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebLeaveTaken);
                this.columnJanLeaveTaken = new global::System.Data.DataColumn("JanLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanLeaveTaken);
                this.columnMarEarnedWage = new global::System.Data.DataColumn("MarEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarEarnedWage);
                this.columnMarGrossSalary = new global::System.Data.DataColumn("MarGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarGrossSalary);
                this.columnMarPayDays = new global::System.Data.DataColumn("MarPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarPayDays);
                this.columnMarLeaveTaken = new global::System.Data.DataColumn("MarLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarLeaveTaken);
                this.columnAprEarnedWage = new global::System.Data.DataColumn("AprEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprEarnedWage);
                this.columnAprGrossSalary = new global::System.Data.DataColumn("AprGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprGrossSalary);
                this.columnAprPayDays = new global::System.Data.DataColumn("AprPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprPayDays);
                this.columnAprLeaveTaken = new global::System.Data.DataColumn("AprLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprLeaveTaken);
                this.columnMayEarnedWage = new global::System.Data.DataColumn("MayEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayEarnedWage);
                this.columnMayGrossSalary = new global::System.Data.DataColumn("MayGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayGrossSalary);
                this.columnMayPayDays = new global::System.Data.DataColumn("MayPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayPayDays);
                this.columnMayLeaveTaken = new global::System.Data.DataColumn("MayLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayLeaveTaken);
                this.columnJunEarnedWage = new global::System.Data.DataColumn("JunEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunEarnedWage);
                this.columnJunGrossSalary = new global::System.Data.DataColumn("JunGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunGrossSalary);
                this.columnJunPayDays = new global::System.Data.DataColumn("JunPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunPayDays);
                this.columnJunLeaveTaken = new global::System.Data.DataColumn("JunLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunLeaveTaken);
                this.columnJulEarnedWage = new global::System.Data.DataColumn("JulEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulEarnedWage);
                this.columnJulGrossSalary = new global::System.Data.DataColumn("JulGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulGrossSalary);
                this.columnJulPayDays = new global::System.Data.DataColumn("JulPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulPayDays);
                this.columnJulLeaveTaken = new global::System.Data.DataColumn("JulLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulLeaveTaken);
                this.columnAugEarnedWage = new global::System.Data.DataColumn("AugEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugEarnedWage);
                this.columnAugGrossSalary = new global::System.Data.DataColumn("AugGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugGrossSalary);
                this.columnAugPayDays = new global::System.Data.DataColumn("AugPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugPayDays);
                this.columnAugLeaveTaken = new global::System.Data.DataColumn("AugLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugLeaveTaken);
                this.columnSepEarnedWage = new global::System.Data.DataColumn("SepEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepEarnedWage);
                this.columnSepGrossSalary = new global::System.Data.DataColumn("SepGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepGrossSalary);
                this.columnSepPayDays = new global::System.Data.DataColumn("SepPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepPayDays);
                this.columnSepLeaveTaken = new global::System.Data.DataColumn("SepLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepLeaveTaken);
                this.columnOctEarnedWage = new global::System.Data.DataColumn("OctEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctEarnedWage);
                this.columnOctGrossSalary = new global::System.Data.DataColumn("OctGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctGrossSalary);
                this.columnOctPayDays = new global::System.Data.DataColumn("OctPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctPayDays);
                this.columnOctLeaveTaken = new global::System.Data.DataColumn("OctLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctLeaveTaken);
                this.columnNovEarnedWage = new global::System.Data.DataColumn("NovEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovEarnedWage);
                this.columnNovGrossSalary = new global::System.Data.DataColumn("NovGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovGrossSalary);
                this.columnNovPayDays = new global::System.Data.DataColumn("NovPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovPayDays);
                this.columnNovLeaveTaken = new global::System.Data.DataColumn("NovLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovLeaveTaken);
                this.columnDecEarnedWage = new global::System.Data.DataColumn("DecEarnedWage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecEarnedWage);
                this.columnDecGrossSalary = new global::System.Data.DataColumn("DecGrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecGrossSalary);
                this.columnDecPayDays = new global::System.Data.DataColumn("DecPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecPayDays);
                this.columnDecLeaveTaken = new global::System.Data.DataColumn("DecLeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecLeaveTaken);
                this.columnJanPresentDays = new global::System.Data.DataColumn("JanPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanPresentDays);
                this.columnFebPresentDays = new global::System.Data.DataColumn("FebPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebPresentDays);
                this.columnMarPresentDays = new global::System.Data.DataColumn("MarPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarPresentDays);
                this.columnAprPresentDays = new global::System.Data.DataColumn("AprPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprPresentDays);
                this.columnMayPresentDays = new global::System.Data.DataColumn("MayPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayPresentDays);
                this.columnJunPresentDays = new global::System.Data.DataColumn("JunPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunPresentDays);
                this.columnJulPresentDays = new global::System.Data.DataColumn("JulPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulPresentDays);
                this.columnAugPresentDays = new global::System.Data.DataColumn("AugPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugPresentDays);
                this.columnSepPresentDays = new global::System.Data.DataColumn("SepPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepPresentDays);
                this.columnOctPresentDays = new global::System.Data.DataColumn("OctPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctPresentDays);
                this.columnNovPresentDays = new global::System.Data.DataColumn("NovPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovPresentDays);
                this.columnDecPresentDays = new global::System.Data.DataColumn("DecPresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecPresentDays);
                this.columnJanLeaveEarned = new global::System.Data.DataColumn("JanLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanLeaveEarned);
                this.columnFebLeaveEarned = new global::System.Data.DataColumn("FebLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebLeaveEarned);
                this.columnMarLeaveEarned = new global::System.Data.DataColumn("MarLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarLeaveEarned);
                this.columnAprLeaveEarned = new global::System.Data.DataColumn("AprLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprLeaveEarned);
                this.columnMayLeaveEarned = new global::System.Data.DataColumn("MayLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayLeaveEarned);
                this.columnJunLeaveEarned = new global::System.Data.DataColumn("JunLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunLeaveEarned);
                this.columnJulLeaveEarned = new global::System.Data.DataColumn("JulLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulLeaveEarned);
                this.columnAugLeaveEarned = new global::System.Data.DataColumn("AugLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugLeaveEarned);
                this.columnSepLeaveEarned = new global::System.Data.DataColumn("SepLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepLeaveEarned);
                this.columnOctLeaveEarned = new global::System.Data.DataColumn("OctLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctLeaveEarned);
                this.columnNovLeaveEarned = new global::System.Data.DataColumn("NovLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovLeaveEarned);
                this.columnDecLeaveEarned = new global::System.Data.DataColumn("DecLeaveEarned", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecLeaveEarned);
                this.columnPreviousYearLeave = new global::System.Data.DataColumn("PreviousYearLeave", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPreviousYearLeave);
                this.columnJanFromDate = new global::System.Data.DataColumn("JanFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanFromDate);
                this.columnJanToDate = new global::System.Data.DataColumn("JanToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanToDate);
                this.columnFebFromDate = new global::System.Data.DataColumn("FebFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebFromDate);
                this.columnFebToDate = new global::System.Data.DataColumn("FebToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebToDate);
                this.columnMarFromDate = new global::System.Data.DataColumn("MarFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarFromDate);
                this.columnMarToDate = new global::System.Data.DataColumn("MarToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarToDate);
                this.columnAprFromDate = new global::System.Data.DataColumn("AprFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprFromDate);
                this.columnAprToDate = new global::System.Data.DataColumn("AprToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprToDate);
                this.columnMayFromDate = new global::System.Data.DataColumn("MayFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayFromDate);
                this.columnMayToDate = new global::System.Data.DataColumn("MayToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayToDate);
                this.columnJunFromDate = new global::System.Data.DataColumn("JunFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunFromDate);
                this.columnJunToDate = new global::System.Data.DataColumn("JunToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunToDate);
                this.columnJulFromDate = new global::System.Data.DataColumn("JulFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulFromDate);
                this.columnJulToDate = new global::System.Data.DataColumn("JulToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulToDate);
                this.columnAugFromDate = new global::System.Data.DataColumn("AugFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugFromDate);
                this.columnAugToDate = new global::System.Data.DataColumn("AugToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugToDate);
                this.columnSepFromDate = new global::System.Data.DataColumn("SepFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepFromDate);
                this.columnSepToDate = new global::System.Data.DataColumn("SepToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepToDate);
                this.columnOctFromDate = new global::System.Data.DataColumn("OctFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctFromDate);
                this.columnOctToDate = new global::System.Data.DataColumn("OctToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctToDate);
                this.columnNovFromDate = new global::System.Data.DataColumn("NovFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovFromDate);
                this.columnNovToDate = new global::System.Data.DataColumn("NovToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovToDate);
                this.columnDecFromDate = new global::System.Data.DataColumn("DecFromDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecFromDate);
                this.columnDecToDate = new global::System.Data.DataColumn("DecToDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecToDate);
                this.columnJanTotalLeaveDays = new global::System.Data.DataColumn("JanTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanTotalLeaveDays);
                this.columnFebTotalLeaveDays = new global::System.Data.DataColumn("FebTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebTotalLeaveDays);
                this.columnMarTotalLeaveDays = new global::System.Data.DataColumn("MarTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarTotalLeaveDays);
                this.columnAprTotalLeaveDays = new global::System.Data.DataColumn("AprTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprTotalLeaveDays);
                this.columnMayTotalLeaveDays = new global::System.Data.DataColumn("MayTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayTotalLeaveDays);
                this.columnJunTotalLeaveDays = new global::System.Data.DataColumn("JunTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunTotalLeaveDays);
                this.columnJulTotalLeaveDays = new global::System.Data.DataColumn("JulTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulTotalLeaveDays);
                this.columnAugTotalLeaveDays = new global::System.Data.DataColumn("AugTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugTotalLeaveDays);
                this.columnSepTotalLeaveDays = new global::System.Data.DataColumn("SepTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepTotalLeaveDays);
                this.columnOctTotalLeaveDays = new global::System.Data.DataColumn("OctTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctTotalLeaveDays);
                this.columnDecTotalLeaveDays = new global::System.Data.DataColumn("DecTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecTotalLeaveDays);
                this.columnJanTheoriticalGrossSalary = new global::System.Data.DataColumn("JanTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanTheoriticalGrossSalary);
                this.columnFebTheoriticalGrossSalary = new global::System.Data.DataColumn("FebTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebTheoriticalGrossSalary);
                this.columnMarTheoriticalGrossSalary = new global::System.Data.DataColumn("MarTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarTheoriticalGrossSalary);
                this.columnAprTheoriticalGrossSalary = new global::System.Data.DataColumn("AprTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprTheoriticalGrossSalary);
                this.columnMayTheoriticalGrossSalary = new global::System.Data.DataColumn("MayTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayTheoriticalGrossSalary);
                this.columnJunTheoriticalGrossSalary = new global::System.Data.DataColumn("JunTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunTheoriticalGrossSalary);
                this.columnJulTheoriticalGrossSalary = new global::System.Data.DataColumn("JulTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulTheoriticalGrossSalary);
                this.columnAugTheoriticalGrossSalary = new global::System.Data.DataColumn("AugTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugTheoriticalGrossSalary);
                this.columnSepTheoriticalGrossSalary = new global::System.Data.DataColumn("SepTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepTheoriticalGrossSalary);
                this.columnOctTheoriticalGrossSalary = new global::System.Data.DataColumn("OctTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctTheoriticalGrossSalary);
                this.columnNovTheoriticalGrossSalary = new global::System.Data.DataColumn("NovTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovTheoriticalGrossSalary);
                this.columnDecTheoriticalGrossSalary = new global::System.Data.DataColumn("DecTheoriticalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecTheoriticalGrossSalary);
                this.columnNovTotalLeaveDays = new global::System.Data.DataColumn("NovTotalLeaveDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovTotalLeaveDays);
                this.columnCompanyLogoByte = new global::System.Data.DataColumn("CompanyLogoByte", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyLogoByte);
                this.columnFebEarnedWage.Caption = "JanEarnedWage";
                this.columnFebGrossSalary.Caption = "JanGrossSalary";
                this.columnFebPayDays.Caption = "JanPayDays";
                this.columnFebLeaveTaken.Caption = "JanLeaveTaken";
                this.columnJanLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnFebLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnMarLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnAprLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnMayLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnJunLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnJulLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnAugLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnSepLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnOctLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnNovLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnDecLeaveEarned.DefaultValue = ((decimal)(0));
                this.columnPreviousYearLeave.DefaultValue = ((decimal)(0));
                this.columnJanTotalLeaveDays.DefaultValue = "0";
                this.columnFebTotalLeaveDays.DefaultValue = "0";
                this.columnMarTotalLeaveDays.DefaultValue = "0";
                this.columnAprTotalLeaveDays.DefaultValue = "0";
                this.columnMayTotalLeaveDays.DefaultValue = "0";
                this.columnJunTotalLeaveDays.DefaultValue = "0";
                this.columnJulTotalLeaveDays.DefaultValue = "0";
                this.columnAugTotalLeaveDays.DefaultValue = "0";
                this.columnSepTotalLeaveDays.DefaultValue = "0";
                this.columnOctTotalLeaveDays.DefaultValue = "0";
                this.columnDecTotalLeaveDays.DefaultValue = "0";
                this.columnFebTheoriticalGrossSalary.Caption = "FrbTheoriticalGrossSalary";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form14Row NewForm14Row() {
                return ((Form14Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Form14Row(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(Form14Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Form14RowChanged != null)) {
                    this.Form14RowChanged(this, new Form14RowChangeEvent(((Form14Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Form14RowChanging != null)) {
                    this.Form14RowChanging(this, new Form14RowChangeEvent(((Form14Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Form14RowDeleted != null)) {
                    this.Form14RowDeleted(this, new Form14RowChangeEvent(((Form14Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Form14RowDeleting != null)) {
                    this.Form14RowDeleting(this, new Form14RowChangeEvent(((Form14Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveForm14Row(Form14Row row) {
                this.Rows.Remove(row);
            }
        }
    }
}
