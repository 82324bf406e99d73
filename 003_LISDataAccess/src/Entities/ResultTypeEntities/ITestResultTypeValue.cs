using System;
using DataAccessBase;
using LISDataAccess.Entities.AutoCalcEntities;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    /// <summary>
    /// Editable, read only, or hidden from result entry.
    /// </summary>
    public enum TestEditableState
    {
        Editable,
		ReadOnly, 
        Invisible
    }

	/// <summary>
	/// Value of one test result with comments, files and flags.
	/// </summary>
	public interface ITestResultTypeValue : IEntityResultTypeValue, ITestResult, ICommentableEx, IAttachableEx
	{
		TestResultFlags Flags { get; set; }

		/// <summary>
		/// Flags of the research test, apart from the result flags.
		/// </summary>
		ResearchTestFlags RtFlags { get; set; }
		
		/// <summary>
		/// Hides the member of the same name from the base interfaces.
		/// </summary>
		new IResultTypeData ResultTypeData { get; }

		/// <summary>
		/// Method test limit interval; it may be set.
		/// </summary>
		IResultTypeIntervalValue MethodTestLimit { get; set; }

		/// <summary>
		/// Возможно ли менять результат теста. При значении TestEditableState.Invisible данный тест не отображается подобого рода элементов
		/// </summary>
		TestEditableState Editable { get; set; }

		/// <summary>
		/// Единица измерения
		/// </summary>
		string MeasureUnit { get; }

		/// <summary>
		/// Set when the result changed since loading.
		/// </summary>
		bool IsChanged { get; set; }

		/// <summary>
		/// Объединить результат с другим результатом
		/// </summary>
		/// <returns>true - если есть перезапись данных</returns>
		bool MergeIfCan(ITestResultTypeValue otherResult);
    }
}
