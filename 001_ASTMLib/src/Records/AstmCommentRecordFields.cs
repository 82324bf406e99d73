/*
 * Comment record positions; value 0 maps to fields[1], after the sequence slot.
 */
namespace AstmLib.Records
{
	public enum AstmCommentRecordFields
	    {

	        CommentType = 0, 
	        CommentData
	        
	    }
}
