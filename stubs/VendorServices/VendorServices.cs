// Stand-in for the maker's hosts that the program reaches over the web, on 127.0.0.1 only:
// - the update server (setting UpdateUrl, src/UpdateServices/VersionChecker.cs): GET <url>?version=<the program's>;
//   answers the latest version it has, which is the one asked about: no update;
// - the activation (licence) web service (settings DeskWebService, DeskWebService2; SOAP, src/EasyWS/, called by
//   LicenseActivation.ActivationForm): refuses every request with reply code 0 ("code#data#message"), for which the
//   wizard shows its own message;
// - the system registration web service (settings SystemWebService, SystemWebService2; SOAP AddSystem, called by
//   ValdaLor.Code.SystemHash): answers false, as a server that does not know this machine;
// - the version report (setting VersionWebService, src/ZalteZo/Internet.cs): takes the posted form and answers OK.
// It issues no key and accepts no licence. Started in-process by the tests, or on its own (see Main below):
//   mcs -d:VENDOR_SERVICES_MAIN -r:System.Web -out:VendorServices.exe stubs/VendorServices/VendorServices.cs
//   mono VendorServices.exe 8790
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Xml;

namespace Stubs.VendorServices
{
    public class VendorServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        /// <summary>Base address, e.g. http://127.0.0.1:8790/ ; the settings are this plus update, version, desk, system.</summary>
        public readonly string Url;

        /// <summary>What was asked, one line a request: "update 1.0.0.0", "DeskActive key=..;contractCode=..", ...</summary>
        public readonly List<string> Requests = new List<string>();

        public VendorServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        /// <summary>The application settings that point the program at this server.</summary>
        public Dictionary<string, string> Settings => new Dictionary<string, string>
        {
            ["UpdateUrl"] = Url + "update", ["VersionWebService"] = Url + "version",
            ["DeskWebService"] = Url + "desk", ["DeskWebService2"] = Url + "desk",
            ["SystemWebService"] = Url + "system", ["SystemWebService2"] = Url + "system",
        };

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception) { return; }   // stopped
            int status = 200;
            string type = "text/plain", answer;
            HttpListenerRequest request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = request.Url.AbsolutePath.Trim('/');
            if (path == "update" && request.HttpMethod == "GET" && request.QueryString["version"] != null)
            {
                Log("update " + request.QueryString["version"]);
                answer = request.QueryString["version"];
            }
            else if (path == "version" && request.HttpMethod == "POST")
            {
                var form = HttpUtility.ParseQueryString(body);
                Log("version " + form["Product"] + " " + form["Version"] + " " + form["MachineCode"]);
                answer = "OK";
            }
            else if ((path == "desk" || path == "system") && request.HttpMethod == "POST" && request.Headers["SOAPAction"] != null)
            {
                type = "text/xml; charset=utf-8";
                answer = Soap(path, body, out status);
            }
            else
            {
                status = 404;
                answer = "not found";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // The SOAP 1.1 document/literal call of the proxies in src/EasyWS/ (namespace http://tempuri.org/).
        string Soap(string service, string body, out int status)
        {
            const string ns = "http://tempuri.org/";
            var doc = new XmlDocument();
            XmlElement call = null;
            try
            {
                doc.LoadXml(body);
                var names = new XmlNamespaceManager(doc.NameTable);
                names.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                call = doc.SelectSingleNode("/soap:Envelope/soap:Body/*", names) as XmlElement;
            }
            catch (XmlException) { }
            string result = null;
            if (call != null && call.NamespaceURI == ns)
            {
                var args = new List<string>();
                foreach (XmlNode n in call.ChildNodes)
                    if (n is XmlElement) args.Add(n.LocalName + "=" + n.InnerText);
                Log(call.LocalName + " " + string.Join(";", args));
                if (service == "system" && call.LocalName == "AddSystem")
                    result = "false";   // this machine is not known here
                else if (service == "desk" && call.LocalName.StartsWith("Desk"))
                    result = "0#" + (call["contractCode", ns] ?? call["contractNo", ns])?.InnerText + "#درخواست پذیرفته نشد";
            }
            status = result == null ? 500 : 200;
            string content = result == null
                ? "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>unknown request</faultstring></soap:Fault>"
                : "<" + call.LocalName + "Response xmlns=\"" + ns + "\"><" + call.LocalName + "Result>" + SecurityElement(result)
                  + "</" + call.LocalName + "Result></" + call.LocalName + "Response>";
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                   + "<soap:Body>" + content + "</soap:Body></soap:Envelope>";
        }

        static string SecurityElement(string text) => System.Security.SecurityElement.Escape(text);

        void Log(string line)
        {
            lock (Requests) Requests.Add(line);
            Console.WriteLine("VendorServices: " + line);
        }

        public void Dispose()
        {
            listener.Close();
        }

#if VENDOR_SERVICES_MAIN
        static void Main(string[] args)
        {
            using (var server = new VendorServer(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                Console.WriteLine("Settings for ZalteZo.exe.config (appSettings):");
                foreach (var s in server.Settings)
                    Console.WriteLine("    <add key=\"" + s.Key + "\" value=\"" + s.Value + "\" />");
                Console.WriteLine("Enter ends the stand-in.");
                Console.ReadLine();
            }
        }
#endif
    }
}
