using System.Xml.Schema;
using System.Security.Cryptography;

using AutoMate.Utilities;
using AutoMate.Utilities.Database;

using AutoMate.Constructs.v11;
using AutoMate.BPAServer.DataManager.v11;

namespace AutoMate.BPAServer.Migration.v11
{
    public enum ConvertTaskResult_t
    {
        ConvertTask_OK,
        ConvertTask_NoSuchFile,
        ConvertTask_AccessDenied,
        ConvertTask_InvalidFormat,
        ConvertTask_IncorrectPassword,
        ConvertTask_PasswordRequired,
        ConvertTask_Cancelled,
        ConvertTask_ConversionFailed
    }
}
