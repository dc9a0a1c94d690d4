/*
 * Holds a download URL and the version number it targets.
 */
namespace GalroZa.config
{
    public class TaskDoDownloadParams
    {
        public string Url;
        public int TargetVersion;
    }
}
