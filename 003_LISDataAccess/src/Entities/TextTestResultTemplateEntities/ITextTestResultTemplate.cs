namespace LISDataAccess.Entities.TextTestResultTemplateEntities
{
	/// <summary>
	/// Template of a text test result.
	/// </summary>
	public interface ITextTestResultTemplate
	{
	}
}
