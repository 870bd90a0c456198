// Stand-in for the download platform's REST API (bulk-download requests, their status and their
// download links) and for its crypto gateway (the master keys), servers that can't be had here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace StandInServers
{
    public sealed class PlatformServer : StandInServer
    {
        /// <summary>
        /// Status IDs and names of the platform: a request answers Pendiente on its first status
        /// query and Listo (packed, links ready) from the second on.
        /// </summary>
        const int Pendiente = 1, Listo = 5, Error = 11;

        sealed class DownloadRequest
        {
            public DateTimeOffset StartDate { get; set; }
            public DateTimeOffset EndDate { get; set; }
            public string RFC { get; set; }
            public int Type { get; set; }
            public int DownloadType { get; set; } = 3;
            [JsonIgnore] public Guid Id;
            [JsonIgnore] public int StatusQueries;
            [JsonIgnore] public CfdiPackage Package;
        }

        sealed class GetStatusRequest
        {
            public List<Guid> RequestIDs { get; set; }
        }

        readonly string _platformUrl, _token, _cfdiFolder;
        readonly int _gatewayPort;
        readonly Dictionary<string, AsymmetricCipherKeyPair> _masterKeys = new Dictionary<string, AsymmetricCipherKeyPair>
        {
            { "TransportPrimaryMasterKey", null }, { "SessionPrimaryMasterKey", null }
        };
        readonly Dictionary<Guid, DownloadRequest> _requests = new Dictionary<Guid, DownloadRequest>();

        public PlatformServer(string platformUrl, string gatewayUrl, string token, string cfdiFolder)
        {
            _platformUrl = platformUrl.EndsWith("/") ? platformUrl : platformUrl + "/";
            _gatewayPort = new Uri(gatewayUrl).Port;
            _token = token;
            _cfdiFolder = Path.GetFullPath(cfdiFolder);
            Listen(platformUrl, gatewayUrl);
        }

        protected override Reply Route(HttpListenerRequest request, string path)
        {
            if (request.Url.Port == _gatewayPort)
                return request.HttpMethod == "GET" && path.StartsWith("api/Secrets/MasterKeys/", StringComparison.OrdinalIgnoreCase)
                    ? MasterKey(path.Substring("api/Secrets/MasterKeys/".Length)) : null;
            if (request.HttpMethod == "GET" && path.StartsWith("files/", StringComparison.OrdinalIgnoreCase))
                return Download(path.Split('/'));
            if (!path.StartsWith("api/", StringComparison.OrdinalIgnoreCase))
                return null;
            var authorization = request.Headers["Authorization"];
            if (string.IsNullOrEmpty(_token) || (authorization != _token && authorization != "Bearer " + _token))
                throw new HttpError(401, "Token no válido");
            if (Is(request, "POST", path, "api/MassiveDownload/Request"))
                return NewRequest(request);
            if (Is(request, "POST", path, "api/ISVDownload/GetStatus"))
                return Status(ReadJson<GetStatusRequest>(request).RequestIDs ?? new List<Guid>());
            if (request.HttpMethod == "GET" && path.StartsWith("api/MassiveDownload/GetAll/", StringComparison.OrdinalIgnoreCase))
                return Links(request, path.Substring("api/MassiveDownload/GetAll/".Length));
            return null;
        }

        /// <summary>
        /// The public half of a master key as PEM text ("-----BEGIN PUBLIC KEY-----"); the pair is
        /// made on first use and kept while the server runs.
        /// </summary>
        Reply MasterKey(string keyType)
        {
            var name = _masterKeys.Keys.FirstOrDefault(k => string.Equals(k, keyType, StringComparison.OrdinalIgnoreCase));
            if (name == null)
                throw new HttpError(404, "No existe la llave maestra " + keyType);
            using (var writer = new StringWriter())
            {
                new PemWriter(writer).WriteObject(KeyPair(name).Public);
                return Reply.Json(new { Base64Key = writer.ToString(), Version = "1", Usage = "WrapKey", KeyType = name, ExpirationDate = (DateTime?)null, Size = 2048 });
            }
        }

        AsymmetricCipherKeyPair KeyPair(string name)
        {
            lock (_masterKeys)
            {
                if (_masterKeys[name] == null)
                {
                    var generator = new RsaKeyPairGenerator();
                    generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(65537), new SecureRandom(), 2048, 25));
                    _masterKeys[name] = generator.GenerateKeyPair();
                }
                return _masterKeys[name];
            }
        }

        Reply NewRequest(HttpListenerRequest request)
        {
            var rfc = FielRfc(request);
            var download = ReadJson<DownloadRequest>(request);
            if (download.Type != 1 && download.Type != 2)
                throw new HttpError(400, "El tipo de solicitud debe ser 1 (emitidos) o 2 (recibidos)");
            if (!string.Equals(rfc, download.RFC, StringComparison.OrdinalIgnoreCase))
                throw new HttpError(403, $"El certificado es del RFC {rfc}, no del RFC {download.RFC} de la solicitud");
            download.Id = Guid.NewGuid();
            lock (_requests)
                _requests.Add(download.Id, download);
            return Reply.Json(new { operationID = download.Id });
        }

        Reply Status(List<Guid> ids)
        {
            lock (_requests)
                return Reply.Json(ids.Select(id =>
                {
                    if (!_requests.TryGetValue(id, out var download))
                        return new { RequestID = id, NumberDocuments = 0, StatusID = Error, Errormessage = "No existe la solicitud", Status = "Error" };
                    if (++download.StatusQueries == 1)
                        return new { RequestID = id, NumberDocuments = 0, StatusID = Pendiente, Errormessage = (string)null, Status = "Pendiente" };
                    if (download.Package == null)
                        download.Package = CfdiPackage.Build(_cfdiFolder, download.RFC, download.Type, download.StartDate.DateTime, download.EndDate.DateTime);
                    return new { RequestID = id, NumberDocuments = download.Package.Count, StatusID = Listo, Errormessage = (string)null, Status = "Listo" };
                }).ToList());
        }

        Reply Links(HttpListenerRequest request, string idText)
        {
            var rfc = FielRfc(request);
            if (!Guid.TryParse(idText, out var id))
                throw new HttpError(404, "No existe la solicitud " + idText);
            DownloadRequest download;
            lock (_requests)
                if (!_requests.TryGetValue(id, out download))
                    throw new HttpError(404, "No existe la solicitud " + idText);
            if (!string.Equals(rfc, download.RFC, StringComparison.OrdinalIgnoreCase))
                throw new HttpError(403, $"El certificado es del RFC {rfc}, no del RFC {download.RFC} de la solicitud");
            if (download.Package == null)
                throw new HttpError(409, "La solicitud aún no ha terminado");
            var baseUrl = $"{_platformUrl}files/{id}/";
            return Reply.Json(new
            {
                MetadataURLs = (download.DownloadType & 2) != 0 ? new List<string> { baseUrl + "metadata.json" } : new List<string>(),
                CfdiURLs = (download.DownloadType & 1) != 0 ? new List<string> { baseUrl + "cfdi.zip" } : new List<string>()
            });
        }

        /// <summary>
        /// files/{id}/cfdi.zip and files/{id}/metadata.json of a finished request.
        /// </summary>
        Reply Download(string[] parts)
        {
            DownloadRequest download = null;
            lock (_requests)
                if (parts.Length != 3 || !Guid.TryParse(parts[1], out var id) || !_requests.TryGetValue(id, out download) || download.Package == null)
                    return null;
            if (parts[2] == "cfdi.zip")
                return new Reply { ContentType = "application/zip", Body = download.Package.Zip };
            if (parts[2] == "metadata.json")
                return new Reply { Body = download.Package.MetadataJson };
            return null;
        }

        /// <summary>
        /// Opens the FIEL sent in the X-* headers: unwraps the session key with the transport master
        /// key (X-Algorithm 2 = RSA-OAEP with SHA-256, 0 = with SHA-1, 1 = PKCS#1 v1.5), decrypts
        /// certificate, key and password (AES-CBC, IV first), checks that the password opens the key
        /// and that the key is the certificate's, and answers the certificate's RFC.
        /// </summary>
        string FielRfc(HttpListenerRequest request)
        {
            X509Certificate certificate;
            byte[] key;
            string password;
            try
            {
                var algorithm = request.Headers["X-Algorithm"];
                var rsa = algorithm == "1" ? (IAsymmetricBlockCipher)new Pkcs1Encoding(new RsaEngine())
                    : new OaepEncoding(new RsaEngine(), algorithm == "0" ? (IDigest)new Sha1Digest() : new Sha256Digest());
                rsa.Init(false, KeyPair("TransportPrimaryMasterKey").Private);
                var wrapped = Header(request, "X-TransportKey");
                var sessionKey = rsa.ProcessBlock(wrapped, 0, wrapped.Length);
                certificate = new X509CertificateParser().ReadCertificate(Decrypt(Header(request, "X-Certificate"), sessionKey));
                key = Decrypt(Header(request, "X-PrivateKey"), sessionKey);
                password = Encoding.UTF8.GetString(Decrypt(Header(request, "X-PassPhrase"), sessionKey));
            }
            catch (Exception e) when (!(e is HttpError))
            {
                throw new HttpError(400, "No se pudo descifrar la FIEL: " + e.Message);
            }
            if (certificate == null)
                throw new HttpError(400, "El certificado de la FIEL no es válido");
            AsymmetricKeyParameter privateKey;
            try
            {
                privateKey = PrivateKeyFactory.DecryptKey(password.ToCharArray(), key);
            }
            catch (Exception)
            {
                throw new HttpError(400, "La contraseña no abre la llave privada de la FIEL");
            }
            if (!(privateKey is RsaKeyParameters rsaKey) || !(certificate.GetPublicKey() is RsaKeyParameters publicKey) || !rsaKey.Modulus.Equals(publicKey.Modulus))
                throw new HttpError(400, "La llave privada no corresponde al certificado de la FIEL");
            // The subject's x500UniqueIdentifier holds "RFC" or "RFC / RFC of the representative".
            var rfc = certificate.SubjectDN.GetValueList(X509Name.UniqueIdentifier).Cast<string>().FirstOrDefault();
            if (string.IsNullOrWhiteSpace(rfc))
                throw new HttpError(400, "El certificado de la FIEL no tiene RFC");
            return rfc.Split('/')[0].Trim();
        }

        static byte[] Header(HttpListenerRequest request, string name)
        {
            var value = request.Headers[name];
            if (string.IsNullOrEmpty(value))
                throw new HttpError(400, "Falta el encabezado " + name);
            return Convert.FromBase64String(value);
        }

        static byte[] Decrypt(byte[] data, byte[] key)
        {
            using (var aes = new AesCryptoServiceProvider { Key = key, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
            {
                aes.IV = data.Take(16).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(data, 16, data.Length - 16);
            }
        }
    }
}
