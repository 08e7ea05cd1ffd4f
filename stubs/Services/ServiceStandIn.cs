// Stand-in for the person and banking web services (servers that cannot be had here): listens on localhost
// only and answers the SOAP calls that the project's clients make, from its own data files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Services
{
    public sealed class ServiceStandIn : IDisposable
    {
        /// <summary>Where the clients' endpoints point: this machine.</summary>
        public const string Address = "http://localhost:8731/";

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private readonly HttpListener listener = new HttpListener();
        private readonly XElement persons = Data("Persons.xml");
        private readonly XElement accounts = Data("Accounts.xml");

        private ServiceStandIn()
        {
            listener.Prefixes.Add(Address);
            listener.Start();
            Task.Run(Serve);
        }

        public static ServiceStandIn Start() => new ServiceStandIn();

        public void Dispose() => listener.Close();

        private static XElement Data(string name)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
                return XElement.Load(stream);
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) when (!listener.IsListening) { return; }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XElement call = XElement.Load(context.Request.InputStream).Element(Soap + "Body").Elements().First();
            XElement result = call.Name == Tempuri + "GetPersons" ? Reply(call, GetPersons(call))
                : call.Name == Tempuri + "GetAccounts" ? Reply(call, accounts.Elements()) : null;
            XElement body = result ?? new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", "No operation " + call.Name.LocalName + "."));
            byte[] reply = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = result == null ? 500 : 200;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        private static string Member(XElement element, string name) => element.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value ?? "";

        private static XElement Reply(XElement call, IEnumerable<XElement> result) =>
            new XElement(Tempuri + (call.Name.LocalName + "Response"), new XElement(Tempuri + (call.Name.LocalName + "Result"), result));

        /// <summary>
        /// The persons of the key's entity type whose named field (any field when none is named) holds the query,
        /// ignoring case; all of them for an empty query.
        /// </summary>
        private IEnumerable<XElement> GetPersons(XElement call)
        {
            XElement key = call.Elements().First();
            string entityType = Member(key, "EntityType"), field = Member(key, "FieldName"), query = Member(key, "Query");
            return persons.Elements().Where(person =>
                Member(person, "EntityType") == entityType
                && (query == "" || person.Elements().Any(e => (field == "" || e.Name.LocalName == field) && e.Value.Contains(query, StringComparison.OrdinalIgnoreCase))));
        }
    }
}
