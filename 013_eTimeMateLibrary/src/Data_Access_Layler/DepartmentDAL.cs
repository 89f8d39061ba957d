/*
 * Maintains rows of the Departments table: it adds or edits a department after validation and
 * marks one deleted once nothing refers to it. AddorEditDepartment calls validateDepartment first
 * and writes only when that returns an empty string. Outcomes and validation failures come back as
 * message strings and are not thrown. SQL text is built here or by inherited helpers and run
 * through eTime_ExecuteNonQuery and eTime_ExecuteScalar.
 */
namespace eTimeMate_Library.Data_Access_Layler
{
    public class DepartmentDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// A DepartmentId above zero selects an update of the rows matched by FilterExpression;
        /// zero or less selects an insert. The caller's Hashtable loses its DepartmentId key either
        /// way.
        /// </summary>
        public string AddorEditDepartment(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            string ReturnVal = validateDepartment(objHashtable);
            string sqlCommandText = "";

            if (ReturnVal == "")
            {
                // Convert.ToInt16 turns a missing (null) id into 0, which means an insert, and
                // throws OverflowException for ids above 32767.
                if (System.Convert.ToInt16(objHashtable["DepartmentId"]) > 0)
                {
                    // The id is removed before the command is built, so it is not passed on to the
                    // update builder; the rows to change come only from FilterExpression.
                    objHashtable.Remove("DepartmentId");
                    sqlCommandText = generateUpdateCommand("Departments", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sqlCommandText, "");
                    return "Department Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("DepartmentId");
                    sqlCommandText = generateInsertCommand("Departments", objHashtable);

                    eTime_ExecuteNonQuery(sqlCommandText, "");
                    return "Department Added Successfully.";
                }


            }
            else
                return ReturnVal;

        }

        public string validateDepartment(System.Collections.Hashtable objHashtable)
        {
            // A missing key returns null from the Hashtable, and ToString on it then throws
            // NullReferenceException. Only the short name's length is limited.
            if (objHashtable["DepartmentSName"].ToString().Trim() == "")
            {
                return "Please enter the Department name.";
            }
            if (objHashtable["DepartmentFName"].ToString().Trim() == "")
            {
                return "Please enter the Department Full Name.";
            }
            if (objHashtable["DepartmentSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Department name with less than 50 character.";
            }
            long lDepartmentId = System.Convert.ToInt64(objHashtable["DepartmentId"]);
            // For a new department the id is 0, so any other row with the same name counts. When
            // editing, for example, id 7, its own row is excluded, so keeping the same name still
            // gives 0.
            string sqlstr = "SELECT Count(*) from Departments where DepartmentSName='" + objHashtable["DepartmentSName"].ToString().Replace("'", "''") + "' and DepartmentId<>" + lDepartmentId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            int iReturnVal = System.Convert.ToInt16(eTime_ExecuteScalar(sqlstr, ""));

            if (iReturnVal > 0)
            {
                return "Department Name is already exists";
            }
            return "";

        }

        /// <summary>
        /// Shifts are checked before employees, so a department that has both reports the shift
        /// message.
        /// </summary>
        public string DeleteDepartment(int DepartmentId)
        {
            string sqlstr1 = "SELECT Count(*) from DepartmentShifts where DepartmentId=" + DepartmentId.ToString();
            string sqlstr2 = "SELECT Count(*) from Employees where DepartmentId=" + DepartmentId.ToString();
            // The delete is soft: the row stays, RecordStatus becomes 0, and the "Del_" prefix
            // frees the old name, because the check in validateDepartment counts rows by name
            // whatever their status.
            string sqlstr3 = "Update Departments set DepartmentSName='Del_'+DepartmentSName, RecordStatus=0 where DepartmentId=" + DepartmentId.ToString();
            int iReturnVal = 0;

            iReturnVal = System.Convert.ToInt16(eTime_ExecuteScalar(sqlstr1, ""));
            if (iReturnVal > 0)
            {
                return "Department shifts exists in this department, You can not delete";
            }

            iReturnVal = System.Convert.ToInt16(eTime_ExecuteScalar(sqlstr2, ""));
            if (iReturnVal > 0)
            {
                return "Employee exists in this department, You can not delete";
            }

            // This runs only after both counts have come back as zero.
            eTime_ExecuteNonQuery(sqlstr3, "");
            return "Department Deleted Successfully.";

        }

    }
}
