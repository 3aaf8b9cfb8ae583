/*
 * Tests PdfSplitterHelper on small PDFs built with PDFsharp, one text string per page, where some
 * pages carry a tag written as <pdfburst>NAME</pdfburst>. Splitting is checked through the files
 * written to a "splitted" folder beside the input and the page content read back from them.
 * Keeping tags is checked through the returned bytes. Bad inputs must throw a given message and
 * leave no file behind. xUnit creates a new instance for each test, so each test gets its own
 * temporary directory, deleted in Dispose.
 */
using System.Text;
using FenraRo.Dms.Core.Utilities;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace FenraRo.Dms.Core.Tests
{
    public class PdfSplitterHelperTests : IDisposable
    {
        private readonly DirectoryInfo _workingDirectory = Directory.CreateTempSubdirectory("dms-core-");

        public void Dispose()
        {
            _workingDirectory.Delete(recursive: true);
        }

        [Fact]
        public void SplitStartsADocumentAtEachTaggedPageAndTakesTheTagOut()
        {
            var pdf = WriteTaggedPdf();

            var indexes = PdfSplitterHelper.SplitPdfBasedOnPdfBurst(pdf);

            // Page indexes are 1-based. Tagged pages 1, 3 and 4 start A, B and C, and untagged
            // page 2 stays with A.
            Assert.Equal(new[] { ("A", 1), ("B", 3), ("C", 4) }, indexes.Select(i => (i.SplitTag, i.PageIndex)));
            var splitted = Path.Combine(_workingDirectory.FullName, "splitted");
            var slipA = PageContents(File.ReadAllBytes(Path.Combine(splitted, "A.pdf")));
            Assert.Equal(2, slipA.Count);
            // The text before the tag survives, including the one-byte Latin-1 character and the
            // trailing space, so only the tag itself is cut from the content.
            Assert.Contains("(Slip \u00e9 ) Tj", slipA[0]);
            var slipB = Assert.Single(PageContents(File.ReadAllBytes(Path.Combine(splitted, "B.pdf"))));
            Assert.Contains("(Slip ) Tj", slipB);
            Assert.DoesNotContain("pdfburst", slipB);
            Assert.Single(PageContents(File.ReadAllBytes(Path.Combine(splitted, "C.pdf"))));
        }

        [Fact]
        public void KeepingChosenTagsLeavesOnlyTheirPages()
        {
            // With A on pages 1–2, B on page 3 and C on page 4, keeping A and C drops only page 3.
            var pdf = PdfSplitterHelper.RemovePagedFromPdfBasedOnSplitTag(WriteTaggedPdf(), new List<string> { "A", "C" });

            var pages = PageContents(pdf);
            Assert.Equal(3, pages.Count);
            // Unlike splitting, keeping pages leaves the tag text in place.
            Assert.Contains("<pdfburst>A</pdfburst>", pages[0]);
            Assert.Contains("(Terms)", pages[1]);
            Assert.Contains("<pdfburst>C</pdfburst>", pages[2]);
        }

        [Fact]
        public void KeepingEveryTagGivesAllPagesBack()
        {
            var pdf = PdfSplitterHelper.RemovePagedFromPdfBasedOnSplitTag(WriteTaggedPdf(), new List<string> { "A", "B", "C" });

            Assert.Equal(4, PageContents(pdf).Count);
        }

        /// <summary>
        /// The cases are no tag on any page, tag A on two pages (the message gives the tag and the
        /// count 2), a tag holding a path, and a first page without a tag.
        /// </summary>
        [Theory]
        [InlineData("κανένα pdfburst", "Terms", "Slip")]
        [InlineData("pdfburst-splittag : A σύνολο : 2", "<pdfburst>A</pdfburst>", "<pdfburst>A</pdfburst>")]
        [InlineData("Δε μπορέσαμε να σπάσουμε", "<pdfburst>../x</pdfburst>", "Slip")]
        [InlineData("Δε μπορέσαμε να σπάσουμε", "Cover", "<pdfburst>A</pdfburst>")]
        public void SplitRefusesPdfsWithoutUsableTags(string expectedMessage, params string[] pageTexts)
        {
            // Only the message is fixed, so any exception type passes. Input is a stream, with the
            // working directory passed as the second argument.
            var exception = Assert.ThrowsAny<Exception>(
                () => PdfSplitterHelper.SplitPdfBasedOnPdfBurst(MakePdf(pageTexts), _workingDirectory.FullName));

            Assert.Contains(expectedMessage, exception.Message);
            // GetFiles lists only files directly in the directory, so this checks that nothing was
            // written there before the failure.
            Assert.Empty(_workingDirectory.GetFiles());
        }

        private FileInfo WriteTaggedPdf()
        {
            var file = new FileInfo(Path.Combine(_workingDirectory.FullName, "slips.pdf"));
            using (var stream = file.Create())
            {
                // Page 2 ("Terms") has no tag, so it belongs to the document started by A.
                MakePdf("Slip \u00e9 <pdfburst>A</pdfburst>", "Terms", "Slip <pdfburst>B</pdfburst>", "Slip <pdfburst>C</pdfburst>").CopyTo(stream);
            }
            return file;
        }

        private static MemoryStream MakePdf(params string[] pageTexts)
        {
            var document = new PdfDocument();
            foreach (var text in pageTexts)
            {
                // Each page's content is one Tj with the text as a literal string. Latin-1
                // encoding makes the character one byte, as the byte-level checks expect.
                document.AddPage().Contents.AppendContent().CreateStream(Encoding.Latin1.GetBytes($"BT /F1 12 Tf 72 720 Td ({text}) Tj ET"));
            }
            var stream = new MemoryStream();
            // Passing false leaves the stream open. The position is then reset so a reader starts
            // at the beginning.
            document.Save(stream, false);
            stream.Position = 0;
            return stream;
        }

        private static List<string> PageContents(byte[] pdf)
        {
            var document = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import);
            // CreateSingleContent joins a page's content streams, and UnfilteredValue decodes
            // them, so assertions see plain operator text.
            return document.Pages.Cast<PdfPage>().Select(p => Encoding.Latin1.GetString(p.Contents.CreateSingleContent().Stream.UnfilteredValue)).ToList();
        }
    }
}
