/*
 * Pairs a document with the identity acting on it.
 */
using FenraRo.Dms.Core.Interfaces;
using System.Security.Principal;

namespace FenraRo.Dms.Core.Models
{
    public class DocumentIdentityDto
    {
        public IDocument Document { get; set; }
        public IIdentity Identity { get; set; }
    }
}
