/*
 * Data object that links an RFC to a certificate ID with an automatic-download flag, plus an
 * optional start date and instance ID. The constructors chain, each adding one field to the
 * three-argument base. The MassiveDownloadClient SaveConfigurationAsync overloads build one before
 * posting it.
 */
namespace LanvoDor.CfdiDownload.Client.Schema
{
    using Newtonsoft.Json;
    using System;

    public class ConfigurationDTO
    {
        public ConfigurationDTO()
        {

        }

        /// <summary>
        /// The two-argument SaveConfigurationAsync overload in MassiveDownloadClient calls this
        /// with true for the flag.
        /// </summary>
        public ConfigurationDTO(string rfc, Guid certificateid, bool enableAutomaticRequest) : this()
        {
            RFC = rfc;
            CertificateID = certificateid;
            AutomaticDownloadEnabled = enableAutomaticRequest;
        }

        public ConfigurationDTO(string rfc, Guid certificateid, bool enableAutomaticRequest, DateTime initialDownloadDate) : this(rfc, certificateid, enableAutomaticRequest)
        {
            InitialDownloadDate = initialDownloadDate;
        }

        public ConfigurationDTO(string rfc, Guid certificateid, bool enableAutomaticRequest, Guid instanceid) : this(rfc, certificateid, enableAutomaticRequest)
        {
            InstanceID = instanceid;
        }

        public ConfigurationDTO(string rfc, Guid certificateid, bool enableAutomaticRequest, Guid instanceid, DateTime initialDownloadDate) :
            this(rfc, certificateid, enableAutomaticRequest, instanceid)
        {
            InitialDownloadDate = initialDownloadDate;
        }

        public string RFC { get; set; }
        public Guid CertificateID { get; set; }
        public bool AutomaticDownloadEnabled { get; set; }
        /// <summary>
        /// Both fields are nullable, so constructors that omit the date or instance leave null here
        /// rather than DateTime.MinValue or Guid.Empty.
        /// </summary>
        public DateTime? InitialDownloadDate { get; set; }
        public Guid? InstanceID { get; set; }
    }
}
