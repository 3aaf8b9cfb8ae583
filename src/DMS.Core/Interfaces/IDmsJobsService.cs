/*
 * Contract for background jobs: create a job from its args and an uploaded stream, query job
 * status by id, pick up unfinished jobs again, and build PDF documents from split tags.
 */
using FenraRo.Dms.Core.Models;
using System;
using System.IO;
using System.Threading.Tasks;

namespace FenraRo.Dms.Core.Interfaces
{
    public interface IDmsJobsService
    {
        BackgroundJob GetJobStatus(Guid jobId);
        SplitPdfBackgroundJob GetImportFromSinglePdfJobStatus(Guid jobId);
        BackgroundJob CreateBackgroundJob(CreateBackgroundJobArgs dmsJobData, Stream stream);
        void DiscoverUnfinishedJobs();
        Task<SaveResult> CreateNewPdfDocumentFromSplitTagsAsync(CreatePdfDocumentFromSplitTagDto dto);
    }
}
