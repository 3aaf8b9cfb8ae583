/*
 * Defines a DmsException subtype whose only data is the message passed to the base.
 */
namespace FenraRo.Dms.Core.Exceptions
{
    public class DmsDocumentNotFoundException : DmsException
    {
        public DmsDocumentNotFoundException(string message)
            : base(message)
        {
        }
    }
}
