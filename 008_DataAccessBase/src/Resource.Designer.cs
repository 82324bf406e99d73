namespace DataAccessBase {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataAccessBase.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запись будет удалена безвозвратно. Продолжить?.
        /// </summary>
        internal static string DefaultConfirmRemoveQuestion {
            get {
                return ResourceManager.GetString("DefaultConfirmRemoveQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для выделенных критериев поиска данных не найдено!.
        /// </summary>
        internal static string ExceptionMessage_NoDataForCondition {
            get {
                return ResourceManager.GetString("ExceptionMessage_NoDataForCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось выполнить условие фильтрации данных.
        /// </summary>
        internal static string ExceptionMessage_PropertysMismatch {
            get {
                return ResourceManager.GetString("ExceptionMessage_PropertysMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестная ошибка.
        /// </summary>
        internal static string ExceptionMessage_UnexpectedError {
            get {
                return ResourceManager.GetString("ExceptionMessage_UnexpectedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Недопустимое значение.
        /// </summary>
        internal static string ExceptionMessage_UnsupportedFilterType {
            get {
                return ResourceManager.GetString("ExceptionMessage_UnsupportedFilterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не введено значение.
        /// </summary>
        internal static string ExceptionMessage_ValueIsNotEntered {
            get {
                return ResourceManager.GetString("ExceptionMessage_ValueIsNotEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Условие фильтрации не задано.
        /// </summary>
        internal static string ExceptionMessage_ValueIsNotSpecified {
            get {
                return ResourceManager.GetString("ExceptionMessage_ValueIsNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить наименование!.
        /// </summary>
        internal static string NameCannotBeNull {
            get {
                return ResourceManager.GetString("NameCannotBeNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всем.
        /// </summary>
        internal static string TagFilterAll {
            get {
                return ResourceManager.GetString("TagFilterAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Любому из.
        /// </summary>
        internal static string TagFilterAny {
            get {
                return ResourceManager.GetString("TagFilterAny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Равно.
        /// </summary>
        internal static string TextFilterMode_Contains {
            get {
                return ResourceManager.GetString("TextFilterMode_Contains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Равно.
        /// </summary>
        internal static string TextFilterMode_EndsWith {
            get {
                return ResourceManager.GetString("TextFilterMode_EndsWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Равно.
        /// </summary>
        internal static string TextFilterMode_Equal {
            get {
                return ResourceManager.GetString("TextFilterMode_Equal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Равно.
        /// </summary>
        internal static string TextFilterMode_StartsWith {
            get {
                return ResourceManager.GetString("TextFilterMode_StartsWith", resourceCulture);
            }
        }
    }
}
