/*
 * Extension methods that build display strings for any person type. ShortName gives the last name
 * with initials, and FullInfo gives the full name followed by optional details. Both cast the
 * person at runtime to the narrower person interfaces and add only the parts the object implements
 * and has filled in.
 */
using System;
using LISDataAccess.Enums;
using Utilities.Helpers;
using LISDataAccess.SupportTypes;
using LISDataAccess.Converters;
using System.Security;

namespace LISDataAccess.Entities.PersonEntities
{
    /// <summary>
    /// Extension методы для сущностей
    /// </summary>
    public static class EntitiesExtendHelpers
    {
        /// <summary>
        /// Вычисляем имя с инициалами
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public static string ShortName(this IPersonLastName person)
        {
            // An object that does not implement IPersonData yields only its last name.
            var user = person as IPersonData;//user - IPersonLastName + IPersonData

            // For example, last name "Brown", first name "Ann" and patronymic "Lee" give "Brown A.
            // L."; empty name parts are skipped together with their space and dot.
            string shortName = person.LastName;
            if (user != null)
            {
                shortName += String.IsNullOrEmpty(user.FirstName) ? "" : String.Format(" {0}.", user.FirstName[0]);
                shortName += String.IsNullOrEmpty(user.Patronymic) ? "" : String.Format(" {0}.", user.Patronymic[0]);
            }
            return shortName;
        }

        public static string FullInfo(this IPersonLastName person)
        {
            var user = person as IPersonData;//user - IPersonLastName + IPersonData
            string fullName = person.LastName;
            if (user != null)
            {
                fullName += String.IsNullOrEmpty(user.FirstName) ? "" : " " + user.FirstName;
                fullName += String.IsNullOrEmpty(user.Patronymic) ? "" : " " + user.Patronymic;
            }
            // Extra details are collected in a fixed order: sex, birthday, external id, then one
            // document. They are joined by a bare comma with no space.
            string additionalInfo = string.Empty;
            var personSex = person as IPersonSex;
            var personBirthday = person as IPersonBirthday;
            var personDocument = person as IPersonFirstDocument;
            var document = person as IDocument;
            var personInId = person as IExternalId;
            // Undefined sex is left out, and a null converter result adds nothing.
            if (personSex != null && personSex.Sex != Sex.Undefined)
            {
                additionalInfo += SexEnumConverter.Instance.ConvertTo(personSex.Sex, typeof(string))?.ToString();
            }
            if (personBirthday != null)
            {
                if (personBirthday.Birthday.HasValue)
                {
                    if (!string.IsNullOrEmpty(additionalInfo))
                        additionalInfo += ",";
                    additionalInfo += personBirthday.Birthday.Value.ToShortDateString();
                }
            }
            if (personInId != null)
            {
                if (!string.IsNullOrEmpty(personInId.ExternalId))
                {
                    if (!string.IsNullOrEmpty(additionalInfo))
                        additionalInfo += ",";
                    additionalInfo += personInId.ExternalId;
                }
            }

            // IPersonFirstDocument takes priority. DocumentString from IDocument is used only when
            // the object does not implement IPersonFirstDocument at all, even if its FirstDocument
            // is null.
            if (personDocument != null)
            {
                if (personDocument.FirstDocument != null)
                {
                    if (!string.IsNullOrEmpty(additionalInfo))
                        additionalInfo += ",";
                    additionalInfo += personDocument.FirstDocument?.ToString();
                }
            }
            else if(document != null)
            {
                if (!string.IsNullOrEmpty(additionalInfo))
                    additionalInfo += ",";
                additionalInfo += document.DocumentString;
            }

            // The ", " after the name appears only when at least one detail exists. For example,
            // "Brown Ann" with a sex text and a birthday becomes "Brown Ann, <sex>,<date>".
            if (!string.IsNullOrEmpty(additionalInfo))
            {
                fullName += ", " + additionalInfo;
            }

            return fullName;
        }
    }
}
