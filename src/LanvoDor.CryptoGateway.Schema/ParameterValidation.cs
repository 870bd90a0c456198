/*
 * Adds a Validate extension that runs every data-annotation check on a CertificateRequest and
 * reports all failures together in one InvalidParametersException.
 */
using LanvoDor.ApiUtils.Schema;
using LanvoDor.CryptoService.Common;
using System.ComponentModel.DataAnnotations;

namespace LanvoDor.CryptoGateway.Schema
{
    public static class ParameterValidation
    {
        public static void Validate(this CertificateRequest toValidate, string parameterName = null)
        {
            toValidate.ValidateNull(parameterName);
            var context = new ValidationContext(toValidate);
            var validationResults = new System.Collections.Generic.List<ValidationResult>();

            // Without validateAllProperties: true, only Required would run, and IsBase64String and
            // IsEnumInRange would be skipped.
            var isValid = Validator.TryValidateObject(toValidate, context, validationResults, validateAllProperties: true);
            if (!isValid)
            {
                // With no name given, the runtime type names the error, for example
                // ImportCertificateRequest.
                parameterName = parameterName == null ? toValidate.GetType().Name : parameterName;
                throw new ApiUtils.Schema.InvalidParametersException(parameterName, validationResults);
            }
        }
    }
}
