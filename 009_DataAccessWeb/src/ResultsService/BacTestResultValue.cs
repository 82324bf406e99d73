/*
 * Holds one organism result of a bacteriology test, together with its own array of Antibiotic
 * entries. As in Antibiotic, each value-type member is paired with a ...Specified flag kept in a
 * separate field. Nothing here links a value to its flag, so setting microorganism, isresult,
 * nresult or exponent does not mark it as present.
 */
namespace DataAccessWeb.ResultsService
{
    public class BacTestResultValue
    {
        private long microorganismField;

        private bool microorganismFieldSpecified;

        /// <summary>
        /// isresult is an int rather than a bool, and the values it takes are decided outside this
        /// class.
        /// </summary>
        private int isresultField;

        private bool isresultFieldSpecified;

        private long nresultField;

        private bool nresultFieldSpecified;

        /// <summary>
        /// sresult is a string and has no flag, so an absent value is null.
        /// </summary>
        private string sresultField;

        /// <summary>
        /// exponent is stored apart from nresult and is not applied to it anywhere in this class.
        /// </summary>
        private long exponentField;

        private bool exponentFieldSpecified;

        /// <summary>
        /// Nothing initializes this array, so it stays null until assigned. Code that walks
        /// antibiotics must handle null as well as an empty array.
        /// </summary>
        private Antibiotic[] antibioticsField;

        /// <remarks/>
        public long microorganism
        {
            get
            {
                return this.microorganismField;
            }
            set
            {
                this.microorganismField = value;
            }
        }

        /// <remarks/>
        public bool microorganismSpecified
        {
            get
            {
                return this.microorganismFieldSpecified;
            }
            set
            {
                this.microorganismFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int isresult
        {
            get
            {
                return this.isresultField;
            }
            set
            {
                this.isresultField = value;
            }
        }

        /// <remarks/>
        public bool isresultSpecified
        {
            get
            {
                return this.isresultFieldSpecified;
            }
            set
            {
                this.isresultFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long nresult
        {
            get
            {
                return this.nresultField;
            }
            set
            {
                this.nresultField = value;
            }
        }

        /// <remarks/>
        public bool nresultSpecified
        {
            get
            {
                return this.nresultFieldSpecified;
            }
            set
            {
                this.nresultFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string sresult
        {
            get
            {
                return this.sresultField;
            }
            set
            {
                this.sresultField = value;
            }
        }

        /// <remarks/>
        public long exponent
        {
            get
            {
                return this.exponentField;
            }
            set
            {
                this.exponentField = value;
            }
        }

        /// <remarks/>
        public bool exponentSpecified
        {
            get
            {
                return this.exponentFieldSpecified;
            }
            set
            {
                this.exponentFieldSpecified = value;
            }
        }

        /// <remarks/>
        public Antibiotic[] antibiotics
        {
            get
            {
                return this.antibioticsField;
            }
            set
            {
                this.antibioticsField = value;
            }
        }
    }
}
