using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Security.Principal;
using System.Threading.Tasks;
using FenraRo.Dms.Core.Models;

namespace FenraRo.Dms.Core.Interfaces
{
    /// <summary>
    /// In a perfect world this interface would be used to handle the following operations against
    /// whatever DMS is being utilized ... Local File System, Windows Native, or a true industrial strength DMS.
    /// I have implemented two DMS's to show that this is possible ... a Local FileSystem and a Nextcloud implementation.
    /// This design may not be complete, more thought is needed in terms of growth scenarios, however, this
    /// may be a strong starting point to a robust DMS Manager. The fun part will be to implement growth scenarios
    /// for caching as well. So, if such a beast becomes part of the product line, it may have to be done with more
    /// abstraction and generics OR we just implement a dms manager for each architecture.
    /// </summary>
    public interface IDmsService
    {
        /// <summary>
        /// Options and Application are get-only here. SwitchApplicationConfig is the only member
        /// that takes an application name to change the configuration the service works against.
        /// </summary>
        DmsOptions Options { get; }
        string Application { get; }

        void SwitchApplicationConfig(string application);
        /// <summary>
        /// Returns System.Version, so compare versions with its operators rather than as text. As
        /// strings "10.0" sorts before "9.0", but as Version 10.0 is greater than 9.0.
        /// </summary>
        Task<Version> GetDmsVersion();

        /// <summary>
        /// Move a file to a DMS
        /// </summary>
        [Obsolete("Use CreateDocumentAsync.")]
        Task<SaveResult> SaveDocumentAsync(IDocument document, FileInfo fileInfo, IIdentity identity, bool afterMoveDeleteFile = true);
        /// <summary>
        /// Obsolete without the error flag only raises a compiler warning, so existing calls still
        /// build. CreateDocumentAsync has the same parameters, including afterMoveDeleteFile
        /// defaulting to true, so moving to it is a rename.
        /// </summary>
        [Obsolete("Use CreateDocumentAsync.")]
        Task<SaveResult> SaveDocumentAsync(IDocument document, Stream stream, IIdentity identity);

        /// <summary>
        /// afterMoveDeleteFile defaults to true, so a caller that leaves it out asks for the source
        /// file to be removed once it is stored. Pass false to keep using the file afterwards.
        /// </summary>
        Task<SaveResult> CreateDocumentAsync(IDocument document, FileInfo fileInfo, IIdentity identity, bool afterMoveDeleteFile = true);
        /// <summary>
        /// The stream overload has no delete flag, since there is no file to remove.
        /// </summary>
        Task<SaveResult> CreateDocumentAsync(IDocument document, Stream stream, IIdentity identity);

        /// <summary>
        /// Updates return an IDocument rather than the SaveResult that CreateDocumentAsync returns.
        /// Use the returned document rather than assuming the argument was changed in place.
        /// </summary>
        Task<IDocument> UpdateDocumentAsync(IDocument document, FileInfo fileInfo, IIdentity identity);
        Task<IDocument> UpdateDocumentAsync(IDocument document, Stream stream, IIdentity identity);

        /// <summary>
        /// This function will delete the latest document only
        /// </summary>
        /// <param name="document">The Document to Delete</param>
        Task DeleteDocumentAsync(IDocument document);

        /// <summary>
        /// This will delete the document and all history
        /// </summary>
        /// <param name="document">The Document to Delete</param>
        Task ForceDeleteDocumentAsync(IDocument document);

        /// <summary>
        /// Get a document stream
        /// </summary>
        /// <param name="getDocumentRequest"></param>
        /// <returns></returns>
        DmsStream GetDocumentStream(GetDocumentRequest getDocumentRequest);
        /// <summary>
        /// Takes the same request as the synchronous GetDocumentStream above. Use this one in async
        /// code so no thread blocks while the stream is fetched.
        /// </summary>
        Task<DmsStream> GetDocumentStreamAsync(GetDocumentRequest getDocumentRequest);

