// Placeholder: filled in from its callers.
namespace SmartOfficeStoreProcedureLibrary
{
    public partial class Payroll
    {
        public class EmployeeDetailsDataTable { }
        public class EmployeeDetailsRow : global::System.Data.DataRow { internal EmployeeDetailsRow(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class EmployeeEarnedLeaveDataTable { }
        public class EmployeeEarnedLeaveRow : global::System.Data.DataRow { internal EmployeeEarnedLeaveRow(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class EmployeeSickLeaveDataTable { }
        public class EmployeeSickLeaveRow : global::System.Data.DataRow { internal EmployeeSickLeaveRow(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class Form21DataTable { }
        public class Form21Row : global::System.Data.DataRow { internal Form21Row(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class FormDDataTableDataTable { }
        public class FormDDataTableRow : global::System.Data.DataRow { internal FormDDataTableRow(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class FormUDataTable { }
        public class FormURow : global::System.Data.DataRow { internal FormURow(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class LWFReturnDataTable { }
        public class LWFReturnRow : global::System.Data.DataRow { internal LWFReturnRow(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class EmployeeEarningsDetailsRow : global::System.Data.DataRow { internal EmployeeEarningsDetailsRow(global::System.Data.DataRowBuilder rb) : base(rb) { } }
        public class Form14Row : global::System.Data.DataRow { internal Form14Row(global::System.Data.DataRowBuilder rb) : base(rb) { } }
    }
}
