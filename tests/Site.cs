/*
 * A test client for the running site that sends plain page requests and SOAP calls, sharing one
 * cookie container so the server session persists from call to call. Call turns alternating name
 * and value arguments into the body of a SOAP envelope and posts it to the WCF endpoint. It reads
 * the reply even when the status is an error, and raises any fault as an exception. Result builds
 * on Call by deserializing the operation's Result element into the requested type.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Tests
{
    /// <summary>A client of the running site (SITE_URL, set by tests/run.sh) that keeps its session cookie.</summary>
    public class Site
    {
        /// <summary>
        /// Trailing slashes are trimmed so that paths starting with "/" join without doubling. When
        /// the variable is unset, the loopback address on port 8080 is used.
        /// </summary>
        public static readonly string Url = (Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        /// <summary>
        /// The container belongs to each instance, so a new Site starts with no cookies and
        /// therefore a fresh server session.
        /// </summary>
        readonly CookieContainer cookies = new CookieContainer();

        /// <summary>
        /// Sends a GET when body is null and a POST carrying the bytes otherwise, then returns the
        /// response text. A non-success status surfaces as a WebException from GetResponse.
        /// </summary>
        public string Get(string path, byte[] body = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.CookieContainer = cookies;
            if (body != null)
            {
                request.Method = "POST";
                using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>Calls an operation with (name, value) parameters, each written by the data contract serializer.</summary>
        public XElement Call(string operation, params object[] parameters)
        {
            StringBuilder body = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(body, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement(operation, "");
                // Arguments are read in pairs. For example, ("id", 1) writes an element named id
                // holding 1, with an empty namespace. An odd count fails on the missing value.
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    new DataContractSerializer(parameters[i + 1].GetType(), (string)parameters[i], "").WriteObject(w, parameters[i + 1]);
                }
                w.WriteEndElement();
            }
            // The serialized body is spliced in as raw text inside a SOAP 1.1 envelope with an
            // empty header-less body.
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + "/WCF/WCFServices.svc");
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            byte[] bytes = Encoding.UTF8.GetBytes(envelope);
            using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            XDocument doc;
            try
            {
                using (WebResponse response = request.GetResponse()) doc = XDocument.Load(response.GetResponseStream());
            }
            catch (WebException e)
            {
                // A SOAP fault comes back with an error status, so the response carried by the
                // exception is parsed instead of letting the exception escape.
                using (WebResponse response = e.Response) doc = XDocument.Load(response.GetResponseStream());
            }
            // Root is the Envelope, its last child the Body, and the Body's first child either the
            // operation's response element or a Fault.
            XElement answer = doc.Root.Elements().Last().Elements().First();
            // Faults become InvalidOperationException carrying the fault XML, which is what the
            // tests assert with Assert.Throws.
            if (answer.Name.LocalName == "Fault") throw new InvalidOperationException(answer.ToString());
            return answer;
        }

        public T Result<T>(string operation, params object[] parameters)
        {
            // The reply wraps the value in an element named after the operation plus "Result". For
            // example, B赛区Insert yields B赛区InsertResult, which is then read with an empty
            // namespace.
            XElement result = Call(operation, parameters).Element(operation + "Result");
            return (T)new DataContractSerializer(typeof(T), operation + "Result", "").ReadObject(result.CreateReader());
        }
    }
}