        /// <summary>
        /// Keyed by an IDocument instead of a GetDocumentRequest. IDocument carries DmsId and
        /// ApplicationTag.
        /// </summary>
        Task<DmsStream> GetDocumentStreamAsync(IDocument document);
        /// <summary>
        /// Returns a single zipped stream for the folder in the request, not one stream per
        /// document.
        /// </summary>
        Task<DmsStream> GetZippedDocumentsStreamByFolderAsync(GetZippedDocumentsRequest request);
        /// <summary>
        /// Gets the document metadata
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="applicationTag"></param>
        /// <returns></returns>
        Task<IList<IDocumentMeta>> GetDocumentMetadataAsync(Guid documentId, string? applicationTag = null);

        /// <summary>
        /// Replaces all document metadata in the DMS with the provided metadata
        /// </summary>
        /// <param name="getDocumentRequest"></param>
        /// <param name="documentMeta"></param>
        /// <returns></returns>
        /// <exception cref="DmsDocumentNotFoundException"></exception>
        /// <exception cref="DmsException"></exception>
        Task<DmsDocument> UpdateDocumentMetadataAsync(GetDocumentRequest getDocumentRequest, List<IDocumentMeta> documentMeta);

        /// <summary>
        /// Get Document
        /// </summary>
        /// <param name="getDocumentRequest"></param>
        /// <returns></returns>
        /// <exception cref="DmsDocumentNotFoundException"></exception>
        /// <exception cref="DmsException"></exception>
        Task<DmsDocument> GetDmsDocumentAsync(GetDocumentRequest getDocumentRequest);

        /// <summary>
        /// Get Documents
        /// </summary>
        /// <param name="getDocumentRequestList"></param>
        /// <returns></returns>
        /// <exception cref="DmsDocumentNotFoundException"></exception>
        Task<List<DmsDocument>> GetDmsDocumentsAsync(List<GetDocumentRequest> getDocumentRequestList);

        /// <summary>
        /// Getted Document with applications tag as Filter
        /// </summary>
        /// <param name="getDocumentsRequest"></param>
        /// <returns></returns>
        /// <exception cref="DmsDocumentNotFoundException"></exception>
        /// <exception cref="DmsException"></exception>
        Task<List<DmsDocument>> GetDmsDocumentsAsync(GetDocumentsRequest getDocumentsRequest);

        /// <summary>
        /// The info lookups mirror the stream lookups: one overload takes an IDocument, the other a
        /// GetDocumentRequest.
        /// </summary>
        Task<DmsDocumentInfo> GetDmsDocumentInfoAsync(IDocument document);

        Task<DmsDocumentInfo> GetDmsDocumentInfoAsync(GetDocumentRequest getDocumentRequest);

        /// <summary>
        /// The batch forms take a List rather than an IEnumerable, so a lazy query has to be
        /// materialised first. Both batch parameters are named documents, even the one that holds
        /// requests.
        /// </summary>
        Task<List<DmsDocumentInfo>> GetDmsDocumentsInfoAsync(List<IDocument> documents);

        Task<List<DmsDocumentInfo>> GetDmsDocumentsInfoAsync(List<GetDocumentRequest> documents);

        /// <summary>
        /// Gets a list of all the versions of the given document.
        /// The list is ordered by the latest version, where the
        /// first item would be the latest version of the document.
        /// </summary>
        /// <param name="document">The document to retrieve the versions for.</param>
        /// <returns>The list of document versions.</returns>
        Task<IEnumerable<DocumentVersion>> GetDocumentVersionsAsync(IDocument document);

        /// <summary>
        /// Takes the DocumentVersion type that GetDocumentVersionsAsync returns, so an entry from
        /// that list, ordered latest first, can be passed straight back.
        /// </summary>
        Task RestoreToVersionAsync(IDocument document, DocumentVersion documentVersion, IIdentity identity);

        /// <summary>
        /// Here the version is an int, while GetSignedPdfStreamAsync takes a nullable string.
        /// Version values are not typed alike across this interface, so convert them explicitly
        /// when passing one to the other.
        /// </summary>
        Task<DmsStream> GetDocumentVersionStreamAsync(IDocument document, int version);

