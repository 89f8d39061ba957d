/*
 * Declares the WCF REST contract that devices call. DeviceService, ValidateServer and GetImage are
 * GET routes. The others are POST routes that take a JSON body for device authentication, data
 * batches and device commands. Most operations return void because Service1 writes its JSON
 * replies straight into the HTTP response.
 */
using Newtonsoft.Json;
using System.IO;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;
using log4net;

[ServiceContractAttribute()]
public interface IService1
{
    [OperationContractAttribute()]
    [WebGet(ResponseFormat = WebMessageFormat.Json)]
     void DeviceService();


    [OperationContractAttribute()]
    [WebGet(ResponseFormat = WebMessageFormat.Json)]
    void ValidateServer();

    /// <summary>
    /// Each POST body is deserialized from JSON into the parameter type before the method runs.
    /// </summary>
    [OperationContractAttribute()]
    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json)]
     void AuthenticateDevice(AuthenticateDeviceInfo jsonObj);

    [OperationContractAttribute()]
    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json)]
    void AttendanceLog(AttendanceStampInfo json);

    [OperationContractAttribute()]
    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json)]
    void OperationLog(OperationStampInfo json);

    [OperationContractAttribute()]
    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json)]
    void UserInfo(UserInfoStampInfo json);

    [OperationContractAttribute()]
    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json)]
    void UserBioInfo(UserBioStampInfo json);

    [OperationContractAttribute()]
    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json)]
    void GetDeviceCommand(GetDeviceInfo json);

    [OperationContractAttribute()]
    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json)]
    void UpdateDeviceCommand(UpdateDeviceCommandInfo json);

    /// <summary>
    /// width and height come from the query string, and the returned stream is sent as the raw
    /// reply body.
    /// </summary>
    [OperationContractAttribute()]
    [WebGet(ResponseFormat = WebMessageFormat.Json)]
    Stream GetImage(int width, int height);


}
