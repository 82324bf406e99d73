using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessWeb;
using DriversBase;
using Utilities;
using LISDataAccess.Entities.ResultInputEntities;
using DriverCalibrator = DataAccessWeb.DriverCalibrator;

namespace DriversManager
{
    /// <summary>
    /// Хранилище запросов к драйверам
    /// Отвечает за синхронизацию запросов в многопоточном режиме
    /// </summary>
    class RequestsHolder
    {
        /// <summary>
        /// One lock guards all three dictionaries and every list in them, so each add or remove is
        /// atomic across drivers.
        /// </summary>
        readonly object _requestsCs;
        readonly Dictionary<IDeviceDriver, List<WebDriverDirectiveLine>> _lines;
        readonly Dictionary<IDeviceDriver, List<DriverCalibrator>> _calibrators;
        readonly Dictionary<IDeviceDriver, List<WebDeviceOrder>> _putOrders;
        public RequestsHolder()
        {
            _requestsCs = new object();
            _lines = new Dictionary<IDeviceDriver, List<WebDriverDirectiveLine>>();
            _calibrators = new Dictionary<IDeviceDriver, List<DriverCalibrator>>();
            _putOrders = new Dictionary<IDeviceDriver, List<WebDeviceOrder>>();
        }
        #region AddDriver
        /// <summary>
        /// Метод добавляет драйвер в список отслеживаемых драйверов для отправки и получения запросов
        /// </summary>
        /// <param name="driver">Драйвер</param>
        public void AddDriver(IDeviceDriver driver)
        {
            lock (_requestsCs)
            {
                // Dictionary.Add throws on a driver that was already added. Because the lines
                // dictionary is filled first, a duplicate fails before the other two dictionaries
                // are touched, and the three stay in step.
                _lines.Add(driver, new List<WebDriverDirectiveLine>());
                _calibrators.Add(driver, new List<DriverCalibrator>());
                _putOrders.Add(driver, new List<WebDeviceOrder>());
            }
        }
        #endregion
        #region AddRequests

        /// <summary>
        /// Метод добавляет набор запросов к драйверу для дальнейшей отправки
        /// </summary>
        /// <param name="driver">Драйвер запросов</param>
        /// <param name="lines">Быстрые запросы</param>
        public void AddDirectiveLines(IDeviceDriver driver,
            IEnumerable<WebDriverDirectiveLine> lines)
        {
            lock (_requestsCs)
            {
                // Every method that takes a driver indexes the dictionary directly. A driver that
                // was never passed to AddDriver causes a KeyNotFoundException rather than an empty
                // result.
                var drvrLines = _lines[driver];
                foreach (var line in lines)
                    drvrLines.Add(line);
            }
        }

        /// <summary>
        /// Метод добавляет запрос к драйверу для дальнейшей отправки
        /// </summary>
        /// <param name="driver">Драйвер запросов</param>
        /// <param name="line">Быстрый запрос</param>
        public void AddDirectiveLine(IDeviceDriver driver, WebDriverDirectiveLine line)
        {
            lock (_requestsCs)
                _lines[driver].Add(line);
        }
        #endregion Add
        #region RemoveRequests

        /// <summary>
        /// Метод удаляет из списка выбранных запросов к драйверу указанные быстрые запросы
        /// </summary>
        /// <param name="driver">Драйвер запросов</param>
        /// <param name="lines">Быстрые запросы</param>
        public void RemoveDirectiveLines(IDeviceDriver driver,
            IEnumerable<WebDriverDirectiveLine> lines)
        {
            lock (_requestsCs)
            {
                // List.Remove drops only the first equal item, and items that are absent are
                // ignored. A line added twice therefore needs to be passed twice to remove both
                // copies.
                foreach (var line in lines)
                    _lines[driver].Remove(line);
            }
        }