        #region PDF
        /// <summary>
        /// Checks if a PDF of the provided document exists.
        /// </summary>
        /// <param name="document">The document to check for.</param>
        /// <returns></returns>
        Task<bool> HasPdfAsync(IDocument document);

        /// <summary>
        /// Creates a PDF of the latest version of the document in the DMS.
        /// </summary>
        /// <param name="document">The document to create a PDF for.</param>
        /// <param name="identity">The identity of the user creating the PDF.</param>
        /// <returns>The document of the PDF.</returns>
        Task<IDocument> CreatePdfAsync(IDocument document, IIdentity identity);

        /// <summary>
        /// Creates a PDF of the file content of the stream, and saves it in the DMS.
        /// </summary>
        /// <param name="document">The document to create a PDF for.</param>
        /// <param name="identity">The identity of the user creating the PDF.</param>
        /// <param name="stream">The contents to create the PDF of.</param>
        /// <returns>The document of the PDF.</returns>
        Task<IDocument> CreatePdfAsync(IDocument document, IIdentity identity, Stream stream);

        /// <summary>
        /// Gets the file stream of the PDF of the latest document version in the DMS.
        /// </summary>
        /// <param name="document">The document to stream the PDF from.</param>
        /// <returns>The DMS stream of the document.</returns>
        Task<DmsStream> GetPdfStreamAsync(IDocument document);

        /// <summary>
        /// Gets the document stream of the signed PDF of the provided document.
        /// If the version is null, gets the latest version of the signed PDF.
        /// </summary>
        /// <param name="document">The document to get the signed PDF stream of.</param>
        /// <param name="version">The version of the signed PDF to get. If this parameter is null, gets the latest
        /// version of the signed PDF.</param>
        /// <returns></returns>
        Task<DmsStream> GetSignedPdfStreamAsync(IDocument document, string? version);
        /// <summary>
        /// Gets the document stream of the latest version of the signed PDF of the provided document.
        /// </summary>
        /// <param name="document">The document to get the signed PDF stream of.</param>
        /// <returns>The latest version as stream from the document</returns>
        Task<DmsStream> GetLatestSignedPdfStreamVersionAsync(IDocument document);

        /// <summary>
        /// Saves the signed pdf on the document in the DMS.
        /// </summary>
        /// <param name="document">The document that belongs to the signed pdf.</param>
        /// <param name="stream">The stream that contains the content of the signed pdf.</param>
        /// <param name="identity">The identity of the person saving the signed pdf.</param>
        /// <returns>The new form of the document.</returns>
        Task<IDocument> SaveSignedPdfAsync(IDocument document, Stream stream, IIdentity identity);
        
        /// <summary>
        /// Unpacks the (signed) PDF, and saves the signed versions that are included in the PDF as a signed version of the document in the DMS.
        /// </summary>
        /// <param name="document">The document that belongs to the signed pdf.</param>
        /// <param name="stream">The stream that contains the content of the signed pdf.</param>
        /// <param name="identity">The identity of the person saving the signed pdf.</param>
        /// <returns>True when all the signed version of the PDF have been exported; False if there are no signed versions found in the PDF.</returns>
        Task<bool> ExportSignedVersionsOfSignedPdf(IDocument document, Stream stream, IIdentity identity);

        /// <summary>
        /// Legacy method.
        /// Deletes the signed PDF linked to the document from the DMS.
        /// </summary>
        /// <param name="document">The document to delete the PDF from.</param>
        /// <param name="identity">The identity of the person deleting the signed pdf.</param>
        [Obsolete("This method has been deprecated. Use DeleteLatestSignedPdfAsync instead.")]
        Task DeleteSignedPdfAsync(IDocument document, IIdentity identity);
        
        /// <summary>
        /// Deletes the latest version of the signed PDF(s) from the DMS.
        /// </summary>
        /// <param name="document">The document to delete the PDF(s) from.</param>
        /// <param name="identity">The identity of the person deleting the signed pdf(s).</param>
        Task DeleteLatestSignedPdfAsync(IDocument document, IIdentity identity);
        
