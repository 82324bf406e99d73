/*
 * A system user with password, employee data and department, whose per-property validation adds
 * password and department rules on top of the base entity checks.
 */
using System.Linq.Expressions;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.Departments;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.UserEntities
{
    /// <summary>
    /// Пользователь системы.
    /// </summary>
    public class User: NameDescriptionEntity, IUserDescription
    {
        private string password;
        /// <summary>
        /// Пароль.
        /// </summary>
        public string Password
        {
            get { return password; }
            set
            {
                // Notifies only on a real change, so assigning the same password again raises no
                // event.
                if (password != value)
                {
                    password = value; 
                    OnPropertyChanged(o=>Password);
                }
            }
        }


        /// <summary>
        /// Сведения о сотруднике.
        /// </summary>
        public DirectivePersonAD Person { get; set; }

        /// <summary>
        /// Профиль, на основе которого он является пользователем.
        /// </summary>
        public DepartmentInList Department { get; set; }

        protected override string GetPropertyError(string propertyName)
        {
            string error = base.GetPropertyError(propertyName);
            if (!string.IsNullOrEmpty(error))
                return error;

            // Password is required only while the user is new; an existing user with an empty
            // password passes this check.
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => Password))
                if (IsNew && string.IsNullOrEmpty(Password))
                    return ValidationErrors.NeedToFillUserPassword;

            // A null department fails for new and existing users alike; the empty string below
            // means the property is valid.
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => Department))
                if (Department == null)
                    return ValidationErrors.EmptyDepartment;

            return string.Empty;
        }
    }
}
