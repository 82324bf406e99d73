namespace LISDataAccess.Localization {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ValidationErrors {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationErrors() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LISDataAccess.Localization.ValidationErrors", typeof(ValidationErrors).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка сканирования штрихкода!.
        /// </summary>
        public static string BadBarcode {
            get {
                return ResourceManager.GetString("BadBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент а может быть только положительным или отрицательным числом!Он не может быть равным 0.
        /// </summary>
        public static string CoefficientACannotBeZero {
            get {
                return ResourceManager.GetString("CoefficientACannotBeZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не выбрано ни одного профиля..
        /// </summary>
        public static string EmptyDepartment {
            get {
                return ResourceManager.GetString("EmptyDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение {0} должно быть больше или равным {1}..
        /// </summary>
        public static string HighResultValueShouldBeGreaterOrEqualThan {
            get {
                return ResourceManager.GetString("HighResultValueShouldBeGreaterOrEqualThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение {0} должно быть меньше или равным {1}..
        /// </summary>
        public static string HighResultValueShouldBeLessOrEqualThan {
            get {
                return ResourceManager.GetString("HighResultValueShouldBeLessOrEqualThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Левая граница значения больше правой границы значения!.
        /// </summary>
        public static string LeftLimitValueIsGreaterThenRightLimitValue {
            get {
                return ResourceManager.GetString("LeftLimitValueIsGreaterThenRightLimitValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение {0} должно быть больше или равным {1}..
        /// </summary>
        public static string LowResultValueShouldBeGreaterOrEqualThan {
            get {
                return ResourceManager.GetString("LowResultValueShouldBeGreaterOrEqualThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение {0} должно быть меньше или равным {1}..
        /// </summary>
        public static string LowResultValueShouldBeLessOrEqualThan {
            get {
                return ResourceManager.GetString("LowResultValueShouldBeLessOrEqualThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо указать значение коэффициента ! Если отсутствует коэф. равный 0 !.
        /// </summary>
        public static string NeedToFillCoefficient {
            get {
                return ResourceManager.GetString("NeedToFillCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо указать код организации для импорта данных из AD!.
        /// </summary>
        public static string NeedToFillCorporationImportCode {
            get {
                return ResourceManager.GetString("NeedToFillCorporationImportCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить значение по умолчанию!.
        /// </summary>
        public static string NeedToFillDefaultValue {
            get {
                return ResourceManager.GetString("NeedToFillDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить фамилию!.
        /// </summary>
        public static string NeedToFillLastName {
            get {
                return ResourceManager.GetString("NeedToFillLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить значение левой границы!.
        /// </summary>
        public static string NeedToFillLeftLimitValue {
            get {
                return ResourceManager.GetString("NeedToFillLeftLimitValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить маску!.
        /// </summary>
        public static string NeedToFillMask {
            get {
                return ResourceManager.GetString("NeedToFillMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо указать код исследования!.
        /// </summary>
        public static string NeedToFillResearchCode {
            get {
                return ResourceManager.GetString("NeedToFillResearchCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить значение правой границы!.
        /// </summary>
        public static string NeedToFillRightLimitValue {
            get {
                return ResourceManager.GetString("NeedToFillRightLimitValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо указать тест!.
        /// </summary>
        public static string NeedToFillTest {
            get {
                return ResourceManager.GetString("NeedToFillTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить код теста!.
        /// </summary>
        public static string NeedToFillTestCode {
            get {
                return ResourceManager.GetString("NeedToFillTestCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить текст шаблона!.
        /// </summary>
        public static string NeedToFillTextTRTTemplate {
            get {
                return ResourceManager.GetString("NeedToFillTextTRTTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо указать пароль пользователя!.
        /// </summary>
        public static string NeedToFillUserPassword {
            get {
                return ResourceManager.GetString("NeedToFillUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо выбрать хотя бы один тип биоматериала!.
        /// </summary>
        public static string NeedToSelectAtLeastOneBiomaterialType {
            get {
                return ResourceManager.GetString("NeedToSelectAtLeastOneBiomaterialType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо выбрать хотя бы одно значение!.
        /// </summary>
        public static string NeedToSelectAtLeastOneEnumValue {
            get {
                return ResourceManager.GetString("NeedToSelectAtLeastOneEnumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо связать хотя бы один метод!.
        /// </summary>
        public static string NeedToSelectAtLeastOneMethod {
            get {
                return ResourceManager.GetString("NeedToSelectAtLeastOneMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо указать хотя бы один тест!.
        /// </summary>
        public static string NeedToSelectAtLeastOneTest {
            get {
                return ResourceManager.GetString("NeedToSelectAtLeastOneTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо выбрать базовую единицу измерения!.
        /// </summary>
        public static string NeedToSelectBaseMeasureUnit {
            get {
                return ResourceManager.GetString("NeedToSelectBaseMeasureUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо выбрать метод!.
        /// </summary>
        public static string NeedToSelectMethod {
            get {
                return ResourceManager.GetString("NeedToSelectMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пожалуйста выберите Исследование для метода!.
        /// </summary>
        public static string NeedToSelectResearchForMethod {
            get {
                return ResourceManager.GetString("NeedToSelectResearchForMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо выбрать тип результата!.
        /// </summary>
        public static string NeedToSelectResultType {
            get {
                return ResourceManager.GetString("NeedToSelectResultType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо выбрать тест!.
        /// </summary>
        public static string NeedToSelectTest {
            get {
                return ResourceManager.GetString("NeedToSelectTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Штрихкод не уникален!.
        /// </summary>
        public static string NotUniqBarcode {
            get {
                return ResourceManager.GetString("NotUniqBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Такая пара исследование-метод уже существует!.
        /// </summary>
        public static string NotUniqueResearchMethodTest {
            get {
                return ResourceManager.GetString("NotUniqueResearchMethodTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тест с таким кодом уже существует!.
        /// </summary>
        public static string NotUniqueTestExternalCode {
            get {
                return ResourceManager.GetString("NotUniqueTestExternalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Границы норм заданы некорректно!.
        /// </summary>
        public static string TestLimitValuesHasErrors {
            get {
                return ResourceManager.GetString("TestLimitValuesHasErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение {0} должно быть больше или равным {1}..
        /// </summary>
        public static string ValueShouldBeGreaterOrEqualThan {
            get {
                return ResourceManager.GetString("ValueShouldBeGreaterOrEqualThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение {0} должно быть меньше или равным {1}..
        /// </summary>
        public static string ValueShouldBeLessOrEqualThan {
            get {
                return ResourceManager.GetString("ValueShouldBeLessOrEqualThan", resourceCulture);
            }
        }
    }
}
