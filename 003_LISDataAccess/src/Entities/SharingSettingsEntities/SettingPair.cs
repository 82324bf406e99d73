/*
 * Pairs a database id and a name with a settings object of any type. Setting Name or Settings
 * raises PropertyChanged every time, even when the value is unchanged, while setting Id raises
 * nothing.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
    public class SettingPair<T>:INotifyPropertyChanged
    {
        /// <summary>
        /// Id в БД
        /// </summary>
        public long Id { set; get; }

        private string name;
        /// <summary>
        /// Имя 
        /// </summary>
        public string Name { get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
            }

        private T settings;
        /// <summary>
        /// Сами настроки
        /// </summary>
        public T Settings {
            set
            {
                settings = value;
                OnPropertyChanged("Settings");
            }
            get { return settings; }
        }


        private void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means an unsubscribe between the null check and the call
            // cannot leave a null to invoke.
            var ph = PropertyChanged;
            if (ph != null)
                ph(this, new PropertyChangedEventArgs(propertyName));
        }


        public event PropertyChangedEventHandler PropertyChanged;
    }
}
