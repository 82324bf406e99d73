/*
 * Read-only flag for a new item, plus its removal confirmation question.
 */
namespace DataAccessBase
{
    public interface INewItem
    {
        bool IsNew { get; }

        string ConfirmRemoveQuestion { get; }
    }
}
