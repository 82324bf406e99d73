using System.Net.Http;
using System.Threading;
using static System.Net.SecurityProtocolTypeExtensions;
using static System.Security.Authentication.SslProtocolsExtensions;


using DataAccessWeb.Rest.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DataAccessWeb.Rest
{
    /// <summary>
    /// Static sign-in values shared by every caller, read without an instance.
    /// </summary>
    internal class RestUser
    {
        public static string username="developer";
        public static string password = "<password>";
    }
    internal class SaveResults
    {

    }
    /// <summary>
    /// Holds one access token that many threads read and one writer replaces. The value starts
    /// empty until the first refresh.
    /// </summary>
    public class TokenClass
    {
        // Создаем объект для блокировки, все потоки при обращении к token будут стоять в очереди
        private ReaderWriterLockSlim tokenLock = new ReaderWriterLockSlim();
        // token является volatile, чтобы несколько потоков могли безопасно работать с переменной
        private volatile string token = "";

        /// <summary>
        /// Several readers may hold the read lock at once. The finally block releases it even if
        /// the return throws.
        /// </summary>
        public string GetToken()
        {
            tokenLock.EnterReadLock();
            try
            {
                return token;
            }
            finally
            {
                tokenLock.ExitReadLock();
            }
        }
        /// <summary>
        /// The write lock waits until current readers leave, so no reader sees a half-finished
        /// swap. Passing null stores null.
        /// </summary>
        public void RefreshToken(string str)
        {
            tokenLock.EnterWriteLock();
            try
            {
                token = str;
            }
            finally
            {
                tokenLock.ExitWriteLock();
            }
        }
    }
}
