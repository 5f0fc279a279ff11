// Stand-in for SystemWrapper's SystemInterface.IO, a package that can't be had here: only the
// members that the setup calls, with classes that hand on to System.IO.
namespace SystemInterface.IO
{
    public interface IFile
    {
        bool Exists(string path);
        void Delete(string path);
    }

    public interface IPath
    {
        string Combine(string path1, string path2);
        string GetTempPath();
    }

    public class FileWrap : IFile
    {
        public bool Exists(string path) => System.IO.File.Exists(path);

        public void Delete(string path) => System.IO.File.Delete(path);
    }

    public class PathWrap : IPath
    {
        public string Combine(string path1, string path2) => System.IO.Path.Combine(path1, path2);

        public string GetTempPath() => System.IO.Path.GetTempPath();
    }
}
