/*
 * Exception type for DMS errors, with the three usual message and inner-exception constructors.
 */
using System;

namespace FenraRo.Dms.Core.Exceptions
{
    public class DmsException : Exception
    {
        public DmsException()
        {
        }

        public DmsException(string message)
            : base(message)
        {
        }

        public DmsException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
