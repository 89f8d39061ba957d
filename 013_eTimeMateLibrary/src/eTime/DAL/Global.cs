using System.Web;
using eTimeMate;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace eTime.DAL
{
}
