/*
 * Any basic entity that carries a settable observable collection of Comment objects.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.CommentEntities
{
	public interface ICommentable: IBasicEntity
	{
		ObservableCollection<Comment> Comments { get; set; }
	}
}
