/*
 * Base for DMS clients: it keeps the DmsOptions it is given without checking them, and reads
 * Application from those options each time it is asked.
 */
using FenraRo.Dms.Core.Models;

namespace FenraRo.Dms.Core.Abstracts
{
    public abstract class BaseDms
    {
        public DmsOptions Options { get; }

        public string Application => Options.Application;

        public BaseDms(DmsOptions options)
        {
            Options = options;
        }
    }
}
