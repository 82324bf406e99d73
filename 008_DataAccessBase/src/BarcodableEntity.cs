/*
 * Entity keyed by a long Id with a Barcode string; setting Barcode always raises change
 * notification, and ToString returns the barcode, which may be null.
 */
namespace DataAccessBase
{
    public class BarcodableEntity : BasicEntity<long>, IBarcodableEntity
    {
        private string barcode;
        public string Barcode
        {
            get { return barcode; }
            set
            {
                barcode = value;
                OnPropertyChanged(o => Barcode);
            }
        }

        public override string ToString()
        {
            return Barcode;
        }
    }
}
