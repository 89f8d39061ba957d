/*
 * Declares a WCF service contract exposed over HTTP. It has two GET endpoints at fixed paths, an
 * image endpoint, and seven POST endpoints that each receive one typed body object. Every
 * operation except GetImage returns void, so none of them declares a response body through its
 * return value.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

[ServiceContract]
public interface IService1
{

    /// <summary>
    /// With no UriTemplate, WebGet maps this to the method name and reads width and height from the
    /// query string, for example GetImage?width=100&amp;height=50.
    /// </summary>
    [OperationContract]
    [WebGet]
    System.IO.Stream GetImage(int width, int height);

    [OperationContract]
    [WebInvoke(Method = "GET",
   UriTemplate = "/DeviceService")]
    void DeviceService();

    /// <summary>
    /// Validate the Server
    /// </summary>
    [OperationContract]
    [WebInvoke(Method = "GET",
    UriTemplate = "/ValidateServer")]
    void ValidateServer();

    /// <summary>
    /// As with the other POST operations, the request body binds to the single parameter; adding a
    /// second body parameter would need a wrapped body style.
    /// </summary>
    [OperationContract]
    [WebInvoke(Method = "POST",
    UriTemplate = "/AuthenticateDevice")]
    void AuthenticateDevice(AuthenticateDeviceInfo json);



    [OperationContract]
    [WebInvoke(Method = "POST",
    UriTemplate = "/AttendanceLog")]
    void AttendanceLog(AttendanceStampInfo json);

    [OperationContract]
    [WebInvoke(Method = "POST",
    UriTemplate = "/OperationLog")]
    void OperationLog(OperationStampInfo json);


    [OperationContract]
    [WebInvoke(Method = "POST",
    UriTemplate = "/UserInfo")]
    void UserInfo(UserInfoStampInfo json);

    [OperationContract]
    [WebInvoke(Method = "POST",
    UriTemplate = "/UserBioInfo")]
    void UserBioInfo(UserBioStampInfo json);

    [OperationContract]
    [WebInvoke(Method = "POST",
    UriTemplate = "/GetDeviceCommand")]
    void GetDeviceCommand(GetDeviceInfo json);

    [OperationContract]
    [WebInvoke(Method = "POST",
    UriTemplate = "/UpdateDeviceCommand")]
    void UpdateDeviceCommand(UpdateDeviceCommandInfo json);


}
