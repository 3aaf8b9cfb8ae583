/*
 * Splits a PDF at every page whose extracted text holds a <pdfburst>tag</pdfburst> marker, or
 * strips the sections whose tags are not wanted. Both public paths first scan each page with
 * _FindPageIndexesFromPdfBursts, which returns 1-based start pages with their tags in page order
 * and throws when there are no tags or repeated ones. The burst path passes those start pages to
 * the nested splitter, which names each output file after its tag. It then erases the marker from
 * each output's first page. The removal path edits the document in stamping mode and returns the
 * result as bytes.
 */
namespace FenraRo.Dms.Core.Utilities;

using FenraRo.Dms.Core.Models;
using iText.Kernel.Pdf;
using System.Text.RegularExpressions;
using iText.Kernel.Pdf.Canvas.Parser;
using iText.Kernel.Pdf.Canvas.Parser.Data;
using iText.Kernel.Pdf.Canvas.Parser.Listener;
using System.Text;
using System.IO;
using iText.Kernel.Utils;

public static class PdfSplitterHelper
{
    public static List<SplitPdfDocumentIndex> SplitPdfBasedOnPdfBurst(FileInfo fileInfo)
    {
        // The FileInfo overload uses the file's own directory as the working directory, so the
        // output folder sits next to the source.
        return SplitPdfBasedOnPdfBurst(new PdfReader(fileInfo), fileInfo.DirectoryName);
    }
    public static List<SplitPdfDocumentIndex> SplitPdfBasedOnPdfBurst(Stream stream, string workingDirectory)
    {
        return SplitPdfBasedOnPdfBurst(new PdfReader(stream), workingDirectory);
    }

    public static List<SplitPdfDocumentIndex> SplitPdfBasedOnPdfBurst(PdfReader pdfReader, string workingDirectory)
    {
        // Any earlier "splitted" folder is deleted recursively, so the folder afterwards holds
        // only files from this run.
        var splittedFolder = Path.Combine(workingDirectory, "splitted");

        if (Directory.Exists(splittedFolder))
        {
            Directory.Delete(splittedFolder, recursive: true);
        }
        Directory.CreateDirectory(splittedFolder);

        var sourcePdf = new PdfDocument(pdfReader);
        var pageIndexes = _FindPageIndexesFromPdfBursts(sourcePdf);

        // The splitter gets the same list as the split points, so its nth writer takes the nth tag
        // as its file name.
        var splitter = new TaldevelDmsSplitter(sourcePdf, splittedFolder, pageIndexes);
        var pdfDocs = splitter.SplitByPageNumbers(pageIndexes.Select(p => p.PageIndex).ToArray());
        foreach (var pdfDoc in pdfDocs)
        {
            // The tagged page is the first page of each output, so only that page is cleaned, and
            // the cleaning happens before Close writes the file.
            _RemovePdfburstTagFromDocument(pdfDoc);
            pdfDoc.Close();
        }

        pdfReader.Close();

        return pageIndexes;
    }

    public static byte[] RemovePagedFromPdfBasedOnSplitTag(FileInfo fileInfo, List<string> splitTagsToKeep)
    {
        var streamToWrite = new MemoryStream();

        var pdfReader = new PdfReader(fileInfo);
        var pdfWriter = new PdfWriter(streamToWrite);
        RemovePagedFromPdfBasedOnSplitTag(pdfReader, pdfWriter, splitTagsToKeep);

        return streamToWrite.ToArray();
    }

