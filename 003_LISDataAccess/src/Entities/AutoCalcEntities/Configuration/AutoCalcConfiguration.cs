using System;
using System.Xml.Serialization;
using LISDataAccess.Entities.LocusEntities;
using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.Entities.AutoCalcEntities.Configuration
{
    /// <summary>
    /// Конфигурация вычислений
    /// </summary>
    [XmlRoot(ElementName = "Configuration")]
    public class AutoCalcConfiguration
    {
        private AutoCalcModuleConfiguration[] _modules;
        /// <summary>
        /// Методики
        /// </summary>
        [XmlArray(ElementName = "Modules")]
        [XmlArrayItem(ElementName = "Module")]
        public AutoCalcModuleConfiguration[] Modules
        {
            // Lazily replaces a null array with an empty one, so a configuration read from XML
            // without a Modules element still enumerates as zero modules rather than throwing.
            get => _modules ?? (_modules = new AutoCalcModuleConfiguration[0]);
            set => _modules = value;
        }
    }

    /// <summary>
    /// Конфигурация методики авторасчета
    /// </summary>
    public class AutoCalcModuleConfiguration
    {
        private ParameterConfiguration[] _parameters;
        private ResultConfiguration[] _results;

        /// <summary>
        /// Внутренний код
        /// </summary>
        [XmlElement(ElementName = "InternalId")]
        public Guid InternalId { get; set; }
        
        /// <summary>
        /// Параметры, передаваемые в модуль
        /// </summary>
        [XmlArray(ElementName = "Parameters")]
        [XmlArrayItem(ElementName = "Parameter")]
        public ParameterConfiguration[] Parameters
        {
            // Missing Parameters or Results elements come back as empty arrays, never null;
            // reading the property also stores the empty array in the field.
            get => _parameters ?? (_parameters = new ParameterConfiguration[0]);
            set => _parameters = value;
        }

        /// <summary>
        /// Результаты, возвращаемые модулем
        /// </summary>
        [XmlArray(ElementName = "Results")]
        [XmlArrayItem(ElementName = "Result")]
        public ResultConfiguration[] Results
        {
            get => _results ?? (_results = new ResultConfiguration[0]);
            set => _results = value;
        }
    }

    /// <summary>
    /// Конфигурация параметра
    /// </summary>
    [XmlInclude(typeof(ParameterTestConfiguration))]
    [XmlInclude(typeof(ParameterVariableConfiguration))]
    [XmlInclude(typeof(ParameterConstConfiguration))]
    public abstract class ParameterConfiguration
    {
        /// <summary>
        /// Внутренний код параметра
        /// </summary>
        [XmlElement(ElementName = "InternalId")]
        public Guid InternalId { get; set; }
    }

    /// <summary>
    /// Конфигурация параметра - результат теста
    /// </summary>
    [XmlType(TypeName = "ParameterTestConfiguration")]
    public class ParameterTestConfiguration : ParameterConfiguration
    {
        /// <summary>
        /// Код теста
        /// </summary>
        [XmlElement(ElementName = "TestId")]
        public long TestId { get; set; }
    }
    
    /// <summary>
    /// Конфигурация параметра - переменная
    /// </summary>
    [XmlType(TypeName = "ParameterVariableConfiguration")]
    public class ParameterVariableConfiguration : ParameterConfiguration
    {
    }
    
    /// <summary>
    /// Конфигурация параметра - константа
    /// </summary>
    [XmlType(TypeName = "ParameterConstConfiguration")]
    public class ParameterConstConfiguration : ParameterConfiguration
    {
        /// <summary>
        /// Значение
        /// </summary>
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Конфигурация результатов авторасчета
    /// </summary>
    public class ResultConfiguration
    {
        /// <summary>
        /// Внутренний код результата
        /// </summary>
        [XmlElement(ElementName = "InternalId")]
        public Guid InternalId { get; set; }
        /// <summary>
        /// Идентификатор теста
        /// </summary>
        [XmlElement(ElementName = "TestId")]
        public long TestId { get; set; }
    }
}
