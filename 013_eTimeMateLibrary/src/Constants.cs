/*
 * Declares two enums: ID_TYPE members have fixed explicit values, and DateInterval members number
 * from zero in order.
 */
using eTimeMate_Library.ClassObj;
using System.Web;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Web.Mvc;

namespace eTimeMate_Library
{ 
    public enum ID_TYPE
    {
        TYPE_VER_OLD_ID = 5,
        TYPE_VER_4_NEWID = 28
    }
    
    public enum DateInterval
    {
        Second, Minute, Hour, Day, PreciseDay, Month, Year
    }
}
