// Stand-in for Windows Phone's System.IO.IsolatedStorage: the app's own store, a folder that lasts between
// runs (PHONE_STORE, else the user's local application data), where both \ and / separate folders.
using System.Linq;
using System.Windows;
using Microsoft.Win32.SafeHandles;

namespace System.IO.IsolatedStorage
{
    public class IsolatedStorageFile : IDisposable
    {
        private readonly string root;

        private IsolatedStorageFile(string root)
        {
            this.root = root;
        }

        public static IsolatedStorageFile GetUserStoreForApplication()
        {
            string root = Environment.GetEnvironmentVariable("PHONE_STORE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IsolatedStore", Application.Current.GetType().Assembly.GetName().Name);
            Directory.CreateDirectory(root);
            return new IsolatedStorageFile(root);
        }

        internal string PathOf(string path)
        {
            return Path.Combine(root, path.Replace('\\', '/').TrimStart('/'));
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(PathOf(path));
        }

        public bool FileExists(string path)
        {
            return File.Exists(PathOf(path));
        }

        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(PathOf(path));
        }

        public void DeleteFile(string path)
        {
            File.Delete(PathOf(path));
        }

        // "MessageStore\\" lists the files in MessageStore; "MessageStore\\*.txt" those that match.
        public string[] GetFileNames(string searchPattern)
        {
            string path = PathOf(searchPattern);
            string pattern = Path.GetFileName(path);
            return Directory.GetFiles(Path.GetDirectoryName(path), pattern == "" ? "*" : pattern).Select(Path.GetFileName).Order().ToArray();
        }

        /// <summary>
        /// Dispose does nothing in this stub, so the store can still be used after it, unlike the
        /// Windows Phone class, where Dispose releases the store.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class IsolatedStorageFileStream : FileStream
    {
        public IsolatedStorageFileStream(string path, FileMode mode, IsolatedStorageFile isf)
            : base(Open(isf.PathOf(path), mode), FileAccess.ReadWrite)
        {
        }

        private static SafeFileHandle Open(string path, FileMode mode)
        {
            try
            {
                return File.OpenHandle(path, mode, FileAccess.ReadWrite);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // The phone's words, which name no path.
                throw new IsolatedStorageException("Operation not permitted on IsolatedStorageFileStream.");
            }
        }
    }

    public class IsolatedStorageException : Exception
    {
        public IsolatedStorageException(string message)
            : base(message)
        {
        }
    }
}
