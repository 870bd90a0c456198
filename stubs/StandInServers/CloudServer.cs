// Stand-in for the cloud sign-in and licence services (servers that can't be had here): sign-in,
// token check and session release work; the licence service always refuses.
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json.Linq;

namespace StandInServers
{
    public sealed class CloudServer : StandInServer
    {
        sealed class Session
        {
            public string Id, AuthorizationHeader, RawToken;
            public DateTime ExpiresOn;
        }

        readonly string _user, _password;
        readonly string _identityId = Guid.NewGuid().ToString(), _licenseId = Guid.NewGuid().ToString();
        readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();

        public CloudServer(string cloudUrl, string user, string password)
        {
            _user = user;
            _password = password;
            Listen(cloudUrl);
        }

        protected override Reply Route(HttpListenerRequest request, string path)
        {
            if (Is(request, "POST", path, "api/Auth/LoginUser"))
                return Login(ReadJson<JObject>(request));
            var session = SessionOf(request);
            if (Is(request, "POST", path, "api/Auth/ValidateToken"))
                return Reply.Json(Token(session));
            if (Is(request, "POST", path, "api/Auth/Session/ReleaseByAuthorizationHeader"))
            {
                lock (_sessions)
                    _sessions.Remove(session.AuthorizationHeader);
                return Reply.Json(true);
            }
            // The licence service always refuses: the user's own licence holds no app, so no
            // licence is found for the service.
            if (Is(request, "GET", path, "api/UserLicenses"))
                return Reply.Json(new[] { new { LicenseID = _licenseId, Code = (string)null, OwnerID = _identityId, OwnerEmail = _user, IsOwner = true, Apps = new object[0] } });
            return null;
        }

        Reply Login(JObject body)
        {
            var credentials = body.GetValue("credentials", StringComparison.OrdinalIgnoreCase) as JObject;
            var user = (string)credentials?.GetValue("user", StringComparison.OrdinalIgnoreCase);
            var password = (string)credentials?.GetValue("password", StringComparison.OrdinalIgnoreCase);
            if (user != _user || password != _password)
                throw new HttpError(401, "Usuario o contraseña incorrectos");
            var raw = Convert.ToBase64String(Guid.NewGuid().ToByteArray()) + Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            var session = new Session { Id = Guid.NewGuid().ToString(), RawToken = raw, AuthorizationHeader = "Bearer " + raw, ExpiresOn = DateTime.Now.AddHours(1) };
            lock (_sessions)
                _sessions.Add(session.AuthorizationHeader, session);
            return Reply.Json(new { AccessToken = Token(session), Session = new { IdentityID = _identityId, ID = session.Id, ClientInformation = (string)null } });
        }

        /// <summary>
        /// The session of the Authorization header, while it has not expired; else 401.
        /// </summary>
        Session SessionOf(HttpListenerRequest request)
        {
            lock (_sessions)
                if (_sessions.TryGetValue(request.Headers["Authorization"] ?? "", out var session) && session.ExpiresOn > DateTime.Now)
                    return session;
            throw new HttpError(401, "Sesión no válida");
        }

        object Token(Session session) => new
        {
            AccessTokenType = "Bearer",
            session.Id,
            session.AuthorizationHeader,
            IdentityID = _identityId,
            TokenType = 0,
            session.RawToken,
            Audience = "DownloadCfdi",
            Issuer = "StandInServers",
            session.ExpiresOn,
            Claims = new[] { new KeyValuePair<string, string>("email", _user) },
            User = _user
        };
    }
}
