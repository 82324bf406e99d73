using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LISDataAccess.Entities;

namespace LISDataAccess.Helpers
{
    /// <summary>
    /// Класс-хелпер для работы с тэгами
    /// </summary>
    public class TagHelper
    {
        /// <summary>
        /// The delimiter wraps every tag on both sides, so each stored tag can be found by
        /// searching for ";tag;".
        /// </summary>
        private const char _tagDelimeter = ';';

        /// <summary>
        /// Возвращает имя параметра для категории тэгов
        /// </summary>
        /// <param name="category">Категория тэгов</param>
        /// <returns>Имя параметра для категории тэгов</returns>
        public static string GetCategorySettingsName(LISDataAccess.DataProviders.TagProviders.TagCategories category)
        {
            // For example, a category Test gives the setting name "Test_Tags".
            return string.Format("{0}_Tags", category);
        }

        /// <summary>
        /// Возвращает список тэгов на основе их строкового представления из поля базы данных
        /// </summary>
        /// <param name="tagsField">Строковое представление тэгов из поля базы данных</param>
        /// <returns>Список тэгов</returns>
        public static List<string> GetTags(string tagsField)
        {
            if(string.IsNullOrEmpty(tagsField))
                return new List<string>();
            // Empty entries are dropped, so ";a;;b;" yields a and b. A tag that itself contains
            // ';' is split apart.
            return tagsField.Split(new [] {_tagDelimeter}, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Создает строковое представление тэгов для хранения их в поле базы данных
        /// </summary>
        /// <param name="tags">Тэги</param>
        /// <returns>Строковое представление тэгов для хранения их в поле базы данных</returns>
        public static string CreateTagsField(IEnumerable<string> tags)
        {
            var sb = new StringBuilder();
            // Each tag is wrapped on its own, so two tags a and b give ";a;;b;", with a doubled
            // delimiter between them. A null sequence throws.
            foreach (var item in tags)
            {
                sb.Append(CreateTagsField(item));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Создает строковое представление тэгов для хранения их в поле базы данных
        /// </summary>
        /// <param name="tag">Тэг</param>
        /// <returns>Строковое представление тэгов для хранения их в поле базы данных</returns>
        public static string CreateTagsField(string tag)
        {
            // For example, tag "x" becomes ";x;". A null tag gives ";;", which GetTags reads back
            // as no tags.
            return string.Format("{0}{1}{0}", _tagDelimeter, tag);
        }
    }
}
