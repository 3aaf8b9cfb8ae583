/*
 * Selects the DMS backend, a local store or Nextcloud, by fixed explicit numbers.
 */
namespace FenraRo.Dms.Core.Models;

public enum DmsSystem
{
    Local = 1,
    NextcloudDms = 3,
}
