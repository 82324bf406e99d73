/*
 * Adds a string-keyed dictionary of error strings to IDataErrorInfo.
 */
using System.Collections.Generic;

namespace DataAccessBase
{
    public interface IBasicEntityErrorInfo : System.ComponentModel.IDataErrorInfo
    {
        Dictionary<string, string> Errors { get; }
    }
}
