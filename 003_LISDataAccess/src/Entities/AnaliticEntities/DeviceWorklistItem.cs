using System;
using System.Collections.Generic;
using DataAccessBase;
using LISDataAccess.DataProviders.DriverManagerProviders;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Элемент рабочего списка(прибор)
    /// </summary>
    public class DeviceWorklistItem : BarcodableEntity
    {
        private IEnumerable<DeviceInGroup> devices;
        /// <summary>
        /// Идентификатор типа биоматериала
        /// </summary>
        public Int64 IdBiomaterialType { get; set; }

        /// <summary>
        /// Идентификатор назначения
        /// </summary>
        public Int64 IdDirective { get; set; }

        /// <summary>
        /// Имя пациента
        /// </summary>
        public string PatientName { get; set; }

        /// <summary>
        /// Дата и время взятия пробирки
        /// </summary>
        public DateTime SamplingTime { get; set; }

        /// <summary>
        /// Идентификатор исследования
        /// </summary>
        public Int64 IdResearch { get; set; }

        /// <summary>
        /// Порядковый номер исследования - для сортировки
        /// </summary>
        public Int64 ResearchOrder { get; set; }

        /// <summary>
        /// Название исследования
        /// </summary>
        public string ResearchName { get; set; }

        /// <summary>
        /// Идентификатор методики
        /// </summary>
        public Int64 IdMethod { get; set; }

        /// <summary>
        /// Название методики
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// Идентификатор группы исследований
        /// </summary>
        public Int64? IdResearchGroup { get; set; }

        /// <summary>
        /// Название группы иследований
        /// </summary>
        public string ResearchGroupName { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        public DirectiveLineStatus Status { get; set; }

        /// <summary>
        /// Выбранный для формирования заказов прибор
        /// </summary>
        public Device SelectedDevice { get; set; }

        /// <summary>
        /// Приборы доступные для формирования заказов
        /// </summary>
        public IEnumerable<DeviceInGroup> Devices
        {
            get
            {
                // Loaded on first read and cached. Without a device group the list stays empty and
                // no provider call is made. Later changes to IdDeviceGroup are not reflected once
                // the list has been cached.
                return devices ??
                       (devices = IdDeviceGroup.HasValue ?
                                      DataAccess.GetDataProvider<IMethodDeviceGroupDP>().GetGroupDevices(IdDeviceGroup.Value)
                                      : new DeviceInGroup[0]);
            }
        }

        /// <summary>
        /// Идентификатор группы приборов
        /// </summary>
        public Int64? IdDeviceGroup { get; set; }
    }
}
