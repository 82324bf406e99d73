using System;
using System.IO;

namespace Utilities.FTPHelpers
{
    /// <summary>
    /// The shared file store: files are kept under a name in the FileStore folder of the application.
    /// </summary>
    public static class FileExchanger
    {
        private static readonly string StorePath = Path.Combine(AppContext.BaseDirectory, "FileStore");

        public static void SendFile(string localPath, string remoteName)
        {
            Directory.CreateDirectory(StorePath);
            File.Copy(localPath, RemotePath(remoteName), true);
        }

        public static void ReceiveFile(string remoteName, string localPath)
        {
            File.Copy(RemotePath(remoteName), localPath, true);
        }

        /// <summary>
        /// Nothing happens when there is no such file.
        /// </summary>
        public static void DeleteFile(string remoteName)
        {
            var path = RemotePath(remoteName);
            if (File.Exists(path))
                File.Delete(path);
        }

        private static string RemotePath(string remoteName)
        {
            return Path.Combine(StorePath, remoteName);
        }
    }
}
