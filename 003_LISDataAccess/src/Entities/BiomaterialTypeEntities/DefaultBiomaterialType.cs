/*
 * Biomaterial type with an IsDefault flag that raises change notification.
 */
namespace LISDataAccess.Entities.BiomaterialTypeEntities
{
    public class DefaultBiomaterialType : BiomaterialType
    {
        private bool _isDefault;
        public bool IsDefault
        {
            get => _isDefault;
            set
            {
                // Notifies only on a real change, so setting the same value again raises nothing.
                if (_isDefault != value)
                {
                    _isDefault = value;
                    OnPropertyChanged(o => IsDefault);
                }
            }
        }
        public DefaultBiomaterialType() { }
        public DefaultBiomaterialType(string name) : this()
        {
            Name = name;
        }
    }
}
