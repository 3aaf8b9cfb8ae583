/*
 * Checks small rules the model classes keep on their own: default messages, flags derived from
 * their lists, signature counting, key-based metadata equality, the identity server switch and
 * enum output. Each test builds the models directly. Where JSON matters, it calls Json.NET with
 * default settings, so the behavior must come from the models themselves.
 */
using FenraRo.Dms.Core.Models;
using Newtonsoft.Json;
using Xunit;

namespace FenraRo.Dms.Core.Tests
{
    public class ModelRulesTests
    {
        [Fact]
        public void ExceptionResponseGivesDefaultMessagesAndLeavesNullOutOfItsJson()
        {
            Assert.Equal("Resource not found", new ExceptionResponse(404).Message);
            Assert.Equal("An unhandled error occurred", new ExceptionResponse(500).Message);
            // A 400 gets no default message. Since default settings are used, leaving the null
            // Message out has to be declared on the model.
            Assert.Equal("{\"StatusCode\":400}", JsonConvert.SerializeObject(new ExceptionResponse(400)));
        }

        [Fact]
        public void DocumentInfoTellsWhetherItHasSignedPdfsAndASignedExactCopy()
        {
            var unsigned = new DmsDocumentInfo { SignedPdfVersions = new List<SignedPdfVersion>() };
            var signed = new DmsDocumentInfo { SignedPdfVersions = new List<SignedPdfVersion> { new SignedPdfVersion() }, SignedExactCopy = new SignedPdfVersion() };

            // An empty list and a default-built info both report no signed PDF. An unset
            // SignedExactCopy reports no exact copy.
            Assert.False(unsigned.HasSignedPdf || unsigned.HasSignedExactCopy || new DmsDocumentInfo().HasSignedPdf);
            // One version is enough, even one with no signatures.
            Assert.True(signed.HasSignedPdf && signed.HasSignedExactCopy);
        }

        [Fact]
        public void SignedPdfVersionCountsItsSignaturesAndTakesTheLastAsCurrent()
        {
            var signatures = new[] { new SignedPdfSignature { Signer = "maria" }, new SignedPdfSignature { Signer = "nikos" } };
            var version = new SignedPdfVersion { SignedPdfSignatures = signatures };

            Assert.Equal(2, version.TotalSignatures);
            // The current signature is the last one in the array, here the second of two.
            Assert.Equal("nikos", version.CurrentSignature.Signer);
            Assert.Equal(0, new SignedPdfVersion().TotalSignatures);
            // A version with no signatures counts 0 and yields null instead of throwing.
            Assert.Null(new SignedPdfVersion().CurrentSignature);
        }

        [Fact]
        public void MetadataEqualsByKeyIgnoringCase()
        {
            var description = new DmsDocumentMetadata { Key = "Description", Value = "Invoice" };

            // Equality compares only Key, ignoring case and Value, so differently cased keys count
            // as the same entry.
            Assert.True(description.Equals(new DmsDocumentMetadata { Key = "description", Value = "Receipt" }));
            Assert.False(description.Equals(new DmsDocumentMetadata { Key = "DateCreated", Value = "Invoice" }));
        }

        [Fact]
        public void IdentityServerIsConfiguredOnlyWithAnAuthServerUrl()
        {
            Assert.False(new DmsAuthenticationOptions().IsIdentityServerConfigured);
            Assert.True(new DmsAuthenticationOptions { AuthServerUrl = "https://auth.example" }.IsIdentityServerConfigured);
        }

        [Fact]
        public void BackgroundJobStatusIsWrittenAsItsName()
        {
            // Default settings are used, so writing the name instead of the number comes from the
            // model's own attributes.
            var json = JsonConvert.SerializeObject(new BackgroundJob { Status = BackgroundJobStatus.Failed });

            Assert.Contains("\"Status\":\"Failed\"", json);
        }
    }
}