    private static void RemovePagedFromPdfBasedOnSplitTag(PdfReader pdfReader, PdfWriter pdfWriter, List<string> splitTagsToKeep)
    {

        // Opening with both a reader and a writer edits the document in place; the removals reach
        // streamToWrite when it is closed.
        var sourcePdf = new PdfDocument(pdfReader, pdfWriter);
        var pageIndexes = _FindPageIndexesFromPdfBursts(sourcePdf);
        // Only the counts are compared. When they are equal, the document is written back
        // unchanged.
        if (pageIndexes.Count == splitTagsToKeep.Count)
        {
            sourcePdf.Close();
            return;
        }
        // Each removal shifts later pages down by one, so original indexes are reduced by this
        // count before RemovePage.
        var numOfRemovedPages = 0;
        var totalSourcePdfPages = sourcePdf.GetNumberOfPages();
        for (int i = 0; i < pageIndexes.Count; i++)
        {
            var pdfSplitTagPageIndex = pageIndexes[i];
            if (!splitTagsToKeep.Contains(pdfSplitTagPageIndex.SplitTag))
            {
                var pagesToDelete = 0;
                if (i + 1 < pageIndexes.Count)
                {
                    // Example: 10 pages with tags on 1, 4 and 8, dropping the tag on 4, gives
                    // 8-4-1 = 3 extra pages. Together with page 4 itself, that removes pages 4 to
                    // 7.
                    pagesToDelete = pageIndexes[i + 1].PageIndex - pdfSplitTagPageIndex.PageIndex - 1;  // multi-pages to delete (except 1)
                }
                else
                {
                    // The last section runs to the end. A tag on page 8 of 10 adds 10-8 = 2 extra
                    // pages, so pages 8 to 10 are removed.
                    pagesToDelete = totalSourcePdfPages - pdfSplitTagPageIndex.PageIndex;   // multi-pages to delete (except 1)
                }

                // delete first page
                sourcePdf.RemovePage(pdfSplitTagPageIndex.PageIndex - numOfRemovedPages);
                numOfRemovedPages++;

                for (var j = 0; j < pagesToDelete; j++)
                {
                    var pageIndex = pdfSplitTagPageIndex.PageIndex + j + 1;
                    // In the 4 to 7 example, every call resolves to current page 4: 5-1, 6-2 and
                    // 7-3.
                    sourcePdf.RemovePage(pageIndex - numOfRemovedPages);  // remove 1 page from each iteration
                    numOfRemovedPages++;
                }
            }
        }


        sourcePdf.Close();
    }

    private static List<SplitPdfDocumentIndex> _FindPageIndexesFromPdfBursts(PdfDocument pdfDoc)
    {

        var numOfPages = pdfDoc.GetNumberOfPages();
        var pageIndexes = new List<SplitPdfDocumentIndex>();
        for (int i = 1; i <= numOfPages; i++)
        {
            PdfPage pdfPage = pdfDoc.GetPage(i);
            // A new strategy for each page keeps text from earlier pages out of this page's
            // result.
            ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
            string text = PdfTextExtractor.GetTextFromPage(pdfPage, strategy);

            // Only the first match on a page counts. Since "." does not match a newline, a tag
            // split across lines is not found. "pdfburst+" also accepts repeated final t's.
            var matchedSplitTag = Regex.Match(text, @"<(pdfburst+)>(.*?)</(pdfburst+)>");
            if (matchedSplitTag.Success)
            {
                // Only the literal tags are stripped, so "<pdfburst>INV-7</pdfburst>" yields
                // "INV-7".
                var splitTag = matchedSplitTag.Value.Replace("<pdfburst>", "").Replace("</pdfburst>", "");
                pageIndexes.Add(new SplitPdfDocumentIndex(i, splitTag));
            }
        }

        if (pageIndexes.Count == 0)
        {
            throw new Exception("Δεν βρέθηκε κανένα pdfburst-splittag για να γίνει διαχωρισμός σελίδων. Ελέγξτε το mrt.");
        }

        // Repeated tags would give two outputs the same file name. Each duplicate tag is listed
        // with its count in the exception.
        var duplicateSplitTags = pageIndexes.GroupBy(x => x.SplitTag)
            .Where(g => g.Count() > 1)
            .Select(x => $"pdfburst-splittag : {x.Key} σύνολο : {x.Count()} "
            ).ToList();

        if (duplicateSplitTags.Any())
        {
            var strDuplicateSplitTags = string.Join(", " + Environment.NewLine, duplicateSplitTags);
            throw new Exception("Υπάρχουν αρχεία για slip που έχουν ίδιο pdfburst-splittag. " + Environment.NewLine + strDuplicateSplitTags);
        }

        return pageIndexes;
    }

