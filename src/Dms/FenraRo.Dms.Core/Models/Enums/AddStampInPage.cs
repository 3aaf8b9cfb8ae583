/*
 * Chooses which pages of a PDF get a stamp, with values numbered from one.
 */
namespace FenraRo.Dms.Core.Models
{
    public enum AddStampInPage
    {
        OnlyFirstPage = 1,
        OnlyLastPage = 2,
        EveryPage = 3
    }
}
