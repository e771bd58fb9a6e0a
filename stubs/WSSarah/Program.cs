// STAND-IN: this program stands in for the club's web service WSSarah (SOAP 1.1,
// document/literal, namespace http://tempuri.org/) and for the Telegram Bot API's sendMessage.
// It is not the club's service: it answers from a data folder named on its command line.
//
//   mono bin/WSSarah.exe stubs/WSSarah/data [http://127.0.0.1:18731/]
//
// The data folder holds account.txt (the administrator's website username and password, one a
// line), version.txt (the program version the service offers), news.xml (Appointment elements)
// and files/ (the data files it serves: players, games, circuits).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace Stubs
{
    public static class Program
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Tempuri = "http://tempuri.org/";
        private static string msData;

        public static void Main(string[] args)
        {
            msData = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
            HttpListener hlListener = new HttpListener();
            hlListener.Prefixes.Add(args.Length > 1 ? args[1] : "http://127.0.0.1:18731/");
            hlListener.Start();
            Console.WriteLine("WSSarah stand-in listening, data in " + msData);
            while (true)
            {
                HttpListenerContext hlcContext = hlListener.GetContext();
                try
                {
                    Answer(hlcContext);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                    Reply(hlcContext.Response, 500, "text/xml; charset=utf-8", Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>"));
                }
            }
        }

        private static void Answer(HttpListenerContext hlcContext)
        {
            HttpListenerRequest hlrRequest = hlcContext.Request;
            string sPath = hlrRequest.Url.AbsolutePath;
            if (hlrRequest.HttpMethod == "GET" && sPath.StartsWith("/bot") && sPath.EndsWith("/sendMessage"))
            {
                // Telegram Bot API: the message is printed instead of being posted to the chat.
                Console.WriteLine("telegram chat " + hlrRequest.QueryString["chat_id"] + ": " + hlrRequest.QueryString["text"]);
                // The bot token in the path and chat_id are never checked, and the reply carries
                // only ok, with no result. The Telegram Bot API instead answers a bad token with
                // an error and returns the sent message under result. Only GET is matched here,
                // while the API also takes POST.
                Reply(hlcContext.Response, 200, "application/json", "{\"ok\":true}");
                return;
            }

            XmlDocument xdRequest = new XmlDocument();
            xdRequest.Load(hlrRequest.InputStream);
            XmlNamespaceManager xnmNames = new XmlNamespaceManager(xdRequest.NameTable);
            xnmNames.AddNamespace("soap", Soap);
            XmlElement xeCall = (XmlElement)xdRequest.SelectSingleNode("/soap:Envelope/soap:Body/*", xnmNames);
            Func<string, string> fnParameter = sName => xeCall.ChildNodes.OfType<XmlElement>().Where(xe => xe.LocalName == sName).Select(xe => xe.InnerText).FirstOrDefault() ?? string.Empty;
            Console.WriteLine(xeCall.LocalName + " from " + fnParameter("sUserName") + "@" + fnParameter("sMachineName") + " (" + fnParameter("sProgram") + " " + fnParameter("sVersion") + ")");

            string sResult;
            switch (xeCall.LocalName)
            {
                case "IsAdmin":
                    string[] asAccount = File.ReadAllLines(Path.Combine(msData, "account.txt"));
                    bool bAdmin = fnParameter("sWebsiteUsername") == asAccount[0].Trim() && fnParameter("sWebsitePassword") == asAccount[1].Trim();
                    sResult = bAdmin ? "true" : "false";
                    break;
                case "GetVersion":
                    string sProgram = fnParameter("sProgram");
                    StringBuilder sbFiles = new StringBuilder();
                    sbFiles.AppendFormat("<{0}>", sProgram);
                    sbFiles.AppendFormat("<file version=\"{0}\" date=\"\">{1}.exe</file>", File.ReadAllText(Path.Combine(msData, "version.txt")).Trim(), sProgram);
                    foreach (string sFile in Directory.GetFiles(Path.Combine(msData, "files")).OrderBy(s => s))
                    {
                        sbFiles.AppendFormat("<file version=\"\" date=\"{0:s}\">{1}</file>", File.GetLastWriteTime(sFile), SecurityElement.Escape(Path.GetFileName(sFile)));
                    }
                    sResult = sbFiles.AppendFormat("</{0}>", sProgram).ToString();
                    break;
                case "GetNews":
                    XmlDocument xdNews = new XmlDocument();
                    xdNews.Load(Path.Combine(msData, "news.xml"));
                    sResult = xdNews.DocumentElement.InnerXml;
                    break;
                case "GetFile":
                    string sFilename = fnParameter("sFilename");
                    string sServed = Directory.GetFiles(Path.Combine(msData, "files")).FirstOrDefault(s => Path.GetFileName(s) == sFilename);
                    if (sServed == null)
                    {
                        throw new FileNotFoundException("File not served: " + sFilename);
                    }
                    sResult = Convert.ToBase64String(File.ReadAllBytes(sServed));
                    break;
                default:
                    throw new InvalidOperationException("Unknown method: " + xeCall.LocalName);
            }
            Reply(hlcContext.Response, 200, "text/xml; charset=utf-8",
                Envelope(string.Format("<tns:{0}Response xmlns:tns=\"{1}\"><tns:{0}Result>{2}</tns:{0}Result></tns:{0}Response>", xeCall.LocalName, Tempuri, sResult)));
        }

        private static string Envelope(string sBody)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap + "\"><soap:Body>" + sBody + "</soap:Body></soap:Envelope>";
        }

        private static void Reply(HttpListenerResponse hlrResponse, int iStatus, string sContentType, string sBody)
        {
            byte[] abBody = Encoding.UTF8.GetBytes(sBody);
            hlrResponse.StatusCode = iStatus;
            hlrResponse.ContentType = sContentType;
            hlrResponse.ContentLength64 = abBody.Length;
            hlrResponse.OutputStream.Write(abBody, 0, abBody.Length);
            hlrResponse.Close();
        }
    }
}