    private static void _RemovePdfburstTagFromDocument(PdfDocument pdfDoc)
    {
        // A page's Contents entry may be a single stream or an array of streams, so both forms are
        // handled.
        var firstPageContents = pdfDoc.GetFirstPage().GetPdfObject().Get(PdfName.Contents);

        if (firstPageContents is PdfStream)
        {
            _RemovePdfBurstTagFromPdfStream((PdfStream)firstPageContents);
        }

        if (firstPageContents is PdfArray)
        {
            foreach (var item in (PdfArray)firstPageContents)
            {
                if (item is PdfStream)
                {
                    _RemovePdfBurstTagFromPdfStream((PdfStream)item);
                }
            }
        }
    }

    private static void _RemovePdfBurstTagFromPdfStream(PdfStream paymentSlipStream)
    {
        byte[] contentBytes = paymentSlipStream.GetBytes();
        // Latin1 maps each byte to exactly one char and back, so binary bytes in the stream come
        // through the round trip unchanged.
        string contents = Encoding.Latin1.GetString(contentBytes);
        var matchedSplitTag = Regex.Match(contents, @"<(pdfburst+)>(.*?)</(pdfburst+)>");

        if (matchedSplitTag.Success)
        {
            // The marker is removed only if its characters appear contiguously in the raw content
            // stream. Replace removes every copy of the matched text.
            contents = contents.Replace(matchedSplitTag.Value, "");
            byte[] contentBytesWithoutSplitTag = Encoding.Latin1.GetBytes(contents);
            paymentSlipStream.SetData(contentBytesWithoutSplitTag);
        }
    }

    /// <summary>
    /// Supplies one writer per output document. Output files are named by tag, in the order the
    /// split ranges are requested.
    /// </summary>
    private class TaldevelDmsSplitter : PdfSplitter
    {
        private int _order;
        private readonly string _destinationFolder;
        private readonly List<SplitPdfDocumentIndex> _splittedFilesNames;

        public TaldevelDmsSplitter(PdfDocument pdfDocument, string destinationFolder, List<SplitPdfDocumentIndex> splittedFilesNames) : base(pdfDocument)
        {
            _destinationFolder = destinationFolder;
            _splittedFilesNames = splittedFilesNames;
            _order = 0;
        }

        protected override PdfWriter GetNextPdfWriter(PageRange documentPageRange)
        {
            // The counter assumes the base splitter asks for writers in range order, once per
            // output document.
            var order = _order++;
            // Each range must contain its tag's start page, so that the file name matches its
            // content.
            if (order >= _splittedFilesNames.Count || order < 0 || !documentPageRange.IsPageInRange(_splittedFilesNames[order].PageIndex))
            {
                throw new Exception("Δε μπορέσαμε να σπάσουμε το pdf");
            }

            var splittedFileName = _splittedFilesNames[order].SplitTag;

            var destinationRoot = Path.GetFullPath(_destinationFolder);
            // The resolved path must stay under the destination folder, so a tag holding ".." or
            // separators is rejected.
            var destinationPath = Path.GetFullPath(Path.Combine(destinationRoot, splittedFileName + ".pdf"));
            var destinationPrefix = destinationRoot.EndsWith(Path.DirectorySeparatorChar)
                ? destinationRoot
                : destinationRoot + Path.DirectorySeparatorChar;
            if (!destinationPath.StartsWith(destinationPrefix, StringComparison.Ordinal))
            {
                throw new Exception("Δε μπορέσαμε να σπάσουμε το pdf");
            }

            // FileMode.Create overwrites an existing file with the same tag name.
            return new PdfWriter(new FileStream(destinationPath, FileMode.Create));
        }
    }
}
