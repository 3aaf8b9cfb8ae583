/*
 * Abstract base for background job arguments; subclasses may override the file name and job type.
 */
namespace FenraRo.Dms.Core.Models
{
    public abstract class CreateBackgroundJobArgs
    {
        public virtual string RelatedFileName { get; set; }

        public virtual string JobType { get; set; }

        public string UserCreated { get; set; }
    }
}
