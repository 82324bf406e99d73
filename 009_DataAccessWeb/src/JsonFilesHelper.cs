/*
 * Stores and loads JSON text as files in a "Default" folder under the application's base
 * directory. AddData serializes a list with Json.NET and passes the text to AddFile, which
 * replaces the file. GetData reads the text back through GetFromFile and deserializes it into a
 * list. Each method catches its own exceptions and only logs them through ApplicationLogger, so
 * callers get an empty string or list instead of an error.
 */
using CommonLib;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataAccessWeb
{
    public static class JsonFilesHelper
    {
        private const string _FolderName = "Default";

        public static string GetFromFile(string fileName)
        {
            string rootPath = AppDomain.CurrentDomain.BaseDirectory;
            string jsonText = "";
            try
            {
                // A missing folder is created and "" is returned without a read, since no file can
                // be in it yet. A missing file in an existing folder throws below and also ends as
                // "".
                if (!Directory.Exists(Path.Combine(rootPath, _FolderName)))
                {
                    Directory.CreateDirectory(Path.Combine(rootPath, _FolderName));
                }
                else
                {
                    jsonText = File.ReadAllText(Path.Combine(Path.Combine(rootPath, _FolderName), fileName));
                    ApplicationLogger.Information("Read from file " + jsonText);
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("File read error " + e.Message);
            }
            return jsonText;
        }

        public static void AddFile(string fileName, string text)
        {
            string rootPath = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                if (!Directory.Exists(Path.Combine(rootPath, _FolderName)))
                {
                    Directory.CreateDirectory(Path.Combine(rootPath, _FolderName));
                }
                string filePath = Path.Combine(Path.Combine(rootPath, _FolderName), fileName);
                // The old file is deleted before File.CreateText writes the new text as UTF-8, so
                // a failure after the delete leaves no file and only a log entry.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                using (StreamWriter sw = File.CreateText(filePath))
                {
                    sw.Write(text);
                }
                ApplicationLogger.Information("file saved " + filePath);
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("File write error " + e.Message);
            }
        }
                
        /// <summary>
        /// Serializes the whole list and replaces the file. A null list is written as the JSON
        /// literal null. Entities hand themselves out as UnifiedData; that loop is left out.
        /// </summary>
        public static void AddData<T>(string fileName, List<T> data)
        {
            string jsonText = "";
            try
            {
                // ReferenceLoopHandling.Ignore skips a property that points back to an object
                // already being serialized, instead of throwing.
                jsonText = JsonConvert.SerializeObject(data, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                AddFile(fileName, jsonText);
            }
            catch (Exception e)
            {
                ApplicationLogger.Information(fileName + " json file troubles " + e.Message);
                ApplicationLogger.Information(jsonText);
            }
        }

        public static List<T> GetData<T>(string fileName)
        {
            // A missing, empty or unparsable file leaves this empty list as the result. A file
            // holding the literal null deserializes to null, and that null is returned.
            List<T> results = new List<T>();
            string jsonText = "";
            try
            {
                jsonText = GetFromFile(fileName);
                if (!string.IsNullOrEmpty(jsonText))
                {
                    results = JsonConvert.DeserializeObject<List<T>>(jsonText);
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information(fileName + " json file read troubles " + e.Message);
                ApplicationLogger.Information(jsonText);
            }
            return results;
        }
    }
}
