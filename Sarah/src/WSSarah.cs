/*
 * Calls four operations of a SOAP web service whose address comes from the program's
 * configuration. Each method packs its arguments, in order, into an object array and sends them
 * synchronously through the base class's Invoke. It then casts the first element of the reply to
 * its own return type. Every call carries the same caller details (user name, machine name,
 * program and version) ahead of its own arguments.
 */
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace Labyrinth
{
    /// <summary>
    /// Client of the club's web service (SOAP 1.1, document/literal), in the form a web reference
    /// generates. Its address is the WSSarah setting of the program's configuration.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "WSSarahSoap", Namespace = "http://tempuri.org/")]
    public partial class WSSarah : SoapHttpClientProtocol
    {
        public WSSarah()
        {
            // AppSettings returns null when the WSSarah key is absent, which leaves the proxy with
            // no address until Url is set another way.
            Url = ConfigurationManager.AppSettings["WSSarah"];
        }

        [SoapDocumentMethod("http://tempuri.org/IsAdmin", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsAdmin(string sUserName, string sMachineName, string sProgram, string sVersion, string sWebsiteUsername, string sWebsitePassword)
        {
            // The array order must match the parameter order of the method, because Invoke maps
            // the values to the wrapped request elements by position. A fault from the server is
            // thrown as a SoapException rather than returned.
            object[] results = Invoke("IsAdmin", new object[] { sUserName, sMachineName, sProgram, sVersion, sWebsiteUsername, sWebsitePassword });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetVersion", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAnyElement]
        public XmlNode GetVersion(string sUserName, string sMachineName, string sProgram, string sVersion)
        {
            // XmlAnyElement hands back the reply element as a raw XmlNode, so the caller has to
            // parse its content itself.
            object[] results = Invoke("GetVersion", new object[] { sUserName, sMachineName, sProgram, sVersion });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetNews", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAnyElement]
        public XmlNode GetNews(string sUserName, string sMachineName, string sProgram, string sVersion)
        {
            object[] results = Invoke("GetNews", new object[] { sUserName, sMachineName, sProgram, sVersion });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
        public byte[] GetFile(string sUserName, string sMachineName, string sProgram, string sVersion, string sFilename)
        {
            // The serializer decodes the base64Binary reply into the returned byte array.
            object[] results = Invoke("GetFile", new object[] { sUserName, sMachineName, sProgram, sVersion, sFilename });
            return (byte[])results[0];
        }
    }
}
