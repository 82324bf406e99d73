/*
 * Wraps an ICommentableEx holder and lazily supplies its comment collection. It keeps the comment
 * count in step with that collection. Every change is raised on the wrapper and, when the holder
 * is a NotifyPropertyChanged, forwarded to the holder as the ICommentableEx Comments or
 * CommentsCount property, so bindings on either object refresh.
 */
using System.Collections.ObjectModel;
using LISDataAccess.DataProviders.CommentProviders;
using Utilities.Helpers;

namespace LISDataAccess.Entities.CommentEntities
{
    public class CommentableWrapper : NotifyPropertyChanged
    {
        /// <summary>
        /// Holder whose comment count decides whether the data provider is asked for comments. It
        /// also receives the forwarded notifications.
        /// </summary>
        private readonly ICommentableEx _holder;

        public CommentableWrapper(ICommentableEx holder)
        {
            _holder = holder;
        }

        private ObservableCollection<Comment> _comments;

        public ObservableCollection<Comment> Comments
        {
            get
            {
                if (_comments == null)
                {
                    // Если мы запрашиваем коллекцию, и она не была заполнена тем, кто читал данные,
                    // то нам нужно заполнить комментарии. Но если количество комментариев равно
                    // нулю, нет смысла обращаться к провайдеру.
                    if (_holder.CommentsCount > 0)
                        DataAccess.GetDataProvider<ICommentsDP>().FillComments(_holder);
                    else
                        Comments = new ObservableCollection<Comment>();
                }
                return _comments;
            }
            set
            {
                // Unhooks the old collection first, so changes made to it after replacement no
                // longer touch the count or raise events.
                if (_comments != null)
                    _comments.CollectionChanged -= OnCommentsCollectionChanged;
                _comments = value;
                if (_comments != null)
                {
                    // The count is taken from the new collection's size; assigning null leaves the
                    // previous count as it was.
                    CommentsCount = _comments.Count;
                    _comments.CollectionChanged += OnCommentsCollectionChanged;
                }
                OnPropertyChanged(o => Comments);
                if (_holder is NotifyPropertyChanged notifyHolder)
                    notifyHolder.SendPropertyChanged<ICommentableEx>(o => o.Comments);
            }
        }

        private void OnCommentsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Runs only for the subscribed collection, so Comments is non-null here. Adding a
            // third item sets the count to 3 and raises all notifications.
            CommentsCount = Comments.Count;
            OnPropertyChanged(o => Comments);
            if (_holder is NotifyPropertyChanged notifyHolder)
                notifyHolder.SendPropertyChanged<ICommentableEx>(o => o.Comments);
        }

        private int _commentsCount;

        public int CommentsCount
        {
            get => _commentsCount;
            set
            {
                // Notifies only on an actual change in the count, both locally and on the holder.
                if (_commentsCount != value)
                {
                    _commentsCount = value;
                    OnPropertyChanged(o => CommentsCount);
                    if (_holder is NotifyPropertyChanged notifyHolder)
                        notifyHolder.SendPropertyChanged<ICommentableEx>(o => o.CommentsCount);
                }
            }
        }
    }
}
