using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoDor.ApiUtils.Schema.Attribute
{
    /// <summary>
    /// Valid when the value is null or a value its enum defines.
    /// </summary>
    public class IsEnumInRangeAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            return value == null || Enum.IsDefined(value.GetType(), value);
        }
    }
}
