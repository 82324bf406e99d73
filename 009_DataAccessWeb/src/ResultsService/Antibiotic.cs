/*
 * Holds one antibiotic entry inside a bacteriology result, with plain get/set properties over
 * private backing fields. Each of the value-type members diff, mic and sir has a separate
 * ...Specified flag that the class never sets or reads itself. Assigning a value leaves its flag
 * unchanged, so callers must set both.
 */
namespace DataAccessWeb.ResultsService
{
    public class Antibiotic
    {
        /// <summary>
        /// antibiotic has no Specified flag, so it always carries a value, which is 0 when unset.
        /// </summary>
        private long antibioticField;

        private long diffField;

        private bool diffFieldSpecified;

        private long micField;

        /// <summary>
        /// micstring is a reference type with no flag, so null stands for no value.
        /// </summary>
        private string micstringField;

        private bool micFieldSpecified;

        /// <summary>
        /// Stored as an int, while the other numeric members are long.
        /// </summary>
        private int sirField;

        private bool sirFieldSpecified;

        /// <remarks/>
        public long antibiotic
        {
            get
            {
                return this.antibioticField;
            }
            set
            {
                this.antibioticField = value;
            }
        }

        /// <remarks/>
        public long diff
        {
            get
            {
                return this.diffField;
            }
            set
            {
                this.diffField = value;
            }
        }

        /// <remarks/>
        public bool diffSpecified
        {
            get
            {
                return this.diffFieldSpecified;
            }
            set
            {
                this.diffFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long mic
        {
            get
            {
                return this.micField;
            }
            set
            {
                this.micField = value;
            }
        }

        /// <remarks/>
        public string micstring
        {
            get
            {
                return this.micstringField;
            }
            set
            {
                this.micstringField = value;
            }
        }

        /// <remarks/>
        public bool micSpecified
        {
            get
            {
                return this.micFieldSpecified;
            }
            set
            {
                this.micFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int sir
        {
            get
            {
                return this.sirField;
            }
            set
            {
                this.sirField = value;
            }
        }

        /// <remarks/>
        public bool sirSpecified
        {
            get
            {
                return this.sirFieldSpecified;
            }
            set
            {
                this.sirFieldSpecified = value;
            }
        }
    }
}
