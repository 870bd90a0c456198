using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvoDor.ApiUtils.Schema
{
    /// <summary>
    /// A parameter that failed its validation attributes; the message lists each failure.
    /// </summary>
    public class InvalidParametersException : Exception
    {
        public string ParameterName { get; }
        public List<ValidationResult> ValidationResults { get; }

        public InvalidParametersException(string parameterName, List<ValidationResult> results)
            : base($"{parameterName}: {string.Join("; ", results.Select(r => r.ErrorMessage))}")
        {
            ParameterName = parameterName;
            ValidationResults = results;
        }
    }
}
