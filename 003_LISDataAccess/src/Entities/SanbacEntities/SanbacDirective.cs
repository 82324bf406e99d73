/*
 * Directive entity with samples, XML-shaped data, object selection ids, status and a nullable
 * sampling date. Its comments are loaded from the comments provider on first read.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using DataAccessBase;
using LISDataAccess.DataProviders.CommentProviders;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PreanaliticEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.SanbacEntities
{
    public class SanbacDirective : BarcodableEntity, IDirectiveEntity, ICommentable
    {		
        private ObservableCollection<Comment> _comments;
        
        private DateTime? _samplingDate;

        public ObservableCollection<Comment> Comments
        {
            // While _comments is null, each read asks the provider to fill this directive. It then
            // returns the field, which stays null if nothing assigned it.
            get
            {
                if (_comments == null)
                {
                    DataAccess.GetDataProvider<ICommentsDP>().FillComments(this);
                }

                return _comments;
            }
            set
            {
                _comments = value;
            }
        }


        public SanbacDirectiveData Data { get; set; }

        public long? IdRootSanbacObject { get; set; }

        public long? IdSelectedSanbacObject { get; set; }

        public SanbacSample[] Samples { get; set; }

        public DateTime? SamplingDate
        {
            get { return _samplingDate; }
            // Raises a change event on every assignment, even of the same value.
            set
            {
                _samplingDate = value;
                OnPropertyChanged(o => SamplingDate);
            }
        }

        public DirectiveStatus Status { get; set; }
    }
}
