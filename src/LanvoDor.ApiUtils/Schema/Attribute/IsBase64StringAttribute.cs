using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoDor.ApiUtils.Schema.Attribute
{
    /// <summary>
    /// Valid when the value is null (Required handles that) or a Base64 string.
    /// </summary>
    public class IsBase64StringAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            if (value == null)
                return true;
            try
            {
                Convert.FromBase64String(value.ToString());
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
