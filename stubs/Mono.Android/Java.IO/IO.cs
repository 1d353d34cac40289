// Stand-in for Java.IO (Mono.Android): File over the host file system, FileOutputStream and the I/O
// exception types.
using System;
using System.IO;
using System.Linq;

namespace Java.IO
{
    public interface ISerializable : Android.Runtime.IJavaObject { }
    public class IOException : Java.Lang.Exception { public IOException() { } public IOException(string m) : base(m) { } }
    public class FileNotFoundException : IOException { public FileNotFoundException(string m) : base(m) { } }

    public class File : Java.Lang.Object, ISerializable
    {
        public File(string path) { Path = path; }
        public File(File dir, string name) : this(System.IO.Path.Combine(dir.Path, name)) { }
        public File(string dir, string name) : this(System.IO.Path.Combine(dir, name)) { }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public File AbsoluteFile => new File(AbsolutePath);
        public string Name => System.IO.Path.GetFileName(Path);
        /// <summary>
        /// This resolves against the absolute path, so a bare name gives the working directory
        /// here, where Java gives null.
        /// </summary>
        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);
        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);
        public bool IsDirectory => Directory.Exists(Path);
        public bool IsFile => System.IO.File.Exists(Path);
        public long Length() => IsFile ? new FileInfo(Path).Length : 0;
        public string[] List() => IsDirectory ? Directory.GetFileSystemEntries(Path).Select(System.IO.Path.GetFileName).ToArray() : null;
        /// <summary>
        /// A missing parent directory throws a .NET exception here, not Java's IOException.
        /// </summary>
        public bool CreateNewFile() { if (Exists()) return false; System.IO.File.Create(Path).Dispose(); return true; }
        public bool Delete()
        {
            try
            {
                if (IsFile) { System.IO.File.Delete(Path); return true; }
                if (IsDirectory && !Directory.EnumerateFileSystemEntries(Path).Any()) { Directory.Delete(Path); return true; }
            }
            catch (System.IO.IOException) { } catch (UnauthorizedAccessException) { }
            return false;
        }
        /// <summary>
        /// Both setters ignore the flag and change no permission. They only report whether the path
        /// exists.
        /// </summary>
        public bool SetReadable(bool b) => Exists();
        public bool SetWritable(bool b) => Exists();
        public override string ToString() => Path;
    }

    public class OutputStream : Java.Lang.Object
    {
        protected Stream S;
        public virtual void Write(byte[] b) => S.Write(b, 0, b.Length);
        public virtual void Close() => S.Dispose();
    }
    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(File f) : this(f.Path, false) { }
        public FileOutputStream(File f, bool append) : this(f.Path, append) { }
        public FileOutputStream(string path) : this(path, false) { }
        public FileOutputStream(string path, bool append)
        {
            try { S = new FileStream(path, append ? FileMode.Append : FileMode.Create); }
            catch (System.Exception e) when (e is DirectoryNotFoundException || e is UnauthorizedAccessException) { throw new FileNotFoundException(path + ": " + e.Message); }
        }
    }
}
