/*
 * Serializable holder pairing an Excel export's file path with its file name.
 */
using System;
using System.Web;

[Serializable]
public class ExcelExportReportClass
{
    public string ExcelFilePath;
    public string ExcelFileName;
    public ExcelExportReportClass()
    {
        
    }
}
