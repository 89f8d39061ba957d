/*
 * Holds one dependant of an employee, with the relation, name, date of birth and annual salary.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Dependencies
    {
        public int dependenciesId { get; set; }
        public string RelationName { get; set; }
        public string Name { get; set; }
        public DateTime DOB { get; set; }
        /// <summary>
        /// AnnualSalary is an int, so it holds whole amounts only.
        /// </summary>
        public int AnnualSalary { get; set; }

    }
}
