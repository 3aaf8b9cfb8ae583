/*
 * Checks that the converters in FenraRo.Dms.Core.Converters read posted JSON into typed models and
 * write them back in a form they can read again. The first test reads a posted document, writes
 * it, reads the written text, and runs the same assertions on both results. A converter that
 * writes metadata in a shape it cannot read back therefore fails the test. The second test sends a
 * ClaimsIdentity inside DocumentIdentityDto, and a lone Claim, through the claims converters and
 * compares what comes back.
 */
using System.Security.Claims;
using FenraRo.Dms.Core.Converters;
using FenraRo.Dms.Core.Interfaces;
using FenraRo.Dms.Core.Models;
using Newtonsoft.Json;
using Xunit;

namespace FenraRo.Dms.Core.Tests
{
    public class JsonConverterTests
    {
        /// <summary>
        /// Metadata values arrive in mixed shapes. DmsAuditVersions and ExactCopy are JSON text
        /// inside a string, DmsAuditPdfs and DmsAuditSignedPdfVersions are real arrays, and a
        /// signed version's Version is a string. The assertions expect each one to be read into the
        /// same typed value either way.
        /// </summary>
        private const string PostedDocument = """
            {
              "DmsId": "5a6e3f0c-8a8b-4a43-9d57-0d8f1c2b7e11",
              "Description": "Invoice 42",
              "DocumentMeta": [
                { "Key": "DmsAuditVersions", "Value": "[{\"Version\":2,\"Username\":\"maria\"}]" },
                { "Key": "DmsAuditPdfs", "Value": [{ "Version": 1, "FileSize": 2048 }] },
                { "Key": "DmsAuditSignedPdfVersions", "Value": [{ "Version": "1", "SignedPdfSignatures": [{ "Signer": "nikos" }] }] },
                { "Key": "ExactCopy", "Value": "{\"Version\":\"3\"}" },
                { "Key": "DateCreated", "Value": "2026-12-01T10:00:00+02:00" },
                { "Key": "Department", "Value": "Λογιστήριο" }
              ]
            }
            """;

        [Fact]
        public void PostedDocumentIsReadWithTypedMetadataAndReadsTheSameWhenWrittenBack()
        {
            // One settings object is used for reading and for writing, so the written JSON goes
            // back through the same converters.
            var settings = new JsonSerializerSettings { Converters = { new JsonDocumentConverter(), new JsonDocumentMetaConverter() } };

            var document = JsonConvert.DeserializeObject<IDocument>(PostedDocument, settings);
            var writtenBack = JsonConvert.SerializeObject(document, settings);

            AssertTypedDocument(document);
            // Reading the serialized form again is what catches values that were written in a
            // shape the reader cannot turn back into types.
            AssertTypedDocument(JsonConvert.DeserializeObject<IDocument>(writtenBack, settings));
        }

        private static void AssertTypedDocument(IDocument document)
        {
            Assert.IsType<DmsDocument>(document);
            Assert.Equal("Invoice 42", document.Description);
            Assert.All(document.DocumentMeta, meta => Assert.IsType<DmsDocumentMetadata>(meta));
            var values = document.DocumentMeta.ToDictionary(m => m.Key, m => m.Value);
            // The cast throws unless the value was turned into DocumentVersion items rather than
            // left as text or a JSON token. Assert.Single then demands exactly one item and
            // returns it.
            Assert.Equal("maria", Assert.Single((IEnumerable<DocumentVersion>)values["DmsAuditVersions"]).Username);
            Assert.Equal(2048, Assert.Single((IEnumerable<DocumentVersion>)values["DmsAuditPdfs"]).FileSize);
            Assert.Equal("nikos", Assert.Single((IEnumerable<SignedPdfVersion>)values["DmsAuditSignedPdfVersions"]).CurrentSignature.Signer);
            Assert.Equal("3", ((SignedPdfVersion)values["ExactCopy"]).Version);
            // The value is compared as an object, so a string or DateTime would not equal the
            // parsed DateTimeOffset.
            Assert.Equal(DateTimeOffset.Parse("2026-12-01T10:00:00+02:00"), values["DateCreated"]);
            // Non-ASCII text has to come back unchanged.
            Assert.Equal("Λογιστήριο", values["Department"]);
        }

        [Fact]
        public void IdentityIsWrittenAndReadBackWithItsAuthenticationTypeClaimsAndName()
        {
            var settings = new JsonSerializerSettings { Converters = { new JsonClaimsIdentityConverter(), new JsonClaimsConverter() } };
            var identity = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "maria"), new Claim(ClaimTypes.Role, "clerk") }, "Bearer");

            var json = JsonConvert.SerializeObject(new DocumentIdentityDto { Identity = identity }, settings);
            // IsType fails for a subclass of ClaimsIdentity as well as for another type.
            var read = Assert.IsType<ClaimsIdentity>(JsonConvert.DeserializeObject<DocumentIdentityDto>(json, settings).Identity);
            var claim = JsonConvert.DeserializeObject<Claim>(JsonConvert.SerializeObject(new Claim("department", "sales"), settings), settings);

            Assert.Equal("Bearer", read.AuthenticationType);
            Assert.Equal("maria", read.Name);
            // IsInRole and Name look up claims by the identity's role and name claim types, so
            // these pass only if the read identity still treats the written claim types that way.
            Assert.True(new ClaimsPrincipal(read).IsInRole("clerk"));
            // Claim has no value equality, so claims are compared as ordered (Type, Value) pairs.
            Assert.Equal(identity.Claims.Select(c => (c.Type, c.Value)), read.Claims.Select(c => (c.Type, c.Value)));
            Assert.Equal(("department", "sales"), (claim.Type, claim.Value));
        }
    }
}
