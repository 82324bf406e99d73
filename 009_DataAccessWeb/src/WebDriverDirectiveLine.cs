using LISDataAccess.Entities.ReactionBlockEntities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccessWeb
{
    public class WebDriverDirectiveLine
    {        
        public long Id { get; set; }
        public long IdMethod { get; set; }
        public long IdSample { get; set; }
        public long IdDevice { get; set; }
        public string DeviceSystemName { get; set; }
        public string SampleBarcode { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// Колонка (если не используется грид - пробирочный стенд, если пользуемся грид - кассета)
        /// </summary>
        public long? NumCol { get; set; }
        /// <summary>
        /// Ряд (если не используется грид - id грида)
        /// </summary>
        public long? NumRow { get; set; }
        /// <summary>
        /// Имя грида
        /// </summary>
        public string RackName { get; set; }
        public double? PatientAge { get; set; }
        public long? PatientId { get; set; }

        public string PatientExtId { get; set; }
        public string PatientName1 { get; set; }
        public string PatientName2 { get; set; }
        public string PatientName3 { get; set; }
        public LISDataAccess.Enums.Sex PatientSex { get; set; }
        public string PatientDepartment { get; set; }
        public List<WebTestResultValue> Tests { get; private set; }
        public string RequestedBarcode { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public long IdBiomaterialType { get; set; }
        public DateTime SamplingDateTime { get; set; }
        public DateTime OrderedDate { get; set; }
        public string SenderInfo { get; set; }
        public string SenderOrganization { get; set; }
        /// <summary>
        /// creator_shared_id
        /// </summary>
        public long CreatorSharedId { get; set; }
        public string AlternativeBarcode { get; set; }
        public long? DriverID { get; set; }
        public string DriverSystemName { get; set; }

        public CellTestCardSettings TestCardSettings { get; set; }

        public WebDriverDirectiveLine() : base()
        {
            Tests = new List<WebTestResultValue>();
        }

        /// <summary>
        /// Copy constructor. Tests is copied into a new list; the test objects themselves are
        /// shared. DriverSystemName is not copied.
        /// </summary>
        public WebDriverDirectiveLine(WebDriverDirectiveLine obj) : base()
        {
            this.Id = obj.Id;
            this.IdMethod = obj.IdMethod;
            this.IdSample = obj.IdSample;
            this.IdDevice = obj.IdDevice;
            this.DeviceSystemName = obj.DeviceSystemName;
            this.SampleBarcode = obj.SampleBarcode;
            this.Position = obj.Position;
            this.NumCol = obj.NumCol;
            this.NumRow = obj.NumRow;
            this.RackName = obj.RackName;
            this.PatientAge = obj.PatientAge;
            this.PatientId = obj.PatientId;
            this.PatientExtId = obj.PatientExtId;
            this.PatientName1 = obj.PatientName1;
            this.PatientName2 = obj.PatientName2;
            this.PatientName3 = obj.PatientName3;
            this.PatientSex = obj.PatientSex;
            this.PatientDepartment = obj.PatientDepartment;
            this.Tests = new List<WebTestResultValue>(obj.Tests);
            this.RequestedBarcode = obj.RequestedBarcode;
            this.PatientBirthDate = obj.PatientBirthDate;
            this.IdBiomaterialType = obj.IdBiomaterialType;
            this.SamplingDateTime = obj.SamplingDateTime;
            this.OrderedDate = obj.OrderedDate;
            this.SenderInfo = obj.SenderInfo;
            this.SenderOrganization = obj.SenderOrganization;
            this.CreatorSharedId = obj.CreatorSharedId;
            this.AlternativeBarcode = obj.AlternativeBarcode;
            this.TestCardSettings = obj.TestCardSettings;
            this.DriverID = obj.DriverID;
        }
    }

    /// <summary>
    /// Result value for one test. ResultTypeData selects how TrySetValueFromURV parses the incoming
    /// value.
    /// </summary>
    public class WebTestResultValue
    {
        private string value;

        /// <summary>
        /// Тип результата, доступные значения
        /// <para>0 - double</para>
        /// <para>1 - Quantitative</para>
        /// <para>2 - Equipment режим тестов и результат текстовый (в том числе для манагера) COAG</para>
        /// <para>3 - Qualitative</para>
        /// <para>4 - Microscopy</para>
        /// <para>5 - String</para>
        /// <para>6 - ColorIndex</para>
        /// <para>7 - RBC - лейкоциты для гематобластов</para>
        /// <para>8 - не знаю что это но, пригодится</para>
        /// </summary>
        public int ResultTypeData { get; set; }

        /// <summary>
        /// Идентификатор теста
        /// </summary>
        public long TestId { get; set; }

        /// <summary>
        /// Идентификатор единицы измерения
        /// </summary>
        public long? MuId { get; set; }

        /// <summary>
        /// Значение теста
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                // Setting a non-empty value marks the result as filled, changed and valid. Setting
                // null or "" leaves the flags as they were.
                this.value = value;

                if (!string.IsNullOrEmpty(this.value))
                {
                    IsFilled = true;
                    IsChanged = true;
                    IsValid = true;
                }
            }
        }

        /// <summary>
        /// Идентификатор качественного/полуколичественного результата
        /// </summary>
        public long? IdEnum { get; set; }

        /// <summary>
        /// Числовое значение теста (если тип данных теста double)
        /// </summary>
        public double? doubleValue { get; set; }
        
        public bool IsFilled { get; set; }
        /// <summary>
        /// True если какое-либо свойство класса изменено
        /// </summary>
        public bool IsChanged { get; set; }
        public bool IsValid { get; set; }

        /// <summary>
        /// Установить значения свойств объекта из URV
        /// Использует тип данных(ResultTypeData), длинное значение(Value) и измерение(MuId) 
        /// TryParse 
        /// </summary>
        public string TrySetValueFromURV(UnifiedResultValue value)
        {
            // Always returns ""; if several checks fail, only the last message survives. The value
            // is assigned even when a parse fails.
            string msg = string.Empty;

            if (ResultTypeData == 0)
            {
                // 1-й вариант, тип данных число с точкой (мы от прибора получаем число с точкой разделителем, а нам по каким то причинам нужна запятая)
                bool isOld = true;
                double doubleRes = 0;
                // Parsing uses the current culture. When it fails, the dot is swapped for a comma
                // and leading spaces and zeros are stripped, e.g. "007.5" becomes "7,5".
                if (!double.TryParse(value.Value, out doubleRes))
                {
                    string str = value.Value;
                    if (str.Contains("."))
                    {
                        str = str.Replace(".", ",");
                    }

                    // для совместимости со старой версией
                    if (!double.TryParse(str, out doubleRes))
                    {
                        str = str.TrimStart(' ', '0'); // убираем leading spaces and zero in result
                        if (!double.TryParse(str, out doubleRes))
                        {
                            // On total failure doubleValue is set to 0 and Value keeps the raw
                            // device text.
                            isOld = false;
                            msg = "Value " + value.Value + " *** " + str + " Is not double";
                        }
                    }
                }

                doubleValue = doubleRes;
                if (isOld)
                    Value = doubleRes.ToString().Replace(",", ".");
                else
                {
                    Value = value.Value;
                }

                long mu = 0;
                if (!long.TryParse(value.MeasureUnit, out mu))
                {
                    msg = "Measure unit " + value.MeasureUnit + " is not long";
                }
                // An unparsable unit gives MuId = 0, not null.
                MuId = mu;
            }
            else if (ResultTypeData == 1)
            {
                long idEnum = 0;
                if (!long.TryParse(value.Value, out idEnum))
                {
                    msg = "Wrong Quantitative id " + value.Value;
                }
                Value = value.Value;
                // An unparsable id gives IdEnum = 0, while Value keeps the raw text.
                IdEnum = idEnum;
            }
            else if (ResultTypeData == 2 || ResultTypeData == 6 || ResultTypeData == 8)
            {
                Value = value.Value;
            }
            else
            {
                msg = "Неизвестный манагеру тип результата (" + ResultTypeData + "). Возможно требуется обновление";
                Value = value.Value;
            }

            return msg;
        }
    }
}
