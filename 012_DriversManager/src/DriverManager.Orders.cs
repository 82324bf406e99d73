/*
 * Stops running device drivers, registers new driver records in the database, and turns sample
 * requests from a device into orders sent back to it. Requests are reduced to distinct non-empty
 * barcodes and looked up through the result provider. Each returned order that has lines goes to
 * SendRequestToDevice, with a callback that picks which driver method receives it. Errors are
 * logged rather than raised, except in driver registration, which rethrows them.
 */
using CommonLib;
using DataAccessWeb;
using DriversBase;
using DriversManager.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Utilities.Helpers;
using Utilities.Helpers.InquiryHelper;
using Wintellect.PowerCollections;

namespace DriversManager
{
    public partial class DriverManager : IInquiryHolder
    {
        /// <summary>
        /// The inquiry helper is stopped before any driver, and the drivers stop in collection
        /// order. One exception aborts every remaining stop and is only logged.
        /// </summary>
        public void DeInitialize()
        {
            try
            {
                _inquiryHelper.Stop();
                if (_startedDeviceDrivers != null)
                {
                    foreach (var driver in _startedDeviceDrivers)
                    {
                        driver.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.Log(ex);
            }

        }

        #region Создание контейнера
        /// <summary>
        /// Saves a driver built from the registration's default name, a new lowercase GUID as its
        /// system name and empty collections, then returns that system name. Errors are logged and
        /// rethrown, so the caller still sees the failure.
        /// </summary>
        private static string RegisterDriver(IDeviceDriverRegistration driverRegistration)
        {
            try
            {
                var driver = new LISDataAccess.Entities.DriverManagerEntities.Driver()
                {
                    Name = driverRegistration.DefaultName,
                    SystemName = Guid.NewGuid().ToString().ToLower(),
                    DriverTests = new ObservableCollection<LISDataAccess.Entities.DriverManagerEntities.DriverTestCollationEntity>(),
                    DriverMU = new ObservableCollection<LISDataAccess.Entities.DriverManagerEntities.DriverMUCollactionEntity>(),
                    EnumValues = new ObservableCollection<LISDataAccess.Entities.DriverManagerEntities.DriverEnumValueCollationEntity>(),
                    DriverBM = new ObservableCollection<LISDataAccess.Entities.DriverManagerEntities.DriverBiomaterialTypeCollactionEntity>(),
                    DriverAntibiotics = new ObservableCollection<LISDataAccess.Entities.DriverManagerEntities.DriverAntibioticCollactionEntity>(),
                    SelectedDevices = new ObservableCollection<LISDataAccess.Entities.DriverManagerEntities.DriverDevice>(),
                };

                LISDataAccess.DataAccess
                .GetDataProvider<LISDataAccess.DataProviders.DriverManagerProviders.IDriverManager>()
                .Save(driver);

                return driver.SystemName;
            }
            catch (Exception ex)
            {
                ApplicationLogger.Log(ex);
                throw;
            }
        }

        private void GetDirectiveLines(IDeviceDriver device, IEnumerable<DeviceDriverRequest> request)
        {
            // Locking _requests means only one request batch is processed at a time, across all
            // devices.
            lock (_requests)
            {
                try
                {
                    // The driver's Marker must hold DeviceData; any other value throws here and is
                    // caught and logged below.
                    var deviceData = (DeviceData)device.Marker;

                    var reqSamples = request.ToArray();
                    // For example, barcodes "A", "", "A" and "B" reduce to "A" and "B". If none
                    // remain, the provider is never queried.
                    var barcodes = reqSamples.Where(x => !string.IsNullOrEmpty(x.SampleBarcode)).Select(o => o.SampleBarcode).Distinct().ToArray();

                    if (barcodes.Any())
                    {
                        // When Lpu has a value it overrides the auto-create department.
                        var deptId = deviceData.AutoCreateDirectiveIdDepartment;
                        if (deviceData.Lpu != null)
                            deptId = deviceData.Lpu.Value;

                        // The AutoCreateDirective option is passed to the provider as a flag,
                        // along with the chosen department.
                        foreach (var ord in _resultProvider.GetDriverDirectiveLinesByBarcodes(deviceData.SystemName, barcodes, deviceData.Options.Has(DeviceOptions.AutoCreateDirective), deptId))
                        {
                            // Orders without lines are not sent. The debug message lists every
                            // requested barcode, including empty ones.
                            if (!ord.Lines.Any())
                            {
                                var builder = new StringBuilder(string.Format(DriverManagerRes.BadRequest, deviceData.Name, deviceData.SystemName));
                                builder.AppendLine().Append(DriverManagerRes.BadRequestInfo);
                                foreach (var req in reqSamples)
                                {
                                    builder.AppendLine().Append(req.SampleBarcode);
                                }
                                ApplicationLogger.Debug(builder.ToString());
                                continue;
                            }
                            SendOrderToDevice(device, ord);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ApplicationLogger.Log(ex);
                }
            }
        }

        public void TestSendOrderToDevice(WebDeviceOrder order)
        {
            // Sends to the first started driver; First throws when the collection is empty.
            SendOrderToDevice(_startedDeviceDrivers.First(), order);
        }

        private void SendOrderToDevice(IDeviceDriver driver, WebDeviceOrder order)
        {
            SendRequestToDevice(driver, order, (d, orders) =>
            {
                // The second argument is true only when the device's address type is Shared.
                d.Order(orders, ((DeviceData)d.Marker).AddressType == DeviceAddressType.Shared);
            });
        }

        private void SendOrderOldToDevice(IDeviceDriver driver, WebDeviceOrder order)
        {
            SendRequestToDevice(driver, order, (d, orders) =>
            {
                // Same path as SendOrderToDevice, except the callback calls RestoreOrdersOnStart
                // instead of Order.
                d.RestoreOrdersOnStart(orders, ((DeviceData)d.Marker).AddressType == DeviceAddressType.Shared);
            });
        }
        #endregion
    }
}
