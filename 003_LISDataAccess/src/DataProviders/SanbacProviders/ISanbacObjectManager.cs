/*
 * Contract for managing SanbacObject keyed by long, with the same type in every generic slot. It
 * adds calls that return all objects and SanbacMethodSelect items, delete a branch by id, and load
 * a SanbacDirective.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.SanbacEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.SanbacProviders
{
    public interface ISanbacObjectManager :
        IDataManager<SanbacObject, SanbacObject, string, ValidationResult, long>,
        IDeleteDP<SanbacObject, string, long>,
        ISaveDataManager<SanbacObject, ValidationResult, long>,
        ISaveDP<SanbacObject, long>,
        IValidateDP<SanbacObject,ValidationResult,long>,
        IResultDataProvider
    {
        SanbacObject[] GetAllSanbacObjects();
        SanbacMethodSelect[] GetMethods();
        /// <summary>
        /// Takes only a long id and is separate from the IDeleteDP member.
        /// </summary>
        void DeleteBranch(long id);
        SanbacDirective LoadSanbacDirective(long id);
    }
}
