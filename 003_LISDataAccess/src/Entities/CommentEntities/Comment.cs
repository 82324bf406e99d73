/*
 * Comment tied to a referenced record through IdRef. It is printable by default, and its flags can
 * be set directly or from a raw integer.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.CommentEntities
{
    public class Comment : NameEntity, IComment
    {
        private bool _isPrintable = true;
        public bool IsPrintable
        {
            get => _isPrintable;
            set => _isPrintable = value;
        }

        public long IdRef { get; set; }

        public CommentFlagEnum Flags { get; set; }

        public int IntFlags
        {
            // Write-only setter that casts the integer straight to the flag enum.
            set => Flags = (CommentFlagEnum)value;
        }
    }
}