        /// <summary>
        /// Deletes all the signed PDF version(s) from the DMS.
        /// </summary>
        /// <param name="document">The document to delete the PDF(s) from.</param>
        /// <param name="identity">The identity of the person deleting the signed pdf(s).</param>
        Task DeleteAllSignedPdfsAsync(IDocument document, IIdentity identity);

        /// <summary>
        /// Checks if the stream contains a digital signature.
        /// </summary>
        /// <param name="stream">The stream to check.</param>
        /// <returns>True if there's a digital signature in the stream; False if there's not found a signature in the PDF.</returns>
        Task<bool> StreamHasSignatures(Stream stream);
        
        /// <summary>
        /// Gets the amount of digital signatures in the stream.
        /// </summary>
        /// <param name="stream">The stream to check.</param>
        /// <returns>The number of signatures in the PDF.</returns>
        Task<int> GetNumberOfSignaturesOnStreamAsync(Stream stream);

        /// <summary>
        /// Saves the exact provided stream as a copy which the user signed, ignoring all other digital signatures.
        /// </summary>
        /// <param name="document">The document which the copy belongs to.</param>
        /// <param name="stream">The stream to save in the DMS.</param>
        /// <param name="identity">The identity of the person who signed the PDF</param>
        Task SaveSignedExactCopyAsync(IDocument document, Stream stream, IIdentity identity);
        
        /// <summary>
        /// Deletes the exact signed copy that belongs to the provided document from the DMS.
        /// </summary>
        /// <param name="document">The document to delete the exact signed copy on.</param>
        Task DeleteSignedExactCopyAsync(IDocument document);

        /// <summary>
        /// Creates an unsigned exact copy of the latest version of the document's PDF.
        /// </summary>
        /// <param name="document">The document that a copy of their PDFs should be made of.</param>
        /// <param name="identity">The identity of the user that's adding the document to DMS.</param>
        Task CreateUnsignedExactCopyAsync(IDocument document, IIdentity identity);

        /// <summary>
        /// Retrieves the stream of the unsigned exact copy of the document.
        /// </summary>
        /// <param name="document">The document to retrieve the stream of the unsigned exact copy from.</param>
        /// <returns>The stream of the unsigned exact copy of the document.</returns>
        Task<DmsStream> GetUnsignedExactCopyStreamAsync(IDocument document);
        
        /// <summary>
        /// Retrieves the stream of the signed exact copy of the document.
        /// </summary>
        /// <param name="document">The document to retrieve the stream of the signed exact copy from.</param>
        /// <returns>The stream of the signed exact copy of the document.</returns>
        Task<DmsStream> GetSignedExactCopyStreamAsync(IDocument document);
        
        /// <summary>
        /// Unlike CreatePdfAsync and SaveSignedPdfAsync, this takes no identity and returns no
        /// document. Callers that need the stamped result must fetch it again.
        /// </summary>
        Task AddStampToPdfAsync(IDocument document, PdfStampOptions pdfStampOptions);
        #endregion

        /// <summary>
        /// Rotates the image, saving a new version of the document.
        /// </summary>
        /// <param name="document">The document to be rotated.</param>
        /// <returns></returns>
        Task RotateImageAsync(IDocument document);

        /// <summary>
        /// Moves a document to another application tag, if the provided application
        /// tag exists.
        /// </summary>
        /// <param name="document">The document to be moved.</param>
        /// <param name="targetApplicationTag">The target application</param>
        /// <param name="identity">The identity of the user performing the action.</param>
        /// <param name="newMetadata">The document metadata to override the existing document metadata with.</param>
        Task MoveDocumentToAnotherApplicationTagAsync(IDocument document, string targetApplicationTag, IIdentity identity, IEnumerable<IDocumentMeta> newMetadata);
        
        /// <summary>
        /// Deletes all DMS-storage of the provided application tag.
        /// </summary>
        /// <param name="applicationTag">The application tag to recursively delete it's entire DMS-storage.</param>
        /// <param name="forceDelete">Boolean that indicates whether a disk delete should be forced (that is, without a dms soft-delete file)</param>
        Task DeleteApplicationTagDirectoryContents(string applicationTag, bool forceDelete = false);
    }
}
