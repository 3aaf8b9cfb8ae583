// Splits a PDF at its pdfburst tags, as a caller of FenraRo.Dms.Core would:
//   dotnet run --project examples/PdfBurst -- <file.pdf> [TAG ...]
// With tags after the file, it also writes a PDF of only those tags' pages beside it.
using FenraRo.Dms.Core.Utilities;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: dotnet run --project examples/PdfBurst -- <file.pdf> [TAG ...]");
    return 2;
}

var file = new FileInfo(args[0]);
try
{
    foreach (var index in PdfSplitterHelper.SplitPdfBasedOnPdfBurst(file))
    {
        var written = Path.Combine(file.DirectoryName, "splitted", index.SplitTag + ".pdf");
        Console.WriteLine($"{index.SplitTag} at page {index.PageIndex}: {written}");
    }

    var tagsToKeep = args.Skip(1).ToList();
    if (tagsToKeep.Count > 0)
    {
        var kept = Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(file.Name) + "-" + string.Join("-", tagsToKeep) + ".pdf");
        File.WriteAllBytes(kept, PdfSplitterHelper.RemovePagedFromPdfBasedOnSplitTag(file, tagsToKeep));
        Console.WriteLine($"pages of {string.Join(", ", tagsToKeep)}: {kept}");
    }
    return 0;
}
catch (Exception exception)
{
    Console.Error.WriteLine(exception.Message);
    return 1;
}
