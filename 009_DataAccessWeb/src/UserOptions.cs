/*
 * Lazily loads a user name, password and token from a password-protected zip archive next to the
 * assembly, behind one shared instance. The first read of a property whose field is empty calls
 * ReadData. ReadData prepares the archive: it rebuilds it from a plain options.txt if one is
 * present, restores it from a .zip copy, or creates a default one. It then parses the text inside.
 * Authentication reads Token, UserName and Password from here.
 */
using CommonLib;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DataAccessWeb
{
    public class UserOptions
    {
        /// <summary>
        /// The archive is kept on disk under this .dat name. The same name with a .zip extension is
        /// treated as an incoming replacement copy.
        /// </summary>
        private static string objName = "ComPortTool.dat";
        private static string objFN = "options.txt";
        private static string objPass = "ZIP_PASSWORD_PLACEHOLDER";

        protected UserOptions() { }

        /// <summary>
        /// The nested class's static field is built on the first access to Instance, through type
        /// initialization, which the runtime runs once.
        /// </summary>
        private static class UserOptionsCreator
        {
            public static UserOptions Instance { get { return instance; } }
            private static readonly UserOptions instance = new UserOptions();
        }

        public static UserOptions Instance
        { get { return UserOptionsCreator.Instance; } }

        private string uname;
        public string UserName
        {
            get
            {
                // The check repeats on every read, so a value the file leaves empty makes each
                // access re-open and re-parse the archive. ReadData sets whichever fields the file
                // has lines for.
                if (string.IsNullOrEmpty(uname))
                    ReadData();
                return uname;
            }
        }

        private string passwd;
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(passwd))
                    ReadData();
                return passwd;
            }
        }

        private string token;
        public string Token
        {
            get
            {
                if (string.IsNullOrEmpty(token))
                    ReadData();
                return token;
            }
        }
        
        private void ReadData()
        {
            string fileText = "";
            string path = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), objName);
            // A plain options.txt beside the assembly takes precedence. Both the existing archive
            // and any pending .zip are deleted, so CreateData below packs the new text and then
            // deletes the plain file.
            if (File.Exists(Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), objFN)))
            {
                if (File.Exists(path))
                    File.Delete(path);
                string tpath = objName.Replace(".dat", ".zip");
                tpath = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), tpath);
                if (File.Exists(tpath))
                    File.Delete(tpath);
            }
            // With no archive present, a pending .zip copy is moved into place. Only when neither
            // exists does CreateData write a new archive.
            if (!File.Exists(path))
            {
                string tpath = objName.Replace(".dat", ".zip");
                tpath = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), tpath);
                if (File.Exists(tpath))
                {
                    File.Copy(tpath, path);
                    File.Delete(tpath);
                }
                else
                    CreateData(path);
            }
            using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(path)))
            {
                zipStream.Password = objPass;

                ZipEntry entry;
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    byte[] buffer = new byte[4096];
                    // Only an entry whose file name, lowercased, equals options.txt is read, and
                    // other entries are skipped. Chunks of up to 4096 bytes are decoded as UTF-8
                    // and appended.
                    if (Path.GetFileName(entry.Name).ToLower() == objFN && entry.IsFile)
                    {
                        int size = zipStream.Read(buffer, 0, buffer.Length);
                        while (size > 0)
                        {
                            fileText += Encoding.UTF8.GetString(buffer, 0, size);
                            size = zipStream.Read(buffer, 0, buffer.Length);
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(fileText))
            {
                // Splitting on CR and LF separately turns each CRLF into an empty string between
                // lines. Those empty strings contain none of the keywords and fall through.
                string[] lines = fileText.Split(new char[] { '\r', '\n' });
                foreach (string line in lines)
                {
                    // Keys match case-insensitively anywhere in the line, and a later matching
                    // line overwrites an earlier value. Example: in Username="abc" the first quote
                    // is at index 9, so the text after it is abc" and stripping the trailing quote
                    // gives abc. A quote at index 0, or as the last character, yields an empty
                    // value.
                    if (line.ToUpper().Contains("USER") && line.Contains('"'))
                    {
                        string val1 = "";
                        int ind1 = line.IndexOf('"');
                        if (ind1 < line.Length - 1 && ind1 > 0)
                            val1 = line.Substring(ind1 + 1);
                        if (val1.Length > 0 && val1.Substring(val1.Length - 1) == "\"")
                            val1 = val1.Substring(0, val1.Length - 1);
                        this.uname = val1;
                    }
                    // Unlike the USER branch, this one requires no quote. With no quote, IndexOf
                    // returns -1, the ind1 > 0 test fails and the password is set to an empty
                    // string.
                    if (line.ToUpper().Contains("PASS"))
                    {
                        string val1 = "";
                        int ind1 = line.IndexOf('"');
                        if (ind1 < line.Length - 1 && ind1 > 0)
                            val1 = line.Substring(ind1 + 1);
                        if (val1.Length > 0 && val1.Substring(val1.Length - 1) == "\"")
                            val1 = val1.Substring(0, val1.Length - 1);
                        this.passwd = val1;
                    }
                    if (line.ToUpper().Contains("TOKEN"))
                    {
                        string val1 = "";
                        int ind1 = line.IndexOf('"');
                        if (ind1 < line.Length - 1 && ind1 > 0)
                            val1 = line.Substring(ind1 + 1);
                        if (val1.Length > 0 && val1.Substring(val1.Length - 1) == "\"")
                            val1 = val1.Substring(0, val1.Length - 1);
                        this.token = val1;
                    }
                }
            }
            else
                ApplicationLogger.Information("the content is empty in user options");
        }

        private void CreateData(string path)
        {
            ApplicationLogger.Information("Trying to create user configuration");
            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(path)))
            {
                zipStream.SetLevel(3);
                zipStream.Password = objPass;
                zipStream.UseZip64 = UseZip64.On;
                ZipEntry jsonEntry = new ZipEntry(Path.GetFileName(objFN));
                jsonEntry.DateTime = DateTime.Now;
                zipStream.PutNextEntry(jsonEntry);
                var tempName = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), objFN);
                // An existing plain options.txt is copied into the entry and then deleted, so
                // after this call the text lives only inside the archive.
                if (File.Exists(tempName))
                {
                    byte[] buffer = new byte[4096];
                    using (FileStream fileStream = File.OpenRead(tempName))
                    {
                        int size;
                        do
                        {
                            size = fileStream.Read(buffer, 0, buffer.Length);
                            zipStream.Write(buffer, 0, size);
                        }
                        while (size > 0);
                    }
                    File.Delete(tempName);
                }
                else
                {
                    // Without a plain file, three default lines are written in the same
                    // Key="value" form that ReadData parses.
                    StringBuilder textBuilder = new StringBuilder();
                    textBuilder.AppendLine("Username=\"developer\"");
                    textBuilder.AppendLine("Password=\"PASSWORD_PLACEHOLDER\"");
                    textBuilder.AppendLine("Token=\"TOKEN_PLACEHOLDER\"");
                    List<byte> bufferForEncrypt = new List<byte>();
                    bufferForEncrypt.AddRange(Encoding.UTF8.GetBytes(textBuilder.ToString()));
                    zipStream.Write(bufferForEncrypt.ToArray(), 0, bufferForEncrypt.Count);
                }
                zipStream.Finish();
                zipStream.Close(); // Stream and stream write buffer closed too.
            }
        }
    }
}
