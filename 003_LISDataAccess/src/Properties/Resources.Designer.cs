namespace LISDataAccess.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.п.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или заново постройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LISDataAccess.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Ищет локализованную строку, похожую на I.
        /// </summary>
        public static string AntibioticReactionPower_I {
            get {
                return ResourceManager.GetString("AntibioticReactionPower_I", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на R.
        /// </summary>
        public static string AntibioticReactionPower_R {
            get {
                return ResourceManager.GetString("AntibioticReactionPower_R", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на S.
        /// </summary>
        public static string AntibioticReactionPower_S {
            get {
                return ResourceManager.GetString("AntibioticReactionPower_S", resourceCulture);
            }
        }

        public static string AntibioticReactionPower_Unknown {
            get {
                return ResourceManager.GetString("AntibioticReactionPower_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Константа.
        /// </summary>
        public static string AutoCalcParameterSourceType_Constant {
            get {
                return ResourceManager.GetString("AutoCalcParameterSourceType_Constant", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Зависимая переменная для серийного анализатора.
        /// </summary>
        public static string AutoCalcParameterSourceType_ReagentSeriesDependentVariable {
            get {
                return ResourceManager.GetString("AutoCalcParameterSourceType_ReagentSeriesDependentVariable", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Результат исследования.
        /// </summary>
        public static string AutoCalcParameterSourceType_TestResult {
            get {
                return ResourceManager.GetString("AutoCalcParameterSourceType_TestResult", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Принять все.
        /// </summary>
        public static string AutoValidationMode_AcceptAll {
            get {
                return ResourceManager.GetString("AutoValidationMode_AcceptAll", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Принять референтное значение и принять остальные.
        /// </summary>
        public static string AutoValidationMode_AcceptByTestRefValueAndAcceptOthers {
            get {
                return ResourceManager.GetString("AutoValidationMode_AcceptByTestRefValueAndAcceptOthers", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Принять референтное значение и не принимать остальные.
        /// </summary>
        public static string AutoValidationMode_AcceptByTestRefValueAndNotAcceptOthers {
            get {
                return ResourceManager.GetString("AutoValidationMode_AcceptByTestRefValueAndNotAcceptOthers", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не автоматизовать проверку результатов.
        /// </summary>
        public static string AutoValidationMode_DoNothing {
            get {
                return ResourceManager.GetString("AutoValidationMode_DoNothing", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Обработано специалистом.
        /// </summary>
        public static string DirectiveLineStatus_Approved {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_Approved", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Обработано отказом.
        /// </summary>
        public static string DirectiveLineStatus_Declined {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_Declined", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на В работе.
        /// </summary>
        public static string DirectiveLineStatus_InWork {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_InWork", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Новое.
        /// </summary>
        public static string DirectiveLineStatus_New {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_New", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет метода.
        /// </summary>
        public static string DirectiveLineStatus_NoMethod {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_NoMethod", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл отчета подготовлен.
        /// </summary>
        public static string DirectiveLineStatus_Ready {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_Ready", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Отбраковано.
        /// </summary>
        public static string DirectiveLineStatus_Rejected {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_Rejected", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалено.
        /// </summary>
        public static string DirectiveLineStatus_Removed {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_Removed", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверно выполнена.
        /// </summary>
        public static string DirectiveLineStatus_Resampling {
            get {
                return ResourceManager.GetString("DirectiveLineStatus_Resampling", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Свидетельство о рождении.
        /// </summary>
        public static string DocumentType_BirthCertificate {
            get {
                return ResourceManager.GetString("DocumentType_BirthCertificate", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Свидетельство о&amp;nbsp;рождении.
        /// </summary>
        public static string DocumentType_BirthCertificate1 {
            get {
                return ResourceManager.GetString("DocumentType_BirthCertificate1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Водительское удостоверение.
        /// </summary>
        public static string DocumentType_DriverLicenseText {
            get {
                return ResourceManager.GetString("DocumentType_DriverLicenseText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Водительское&amp;nbsp;удостоверение.
        /// </summary>
        public static string DocumentType_DriverLicenseText1 {
            get {
                return ResourceManager.GetString("DocumentType_DriverLicenseText1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Загранпаспорт.
        /// </summary>
        public static string DocumentType_InternationalPassportText {
            get {
                return ResourceManager.GetString("DocumentType_InternationalPassportText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Загранпаспорт.
        /// </summary>
        public static string DocumentType_InternationalPassportText1 {
            get {
                return ResourceManager.GetString("DocumentType_InternationalPassportText1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Военный билет.
        /// </summary>
        public static string DocumentType_MilitaryCardText {
            get {
                return ResourceManager.GetString("DocumentType_MilitaryCardText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Военный&amp;nbsp;билет.
        /// </summary>
        public static string DocumentType_MilitaryCardText1 {
            get {
                return ResourceManager.GetString("DocumentType_MilitaryCardText1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Другое.
        /// </summary>
        public static string DocumentType_OtherText {
            get {
                return ResourceManager.GetString("DocumentType_OtherText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Паспорт.
        /// </summary>
        public static string DocumentType_PassportText {
            get {
                return ResourceManager.GetString("DocumentType_PassportText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Паспорт.
        /// </summary>
        public static string DocumentType_PassportText1 {
            get {
                return ResourceManager.GetString("DocumentType_PassportText1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Временное удостоверение.
        /// </summary>
        public static string DocumentType_TemporalText {
            get {
                return ResourceManager.GetString("DocumentType_TemporalText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Временное&amp;nbsp;удостоверение.
        /// </summary>
        public static string DocumentType_TemporalText1 {
            get {
                return ResourceManager.GetString("DocumentType_TemporalText1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на No results.
        /// </summary>
        public static string EnumValue_NoResults {
            get {
                return ResourceManager.GetString("EnumValue_NoResults", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ж, женский.
        /// </summary>
        public static string EnumValue_SexFemale {
            get {
                return ResourceManager.GetString("EnumValue_SexFemale", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на М, мужской.
        /// </summary>
        public static string EnumValue_SexMale {
            get {
                return ResourceManager.GetString("EnumValue_SexMale", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на По дням.
        /// </summary>
        public static string GroupByDateKind_ByDay {
            get {
                return ResourceManager.GetString("GroupByDateKind_ByDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на По месяцам.
        /// </summary>
        public static string GroupByDateKind_ByMonth {
            get {
                return ResourceManager.GetString("GroupByDateKind_ByMonth", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на По Годам.
        /// </summary>
        public static string GroupByDateKind_ByYear {
            get {
                return ResourceManager.GetString("GroupByDateKind_ByYear", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Без Группировки.
        /// </summary>
        public static string GroupByDateKind_None {
            get {
                return ResourceManager.GetString("GroupByDateKind_None", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Дней.
        /// </summary>
        public static string MeasureUnit_Days {
            get {
                return ResourceManager.GetString("MeasureUnit_Days", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Месяцев.
        /// </summary>
        public static string MeasureUnit_Month {
            get {
                return ResourceManager.GetString("MeasureUnit_Month", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Недель.
        /// </summary>
        public static string MeasureUnit_Week {
            get {
                return ResourceManager.GetString("MeasureUnit_Week", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Лет.
        /// </summary>
        public static string MeasureUnit_Year {
            get {
                return ResourceManager.GetString("MeasureUnit_Year", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Единица измерения не определена.
        /// </summary>
        public static string MeasureUnitNotFoundExceptionMessage {
            get {
                return ResourceManager.GetString("MeasureUnitNotFoundExceptionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Указанная единица измерения не может преобразована в
        ///базовую единицу измерения..
        /// </summary>
        public static string MeasureUnitsNotComparableExceptionMessage {
            get {
                return ResourceManager.GetString("MeasureUnitsNotComparableExceptionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на DataProvider-ы не найдены.
        /// </summary>
        public static string NoDataProvidersFoundMessage {
            get {
                return ResourceManager.GetString("NoDataProvidersFoundMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на No results.
        /// </summary>
        public static string NoResultsTest {
            get {
                return ResourceManager.GetString("NoResultsTest", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Все значения в диапазоне X±2S.
        /// </summary>
        public static string OperativeControlStageStatus_AllValuesInX2S {
            get {
                return ResourceManager.GetString("OperativeControlStageStatus_AllValuesInX2S", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Последние 4 измерения не в диапазоне X±S.
        /// </summary>
        public static string OperativeControlStageStatus_FourLastValuesNotInXS {
            get {
                return ResourceManager.GetString("OperativeControlStageStatus_FourLastValuesNotInXS", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Другое.
        /// </summary>
        public static string OperativeControlStageStatus_Other {
            get {
                return ResourceManager.GetString("OperativeControlStageStatus_Other", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Некоторые значения не в диапазоне X±3S.
        /// </summary>
        public static string OperativeControlStageStatus_SomeValuesNotInX3S {
            get {
                return ResourceManager.GetString("OperativeControlStageStatus_SomeValuesNotInX3S", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Последние 10 измерения выше или ниже X.
        /// </summary>
        public static string OperativeControlStageStatus_TenLastValuesAboveOrBelowX {
            get {
                return ResourceManager.GetString("OperativeControlStageStatus_TenLastValuesAboveOrBelowX", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Последние 2 измерения не в диапазоне X±2S.
        /// </summary>
        public static string OperativeControlStageStatus_TwoLastValuesNotInX2S {
            get {
                return ResourceManager.GetString("OperativeControlStageStatus_TwoLastValuesNotInX2S", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Доктор.
        /// </summary>
        public static string PersonType_Doctor {
            get {
                return ResourceManager.GetString("PersonType_Doctor", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Preresults.
        /// </summary>
        public static string PreresultsBacteriaTest {
            get {
                return ResourceManager.GetString("PreresultsBacteriaTest", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Все.
        /// </summary>
        public static string PrintedState_All {
            get {
                return ResourceManager.GetString("PrintedState_All", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не распечатана.
        /// </summary>
        public static string PrintedState_NotPrinted {
            get {
                return ResourceManager.GetString("PrintedState_NotPrinted", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на B нормаллизованном диапазоне X±3S.
        /// </summary>
        public static string QualityControlItemControlStatus_Failed {
            get {
                return ResourceManager.GetString("QualityControlItemControlStatus_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на В работе.
        /// </summary>
        public static string QualityControlItemControlStatus_InProgress {
            get {
                return ResourceManager.GetString("QualityControlItemControlStatus_InProgress", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        public static string QualityControlItemControlStatus_None {
            get {
                return ResourceManager.GetString("QualityControlItemControlStatus_None", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на B нормаллизованном диапазоне X±2S.
        /// </summary>
        public static string QualityControlItemControlStatus_Success {
            get {
                return ResourceManager.GetString("QualityControlItemControlStatus_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Построение контрольных карт завершено.
        /// </summary>
        public static string QualityControlItemStatus_ControlCardsBuildingComplete {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_ControlCardsBuildingComplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерения не попадают в границы сходимости.
        /// </summary>
        public static string QualityControlItemStatus_ConvergenceEstimationFailure {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_ConvergenceEstimationFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерения попадают в границы сходимости.
        /// </summary>
        public static string QualityControlItemStatus_ConvergenceEstimationSuccess {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_ConvergenceEstimationSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        public static string QualityControlItemStatus_None {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_None", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнение текущего ОВК не принято. Настрйока водится в нестабильное
        ///состояние.
        /// </summary>
        public static string QualityControlItemStatus_OperativeQualityControlFailure {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_OperativeQualityControlFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнение текущего ОВК принято. Серия принимается.
        /// </summary>
        public static string QualityControlItemStatus_OperativeQualityControlSuccess {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_OperativeQualityControlSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерения не попадают в границы воспроизводимости.
        /// </summary>
        public static string QualityControlItemStatus_RepeatenceEstimationFailure {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_RepeatenceEstimationFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерения попадают в границы воспроизводимости.
        /// </summary>
        public static string QualityControlItemStatus_RepeatenceEstimationSuccess {
            get {
                return ResourceManager.GetString("QualityControlItemStatus_RepeatenceEstimationSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Провал.
        /// </summary>
        public static string QualityControlStageStatus_Failure {
            get {
                return ResourceManager.GetString("QualityControlStageStatus_Failure", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Инициализация.
        /// </summary>
        public static string QualityControlStageStatus_Initializing {
            get {
                return ResourceManager.GetString("QualityControlStageStatus_Initializing", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на В обработке.
        /// </summary>
        public static string QualityControlStageStatus_InWork {
            get {
                return ResourceManager.GetString("QualityControlStageStatus_InWork", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Успех.
        /// </summary>
        public static string QualityControlStageStatus_Success {
            get {
                return ResourceManager.GetString("QualityControlStageStatus_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Провал подтвержден.
        /// </summary>
        public static string QualityControlStageStatus_UserFailure {
            get {
                return ResourceManager.GetString("QualityControlStageStatus_UserFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Успех подтвержден.
        /// </summary>
        public static string QualityControlStageStatus_UserSuccess {
            get {
                return ResourceManager.GetString("QualityControlStageStatus_UserSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет localizированную строку QualityControlStageType_ControlCardsBuilding.
        /// </summary>
        public static string QualityControlStageType_ControlCardsBuilding {
            get {
                return ResourceManager.GetString("QualityControlStageType_ControlCardsBuilding", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет localizированную строку QualityControlStageType_ConvergenceEstimation.
        /// </summary>
        public static string QualityControlStageType_ConvergenceEstimation {
            get {
                return ResourceManager.GetString("QualityControlStageType_ConvergenceEstimation", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет localizированную строку QualityControlStageType_OperativeQualityControl.
        /// </summary>
        public static string QualityControlStageType_OperativeQualityControl {
            get {
                return ResourceManager.GetString("QualityControlStageType_OperativeQualityControl", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет localizированную строку QualityControlStageType_RepeatenceEstimation.
        /// </summary>
        public static string QualityControlStageType_RepeatenceEstimation {
            get {
                return ResourceManager.GetString("QualityControlStageType_RepeatenceEstimation", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Возраст.
        /// </summary>
        public static string RefChar_Age {
            get {
                return ResourceManager.GetString("RefChar_Age", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Пол.
        /// </summary>
        public static string RefChar_Sex {
            get {
                return ResourceManager.GetString("RefChar_Sex", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Путевка пациента.
        /// </summary>
        public static string ReportType_DirectivePaper {
            get {
                return ResourceManager.GetString("ReportType_DirectivePaper", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Сбор исследований водителя.
        /// </summary>
        public static string ReportType_DriverTestsCollation {
            get {
                return ResourceManager.GetString("ReportType_DriverTestsCollation", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Лабораторный запрос.
        /// </summary>
        public static string ReportType_ExternalLabOrder {
            get {
                return ResourceManager.GetString("ReportType_ExternalLabOrder", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Направление на анализ для пробирок с образцами.
        /// </summary>
        public static string ReportType_ExternalLabOrderPaper {
            get {
                return ResourceManager.GetString("ReportType_ExternalLabOrderPaper", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Остатки реагентов на начало периода.
        /// </summary>
        public static string ReportType_InventoryLots {
            get {
                return ResourceManager.GetString("ReportType_InventoryLots", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Пустая карта пациента.
        /// </summary>
        public static string ReportType_NonamePatientCard {
            get {
                return ResourceManager.GetString("ReportType_NonamePatientCard", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Другие отчёты.
        /// </summary>
        public static string ReportType_Other {
            get {
                return ResourceManager.GetString("ReportType_Other", resourceCulture);
            }
        }

        public static string ReportType_OutsourceDirective {
            get {
                return ResourceManager.GetString("ReportType_OutsourceDirective", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Бланк результатов исследований.
        /// </summary>
        public static string ReportType_Plate {
            get {
                return ResourceManager.GetString("ReportType_Plate", resourceCulture);
            }
        }

        public static string ReportType_ResearchResultBlank {
            get {
                return ResourceManager.GetString("ReportType_ResearchResultBlank", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет localizированную строку ReportType_Worklist.
        /// </summary>
        public static string ReportType_Worklist {
            get {
                return ResourceManager.GetString("ReportType_Worklist", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ж.
        /// </summary>
        public static string Sex_FemaleShort {
            get {
                return ResourceManager.GetString("Sex_FemaleShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ж.
        /// </summary>
        public static string Sex_FemaleShort2 {
            get {
                return ResourceManager.GetString("Sex_FemaleShort2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Женский.
        /// </summary>
        public static string Sex_FemaleText {
            get {
                return ResourceManager.GetString("Sex_FemaleText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на М.
        /// </summary>
        public static string Sex_MaleShort {
            get {
                return ResourceManager.GetString("Sex_MaleShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на М.
        /// </summary>
        public static string Sex_MaleShort2 {
            get {
                return ResourceManager.GetString("Sex_MaleShort2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Мужской.
        /// </summary>
        public static string Sex_MaleText {
            get {
                return ResourceManager.GetString("Sex_MaleText", resourceCulture);
            }
        }
    }
}
