// Stand-in for the document store (ADD), a server that can't be had here: its WCF services
// (sacisecurity, sessions, fiscal, digitalstorage, dalriren) and its storage REST API
// (storageRestServices/addapi), all answering from one in-memory store of documents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using DownloadCfdi.ADD.DigitalStorageServiceReference;
using DownloadCfdi.ADD.SaciServiceReference;
using DownloadCfdi.ADD.SecurityServiceReference;
using DownloadCfdi.ADD.SessionServiceReference;
using DownloadCfdi.ADD.StampServiceReference;
using Newtonsoft.Json.Linq;
using SaciEntities.Sessions;
using SaciEntities.Sessions.Etc;

namespace StandInServers
{
    public sealed class AddServer : StandInServer
    {
        readonly ServiceHost _host;
        // The values of each open session, by session guid and name.
        readonly Dictionary<string, Dictionary<string, ObSession>> _sessions = new Dictionary<string, Dictionary<string, ObSession>>();
        readonly List<AddStoreDocument> _documents = new List<AddStoreDocument>();

        /// <summary>
        /// The companies (the store's indexes), one "guid|RFC|name" a company, separated by ';'.
        /// </summary>
        internal StorageBasicInfo[] Companies { get; }
        internal string Version { get; }

        public AddServer(string baseUrl, string companies, string version)
        {
            Companies = companies.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split('|'))
                .Select(c => new StorageBasicInfo { guidIndex = c[0].Trim(), RFC = c[1].Trim(), aliasIndex = c[2].Trim() }).ToArray();
            Version = version;
            baseUrl = baseUrl.TrimEnd('/');
            // One host listens for the five services, so that Mono's service model keeps only two
            // pool threads waiting for requests; each service is told apart by its address.
            _host = new ServiceHost(new AddServices(this));
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max, HostNameComparisonMode = HostNameComparisonMode.Exact };
            foreach (var (contract, path) in new[] { (typeof(ISecurityServices), "sacisecurity"), (typeof(ISessionServices), "sessions"),
                (typeof(IStampService), "fiscal"), (typeof(IDigitalStorage), "digitalstorage"), (typeof(ISaciServices), "dalriren") })
                _host.AddServiceEndpoint(contract, binding, new Uri(baseUrl + "/" + path), new Uri(baseUrl + "/"));
            // Opened without the caller's context, so a window's thread that waits on a call does
            // not also have to serve it.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            _host.Open();
            SynchronizationContext.SetSynchronizationContext(context);
            Listen(baseUrl + "/storageRestServices");
        }

        internal Session Login(Session session)
        {
            if (string.IsNullOrEmpty(session?.user?.name))
                throw new FaultException("Falta el usuario");
            var guid = Guid.NewGuid().ToString();
            lock (_sessions)
                _sessions.Add(guid, new Dictionary<string, ObSession>());
            return new Session { guid = guid, user = session.user, aplication = session.aplication };
        }

        internal Dictionary<string, ObSession> SessionValues(string guidSession)
        {
            lock (_sessions)
                if (guidSession != null && _sessions.TryGetValue(guidSession, out var values))
                    return values;
            throw new FaultException("Sesión no válida: " + guidSession);
        }

        internal void SetValue(string guidSession, string name, ObSession value)
        {
            var values = SessionValues(guidSession);
            lock (_sessions)
                values[name] = value;
        }

        /// <summary>
        /// The company that the session's "ObSession" value names.
        /// </summary>
        internal StorageBasicInfo CompanyOf(string guidSession)
        {
            var values = SessionValues(guidSession);
            ObSession session;
            lock (_sessions)
                values.TryGetValue("ObSession", out session);
            return Company(session?.IdCompany) ?? throw new FaultException("La sesión no tiene empresa");
        }

        internal StorageBasicInfo Company(string guid)
            => Companies.FirstOrDefault(c => string.Equals(c.guidIndex, guid, StringComparison.OrdinalIgnoreCase));

        internal List<AddStoreDocument> Documents(string company)
        {
            lock (_documents)
                return _documents.Where(d => string.Equals(d.Company, company, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        internal void Add(AddStoreDocument document)
        {
            lock (_documents)
                _documents.Add(document);
        }

        /// <summary>
        /// storageRestServices/addapi/documentos/datas/{company}?columnas=..&amp;queryset=..&amp;pag=..&amp;rpp=..
        /// and storageRestServices/addapi/servicios/ambiente/{company}.
        /// </summary>
        protected override Reply Route(HttpListenerRequest request, string path)
        {
            var parts = path.Split('/');
            if (request.HttpMethod != "GET" || parts.Length != 5 || !parts[1].Equals("addapi", StringComparison.OrdinalIgnoreCase))
                return null;
            var company = Company(parts[4]) ?? throw new HttpError(404, "No existe la empresa " + parts[4]);
            var route = parts[2] + "/" + parts[3];
            if (route.Equals("servicios/ambiente", StringComparison.OrdinalIgnoreCase))
                return Reply.Json(new { guid = company.guidIndex, addversion = Version, provider = "lucene" });
            if (!route.Equals("documentos/datas", StringComparison.OrdinalIgnoreCase))
                return null;
            // queryset: [{'C': column, 'V': [values], 'O': 0}], every condition an equality.
            var conditions = JArray.Parse(request.QueryString["queryset"] ?? "[]");
            if (conditions.Any(c => (int)c["O"] != 0))
                throw new HttpError(400, "Solo se admite el operador 0 (igual)");
            var rows = Documents(company.guidIndex)
                .Where(d => conditions.All(c => c["V"].Any(v => string.Equals(d[(string)c["C"]], (string)v, StringComparison.OrdinalIgnoreCase))))
                .ToList();
            var columns = (request.QueryString["columnas"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int.TryParse(request.QueryString["pag"], out var page);
            int.TryParse(request.QueryString["rpp"], out var perPage);
            return Reply.Json(new
            {
                totalItems = rows.Count,
                data = rows.Skip((Math.Max(page, 1) - 1) * perPage).Take(perPage > 0 ? perPage : rows.Count)
                    .Select(d => columns.ToDictionary(c => c.ToLowerInvariant(), c => d[c]))
            });
        }

        public override void Dispose()
        {
            _host.Close();
            base.Dispose();
        }
    }
}
