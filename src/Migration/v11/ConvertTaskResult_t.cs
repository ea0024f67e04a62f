/*
 * Names the outcomes a task conversion can report: success, or the reason it stopped or failed.
 */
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
