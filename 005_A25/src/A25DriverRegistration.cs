/*
 * Registers A25Driver with the driver framework. It sets the default name and the
 * request-by-barcode default work mode, keeps computational test members in orders, and creates
 * and checks A25DriverSettings.
 */
using DriverUtils.PresentationLayer;
using DriversBase;

namespace A25
{
    public class A25DriverRegistration : DeviceDriverRegistrationBase<A25Driver>
    {
        public override string DefaultName
        {
            get { return "A25"; }
        }

        public override DeviceWorkMode DefaultWorkMode
        {
            get { return DeviceWorkMode.RequestByBarcode; }
        }

        public override bool ExcludeComputationalTestMembersFromOrder
        {
            get { return false; }
        }

        public override bool CheckSettings(object settings)
        {
            // The settings object must be an A25DriverSettings; any other type throws
            // InvalidCastException.
            return ((A25DriverSettings)settings).CheckSettings();
        }

        public override object CreateDefaultSettings()
        {
            return new A25DriverSettings();
        }

        protected override DeviceWorkMode[] getAviailableWorkingModes()
        {
            return new DeviceWorkMode[1];
        }
    }
}