        /// <summary>
        /// Метод очищает все запросы к драйверу
        /// </summary>
        /// <param name="driver">Драйвер запросов</param>
        public void RemoveDirectiveLines(IDeviceDriver driver)
        {
            lock (_requestsCs)
                _lines[driver].Clear();
        }

        #endregion RemoveRequests
        #region GetRequests

        /// <summary>
        /// Метод получает список всех запросов к драйверу
        /// </summary>
        /// <param name="driver">Драйвер запросов</param>
        /// <returns>Список запросов</returns>
        public IList<WebDriverDirectiveLine> GetDriverRequests(IDeviceDriver driver)
        {
            // Returns a read-only copy of the list, taken under the lock. Later adds and removes
            // do not show through it.
            lock (_requestsCs)
                return _lines[driver].ToList().AsReadOnly();
        }

        /// <summary>
        /// Метод получает все запросы ко всем драйверам
        /// </summary>
        /// <returns>Словарь запросов</returns>
        public Dictionary<IDeviceDriver, IList<WebDriverDirectiveLine>> GetAllDriversRequests()
        {
            // The dictionary is a new copy, and each value is a read-only copy of its list, all
            // taken under the lock.
            lock (_requestsCs)
                return _lines.ToDictionary(x => x.Key, x => x.Value.ToList().AsReadOnly() as IList<WebDriverDirectiveLine>);
        }
        #endregion GetRequests
        #region AddCalibrators
        /// <summary>
        /// Метод добавляет коллекцию калибраторов запросов для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер ожидающий калибратор</param>
        /// <param name="calibrators">Прошедшие калибраторы</param>
        public void AddCalibrators(IDeviceDriver driver, IEnumerable<DriverCalibrator> calibrators)
        {
            lock (_requestsCs)
            {
                // AddRange takes the items in order and keeps duplicates. An empty collection
                // leaves the list unchanged.
                _calibrators[driver].AddRange(calibrators);
            }
        }
        #endregion AddCalibrators
        #region RemoveCalibrators
        /// <summary>
        /// Метод удаляет коллекцию калибраторов запросов для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер ожидающий калибратор</param>
        /// <param name="calibrators">Отработавшие калибраторы</param>
        public void RemoveCalibrators(IDeviceDriver driver, IEnumerable<DriverCalibrator> calibrators)
        {
            lock (_requestsCs)
            {
                // Removal uses the calibrator's Equals, so each value passed removes at most one
                // matching entry.
                foreach (var calibrator in calibrators)
                    _calibrators[driver].Remove(calibrator);
            }
        }
        /// <summary>
        /// Метод удаляет калибраторы запросов для указанного драйвера, удовлетворяющие условию
        /// </summary>
        /// <param name="driver">Драйвер ожидающий калибратор</param>
        /// <param name="predicate">Условные выражения со значениями калибраторов</param>
        public void RemoveCalibrators(IDeviceDriver driver, Predicate<DriverCalibrator> predicate)
        {
            lock (_requestsCs)
            {
                // Matches are collected into an array first, because removing from the list while
                // the Where query is still enumerating it would throw.
                var removeCals = _calibrators[driver]
                    .Where(c => predicate.Invoke(c))
                    .ToArray();
                foreach (var calibrator in removeCals)
                    _calibrators[driver].Remove(calibrator);
            }
        }
        #endregion RemoveCalibrators
        #region GetCalibrators
        /// <summary>
        /// Метод возвращает все калибраторы запросов для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер запросов</param>
        /// <returns>Список калибраторов запросов</returns>
        public IList<DriverCalibrator> GetDriverCalibratorRequests(IDeviceDriver driver)
        {
            // Like GetDriverRequests, this is a read-only copy of the calibrator list taken under
            // the lock.
            lock (_requestsCs)
                return _calibrators[driver].ToList().AsReadOnly();
        }
        #endregion GetCalibrators
        #region AddOrders
        /// <summary>
        /// Метод добавляет коллекцию ордеров для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер ожидающий ордеров</param>
        /// <param name="orders">Прошедшие ордера</param>
        public void AddPutOrders(IDeviceDriver driver, IEnumerable<WebDeviceOrder> orders)
        {
            lock (_requestsCs)
            {
                // Orders are appended in the given order, and duplicates are kept.
                _putOrders[driver].AddRange(orders);
            }
        }
        /// <summary>
        /// Метод добавляет ордер для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер ожидающий ордеров</param>
        /// <param name="order">Прошедший ордер</param>
        public void AddPutOrder(IDeviceDriver driver, WebDeviceOrder order)
        {
            lock (_requestsCs)
            {
                _putOrders[driver].Add(order);
            }
        }
        #endregion AddOrders
        #region RemoveOrders
        /// <summary>
        /// Метод удаляет коллекцию ордеров для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер ожидающий ордеров</param>
        /// <param name="orders">Отработавшие ордера</param>
        public void RemovePutOrders(IDeviceDriver driver, IEnumerable<WebDeviceOrder> orders)
        {
            lock (_requestsCs)
            {
                // Each order value removes at most one equal entry, and orders that are not found
                // are skipped.
                foreach (var order in orders)
                    _putOrders[driver].Remove(order);
            }
        }
        /// <summary>
        /// Метод удаляет ордеры для указанного драйвера, удовлетворяющие условию
        /// </summary>
        /// <param name="driver">Драйвер ожидающий ордеров</param>
        /// <param name="predicate">Условные выражения со значениями ордеров</param>
        public void RemovePutOrders(IDeviceDriver driver, Predicate<WebDeviceOrder> predicate)
        {
            lock (_requestsCs)
            {
                // Matches are collected into an array before any removal, because the Where query
                // cannot keep enumerating a list that is being changed.
                var removeCals = _putOrders[driver]
                    .Where(c => predicate.Invoke(c))
                    .ToArray();
                foreach (var order in removeCals)
                    _putOrders[driver].Remove(order);
            }
        }
        /// <summary>
        /// Метод удаляет все ордеры заказа для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер ожидающий ордеров</param>
        public void RemovePutOrders(IDeviceDriver driver)
        {
            lock (_requestsCs)
            {
                // This empties the order list only; the driver stays registered and its lines and
                // calibrators are untouched.
                _putOrders[driver].Clear();
            }
        }
        #endregion RemoveOrders
        #region GetOrders
        /// <summary>
        /// Метод возвращает все ордера заказов для указанного драйвера
        /// </summary>
        /// <param name="driver">Драйвер заказов для анализаторов</param>
        /// <returns>Список ордеров</returns>
        public IList<WebDeviceOrder> GetDriverPutOrdersRequests(IDeviceDriver driver)
        {
            // Like GetDriverRequests, this is a read-only copy of the order list taken under the
            // lock.
            lock (_requestsCs)
                return _putOrders[driver].ToList().AsReadOnly();
        }
        #endregion GetOrders
    }

    /// <summary>
    /// Pairs an id with an id, compared by value. GetHashCode is not overridden, so equal pairs can
    /// still miss each other as keys in a hash set or dictionary.
    /// </summary>
    class ResearchAndMethod
    {
        #region Propriteies
        public long ResearchId { get; set; }
        public long ResearchMethodId { get; set; }
        #endregion Propriteies
        #region Override Methods
        /// <summary>
        /// Метод проверки на равенство экземпляров объектов
        /// </summary>
        /// <param name="obj">Сравниваемый на равенство объект</param>
        /// <returns>Признак равенства объектов</returns>
        public override bool Equals(object obj)
        {
            // Equality needs both ids to match. For example, (5, 7) equals (5, 7) but not (5, 8),
            // and a null or another type never matches.
            var rm = obj as ResearchAndMethod;
            return rm != null && rm.ResearchId == ResearchId && rm.ResearchMethodId == ResearchMethodId;
        }

        #endregion Override Methods
    }
}
