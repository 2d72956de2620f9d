/*
 * Client proxies for the remote activation and system-registration SOAP services. Each method
 * packs its arguments into an array, calls the service synchronously through
 * SoapHttpClientProtocol.Invoke and casts the first returned value. Server addresses come from
 * application settings. Each second-server class derives from the first one and only replaces the
 * address, so both servers expose the same operations.
 */
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;

// پراکسی‌های وب سرویس فعال‌سازی و ثبت سیستم (نشانی سرورها در تنظیمات برنامه: DeskWebService و SystemWebService)
namespace EasyWS.ir.valdalor.product_desk
{
    [WebServiceBinding(Name = "DeskWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class DeskWebService : SoapHttpClientProtocol
    {
        public DeskWebService()
        {
            // AppSettings returns null for a missing DeskWebService key, so the proxy then has no
            // address to call.
            Url = ConfigurationManager.AppSettings["DeskWebService"];
        }

        /// <summary>
        /// The attribute supplies the SOAP action for this call; its action name matches the name
        /// passed to Invoke.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DeskRegisterPassOS")]
        public string DeskRegisterPassOS(string key, string hardwareCode, string name, string email, string phone, string agentCode, string systemIdentifier)
        {
            // Invoke serializes the array in the order of this method's parameters and returns the
            // response values; element 0 is the service's return value, cast to string. Service
            // faults and network failures come out of Invoke as exceptions, and nothing here
            // catches them.
            return (string)Invoke("DeskRegisterPassOS", new object[] { key, hardwareCode, name, email, phone, agentCode, systemIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DeskActive")]
        public string DeskActive(string key, string hardwareCode, string contractCode, string product, string agentCode)
        {
            return (string)Invoke("DeskActive", new object[] { key, hardwareCode, contractCode, product, agentCode })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DeskCustomerCheck")]
        public string DeskCustomerCheck(string key, string hardwareCode, string contractNo, string password, string product, string agentCode)
        {
            return (string)Invoke("DeskCustomerCheck", new object[] { key, hardwareCode, contractNo, password, product, agentCode })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DeskCustomerPermanent")]
        public string DeskCustomerPermanent(string key, string hardwareCode, string contractCode, string product)
        {
            return (string)Invoke("DeskCustomerPermanent", new object[] { key, hardwareCode, contractCode, product })[0];
        }
    }
}

namespace EasyWS.ir.valdalors_desk
{
    /// <summary>
    /// سرور دوم فعال‌سازی (نشانی در تنظیم DeskWebService2)
    /// </summary>
    public class DeskWebService : valdalor.product_desk.DeskWebService
    {
        public DeskWebService()
        {
            // The base constructor runs first and sets the first server's address, which this line
            // then overwrites.
            Url = ConfigurationManager.AppSettings["DeskWebService2"];
        }
    }
}

namespace EasyWS.ir.valdalor.product_system
{
    [WebServiceBinding(Name = "SystemWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class SystemWebService : SoapHttpClientProtocol
    {
        public SystemWebService()
        {
            Url = ConfigurationManager.AppSettings["SystemWebService"];
        }

        [SoapDocumentMethod("http://tempuri.org/AddSystem")]
        public bool AddSystem(string key, string uCode, string machineCode, string serials)
        {
            // The same Invoke pattern applies here, but element 0 is cast to bool.
            return (bool)Invoke("AddSystem", new object[] { key, uCode, machineCode, serials })[0];
        }
    }
}

namespace EasyWS.ir.valdalors_system
{
    /// <summary>
    /// سرور دوم ثبت سیستم (نشانی در تنظیم SystemWebService2)
    /// </summary>
    public class SystemWebService : valdalor.product_system.SystemWebService
    {
        public SystemWebService()
        {
            Url = ConfigurationManager.AppSettings["SystemWebService2"];
        }
    }
}
