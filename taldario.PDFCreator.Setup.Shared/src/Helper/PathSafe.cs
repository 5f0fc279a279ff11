using System.Linq;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public static class PathSafe
    {
        /// <summary>
        /// Joins the parts with a backslash, whatever the platform, so the result also serves as a
        /// registry key name.
        /// </summary>
        public static string Combine(params string[] paths)
        {
            return string.Join("\\", paths.Select(path => path.TrimEnd('\\')));
        }
    }
}
