/*
 * Gives an IAttachableEx holder a lazily created attached-file collection and keeps a file count
 * in step with it. The first read of AttachedFiles asks the resource data provider to fill the
 * holder's files when the holder reports some; otherwise it installs an empty collection.
 * Assigning a collection moves the change subscription to it and copies its count. After that,
 * every add or remove updates FilesCount, which notifies this wrapper's listeners and, when the
 * holder is a NotifyPropertyChanged, the holder's own FilesCount listeners.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using LISDataAccess.DataProviders.ResourceProviders;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResourceEntities
{
    public class AttachableWrapper : NotifyPropertyChanged
    {
        private readonly IAttachableEx holder;
        private ObservableCollection<Resource> attachedFiles;
        private int filesCount;

        public AttachableWrapper(IAttachableEx holder)
        {
            this.holder = holder;
        }

        public ObservableCollection<Resource> AttachedFiles
        {
            get
            {
                if (attachedFiles == null)
                {
                    if (holder.FilesCount > 0)
                    {
                        // The returned value is whatever FillFiles assigns through this property;
                        // if it assigns nothing, the getter returns null.
                        DataAccess.GetDataProvider<IResourcesDP>().FillFiles(holder);
                    }
                    else
                    {
                        AttachedFiles = new ObservableCollection<Resource>();
                    }
                }

                return attachedFiles;
            }
            set
            {
                // Unhooking the old collection stops it from changing FilesCount after it has been
                // replaced.
                if (attachedFiles != null)
                {
                    attachedFiles.CollectionChanged -= OnAttachedFilesCollectionChanged;
                }

                attachedFiles = value;

                if (attachedFiles != null)
                {
                    // The count is copied at once, so a replacement collection of 3 items shows 3
                    // before any change event fires.
                    FilesCount = attachedFiles.Count;
                    attachedFiles.CollectionChanged += OnAttachedFilesCollectionChanged;
                }
            }
        }

        void OnAttachedFilesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            FilesCount = AttachedFiles.Count;
        }

        public int FilesCount
        {
            get  { return filesCount; }
            set
            {
                if (filesCount != value)
                {
                    filesCount = value;
                    OnPropertyChanged(o => FilesCount);
                    // The holder gets its own notification too, so views bound to the holder's
                    // FilesCount refresh.
                    var notifier = holder as NotifyPropertyChanged;
                    if (notifier != null)
                    {
                        notifier.SendPropertyChanged<IAttachableEx>(o => o.FilesCount);
                    }
                }
            }
        }
    }
}
