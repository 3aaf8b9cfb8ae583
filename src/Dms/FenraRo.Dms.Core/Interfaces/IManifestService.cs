using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Dms.Core.Models;

namespace FenraRo.Dms.Core.Interfaces;

/// <summary>
/// Lookups return their values directly and only registration returns a Task, so callers that
/// cannot await can still read manifests.
/// </summary>
public interface IManifestService
{
    // Sync is still needed so that we don't have to make the services async which is needed for things like the DmsManager
    public DmsAppManifest GetAppManifest(string dmsAppKey);
    /// <summary>
    /// Keys are strings; whether case matters depends on the comparer of the dictionary the
    /// implementation returns.
    /// </summary>
    public Dictionary<string, DmsTagOption> GetAppTagMappings(string dmsAppKey);
    public Task<bool> RegisterDmsAppManifest(DmsAppManifestResisterDto dmsAppManifestResisterDto);
}
