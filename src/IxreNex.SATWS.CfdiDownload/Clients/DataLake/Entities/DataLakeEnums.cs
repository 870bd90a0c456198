/*
 * Plain data types for a scoring service: login and token results, license, app, feature and
 * instance records, company links, and the request, download and count results tied to CFDI
 * download requests. Nothing here holds logic beyond default values and Display metadata, so each
 * type is only as valid as whatever fills it. The status enum is shared by RequestResult and
 * DownloadResult, and CountResponse carries the probability enum beside a string form of it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities
{
    /// <summary>
    /// Holds a fixed service name and identifier as static read-only strings, so they are read from
    /// the type; the public constructor adds nothing.
    /// </summary>
    public class Service
    {
        public Service(){ }
        public static string Name { get; } = "Scoring";
        public static string ID { get; } = "00000000-0000-0000-0000-000000000000";
    }

    /// <summary>
    /// Rates how reliable a count is by the ± range as a share of the total, per each Display
    /// description: 0 under 1%, 1 under 10%, 2 under 25%, 3 under 50%; each ShortName is the
    /// member's numeric value as text.
    /// </summary>
    public enum CountProbabilityEnum
    {
        [Display(Name = "ConfiablePobre", Description = "Excelente si el rango (+-) es menor a 1% del total", ShortName = "0")]
        ConfiablePobre = 0, //excelente
        [Display(Name = "ConfiableBajo", Description = "Bueno si el rango(+-) es menor al 10% del total", ShortName = "1")]
        ConfiableBajo = 1,//bueno
        [Display(Name = "ConfiableMedio", Description = "Regular 	si el rango (+-) es menor a 25% del total", ShortName = "2")]
        ConfiableMedio = 2,
        [Display(Name = "ConfiableAlto", Description = "Malo si el rango (+-) es menor a 50% del total", ShortName = "3")]
        ConfiableAlto = 3
    }

    /// <summary>
    /// Result of a login: identifiers for user, license, instance and resource, plus status fields
    /// describing the outcome.
    /// </summary>
    public class LoginData
    {
        public string userToken { get; set; }
        public string userID { get; set; }
        public string LicenseID { get; set; }
        public string LicenseServiceID { get; set; }
        public string InstanceID { get; set; }
        public string ResourceID { get; set; }
        public string ContpaqiApplicationID { get; set; }
        public string IdentityWorkID { get; set; }

        /// <summary>
        /// A new instance reports status OK but IsSuccessful false, so whoever fills it must set
        /// IsSuccessful explicitly; a default status code alone does not mean success.
        /// </summary>
        public System.Net.HttpStatusCode StatusCode { get; set; } = System.Net.HttpStatusCode.OK;
        public string StatusMsg { get; set; }
        public bool IsSuccessful { get; set; } = false;
    }

    public class AccessTokenModel
    {
        public Token AccessToken { get; set; }
        public UserSession Session { get; set; }
    }

    public class Token
    {
        public string AccessTokenType { get; set; }
        public string Id { get; set; }
        public string AuthorizationHeader { get; set; }
        public string IdentityID { get; set; }
        public int TokenType { get; set; }
        public string RawToken { get; set; }
        public string Audience { get; set; }
        public string Issuer { get; set; }
        public DateTime ExpiresOn { get; set; }
        /// <summary>
        /// A list of pairs rather than a dictionary, so the same claim type can appear more than
        /// once and order is kept.
        /// </summary>
        public List<KeyValuePair<string, string>> Claims { get; set; }
        public string User { get; set; }
    }

    public class UserSession
    {
        public string IdentityID { get; set; }
        public string ID { get; set; }
        public string ClientInformation { get; set; }
    }

    public class UserLicensesModel
    {
        public string LicenseID { get; set; }
        public string Code { get; set; }
        public string OwnerID { get; set; }
        public string OwnerFirstName { get; set; }
        public string OwnerLastName { get; set; }
        public string OwnerSecondLastName { get; set; }
        public string OwnerEmail { get; set; }
        public bool IsOwner { get; set; }
        /// <summary>
        /// Apps nest Features, giving a license → app → feature tree; each level may be null when
        /// not populated.
        /// </summary>
        public List<AppModel> Apps { get; set; }
    }

    public class AppModel
    {
        public string AppID { get; set; }
        public string AppName { get; set; }
        public string ServiceID { get; set; }
        public string ServiceName { get; set; }
        public string LicenseServiceID { get; set; }
        public bool HasManagerRole { get; set; }
        public bool IsExpired { get; set; }
        public bool IsMainAppService { get; set; }
        /// <summary>
        /// Expiration and activation dates are kept as strings, so any date comparison needs
        /// parsing first.
        /// </summary>
        public string ExpirationDate { get; set; }
        public string ActivationDate { get; set; }
        public List<FeatureModel> Features { get; set; }
    }

    public class FeatureModel
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Limit { get; set; }
        public string Applied { get; set; }
        public bool Unlimited { get; set; }
    }

    public class LicenseInstanceModel
    {
        public string InstanceID { get; set; }
        public string ResourceID { get; set; }
        public string ServiceID { get; set; }
        public string ServiceName { get; set; }
        public string InstanceName { get; set; }
        public string AppID { get; set; }
        public string AppName { get; set; }
        public string RFC { get; set; }
        public string StatusID { get; set; }
        public string InactiveDate { get; set; }
        public string InactiveIdentityID { get; set; }
        public string InactiveIdentityName { get; set; }
        /// <summary>
        /// RemainingDays is text too; arithmetic on it needs parsing.
        /// </summary>
        public string RemainingDays { get; set; }

    }

    public class CompanyModel
    {
        public string CompanyID { get; set; }
        public string GrantedLicenseServiceID { get; set; }
        public string LicenseID { get; set; }
    }

    /// <summary>
    /// Values jump from 2 to 10; code testing ranges rather than names must allow for the gap, and
    /// casting an int with no named member still succeeds without error.
    /// </summary>
    public enum CFDIRequestStatusEnum
    {
        Indefinido = 0,
        Pendiente = 1,
        Procesando = 2,
        Listo = 10,
        Error = 11
    }

    public class RequestResult
    {
        public Guid RequestId { get; set; }
        public string Count { get; set; }
        /// <summary>
        /// StatusId and Status have the same enum type, so both can hold the request state and may
        /// be filled separately.
        /// </summary>
        public CFDIRequestStatusEnum StatusId { get; set; }
        public CFDIRequestStatusEnum Status { get; set; }
        public string CodeError { get; set; }
    }

    public class DownloadResult
    {
        /// <summary>
        /// Count is a string here and in RequestResult and CountResponse, not a number.
        /// </summary>
        public string Count { get; set; }
        public CFDIRequestStatusEnum StatusId { get; set; }
        public CFDIRequestStatusEnum Status { get; set; }
        public string CodeError { get; set; }
        public List<string> CfdisURLs { get; set; }
    }

    public class CountResponse
    {
        public string Count { get; set; }
        public CountProbabilityEnum Probability { get; set; }
        public string ProbabilityId { get; set; }
        public string CodeError { get; set; }
    }
}
