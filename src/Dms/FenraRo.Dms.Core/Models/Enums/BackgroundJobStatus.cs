/*
 * Status of a background job; New is zero and so is the default value.
 */
namespace FenraRo.Dms.Core.Models
{
    public enum BackgroundJobStatus
    {
        New,
        Success,
        Failed,
    }
}
