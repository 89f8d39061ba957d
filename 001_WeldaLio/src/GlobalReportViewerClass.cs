/*
 * Holds everything one report run needs, carried as public fields with no behaviour of its own: up
 * to three data sources, the report name, a parameter list plus a single parameter, the output
 * format, a status code, an Excel file path and name, and a set of individually named header-text
 * and numbered report parameters.
 */
using Microsoft.Reporting.WebForms;
using System;
using System.Collections.Generic;
using System.Web;

/// <summary>
/// The attribute allows formatters that honour it to serialize instances, and those formatters
/// serialize the public fields below.
/// </summary>
[Serializable]
public class GlobalReportViewerClass
{
    public ReportDataSource ReportDataSource1;
    public ReportDataSource ReportDataSource2;
    public ReportDataSource ReportDataSource3;
    public string ReportName;
    public List<ReportParameter> objReportParameterList;
    public ReportParameter objReportParameter;
    public string ReportFormat;
    public string Statuscode;
    public string ExcelFilePath;
    public string ExcelFileName;
    public ReportParameter RpEmployeeHeaderText;
    public ReportParameter RpEmpCodeHeaderText;
    public ReportParameter RpEmpNameHeaderText;
    public ReportParameter RpCompanyHeaderText;
    public ReportParameter RpDepartmentHeaderText;
    public ReportParameter RpCategoryHeaderText;
    public ReportParameter RpGradeHeaderText;
    public ReportParameter RpTeamHeaderText;
    public ReportParameter RpEmploymentTypeHeaderText;
    public ReportParameter RpDesignationHeaderText;
    public ReportParameter RpPercentageText;
    public ReportParameter RpLatePunchTimeDiffText;
    public ReportParameter ReportParameter1;
    public ReportParameter ReportParameter2;
    public ReportParameter ReportParameter3;
    public ReportParameter ReportParameter4;
    public ReportParameter ReportParameter5;
    public ReportParameter ReportParameter6;
    public GlobalReportViewerClass()
	{
	}
}
