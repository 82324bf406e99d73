/*
 * Extension methods that move resource files between the data store, a file exchange service and a
 * local temp cache. Save stores the record under its bare file name and uploads the local file
 * keyed by resource id, deleting the earlier upload first when the record is not new. Download
 * keeps a per-id cache of the last fetched version and path, and fetches only when the requested
 * version is higher. DownloadResourceById wraps Download and turns any failure into null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Utilities.FTPHelpers;
using LISDataAccess.Entities.ResourceEntities;

namespace LISDataAccess.DataProviders.ResourceProviders
{
    public static class ResourceManager
    {
        /// <summary>
        /// Cache keyed by resource id. Entries are added here but never removed.
        /// </summary>
        private static readonly Dictionary<long, Downloaded> downloadedResources;
        private static readonly IResourceDataManager datamanager;

        static ResourceManager()
        {
            datamanager = DataAccess.GetDataProvider<IResourceDataManager>();
            downloadedResources = new Dictionary<long, Downloaded>();
        }

        public static void Save(this Resource resource)
        {
            // Keeps the full local path, because the record stores only the file name while the
            // upload needs the source path.
            string name = resource.Name;
            try
            {
                resource.Name = Path.GetFileName(resource.Name);
                datamanager.Save(resource);
                if (!resource.IsNew)
                {
                    FileExchanger.DeleteFile(resource.Id.ToString());
                }
                FileExchanger.SendFile(name, resource.Id.ToString());
            }
            catch (Exception)
            {
                // Restores the full path so the object again points at the local file. Version -1
                // then makes Download return that path instead of fetching.
                resource.Name = name;
                resource.Version = -1;
                throw;
            }

        }

        public static string DownloadResourceById(long Id, int minimumVersion, string name)
        {
            var resource = new Resource { Id = Id, Version = minimumVersion, Name = name };
            try
            {
                return resource.Download();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string Download(this Resource resource)
        {
            Downloaded downloadedResource;
            if (!downloadedResources.TryGetValue(resource.Id, out downloadedResource))
            {
                // The first request for an id seeds the entry with version -1 and the resource's
                // own name as the path. A resource with Version -1 therefore comes back as its
                // Name unfetched, while Version 0 or higher triggers a fetch.
                downloadedResource = new Downloaded { Version = -1, Path = resource.Name };
                downloadedResources.Add(resource.Id, downloadedResource);
            }
            if (downloadedResource.Version < resource.Version)
            {
                try
                {
                    // Saved to a temp subfolder named after the resource id, under the resource name.
                    var folder = Path.Combine(Path.GetTempPath(), resource.Id.ToString());
                    Directory.CreateDirectory(folder);
                    var path = Path.Combine(folder, resource.Name);
                    FileExchanger.ReceiveFile(resource.Id.ToString(), path);
                    downloadedResource.Version = resource.Version;
                    downloadedResource.Path = path;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
            return downloadedResource.Path;
        }

        private class Downloaded
        {
            public int Version { get; set; }

            public string Path { get; set; }
        }
    }
}
