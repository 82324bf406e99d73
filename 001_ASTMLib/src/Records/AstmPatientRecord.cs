/*
 * Patient record ('P') with field access by key, an Orders list, and name parts split lazily from
 * a '^'-separated name field. All three name getters share one cache test on the given name, so
 * the parts are parsed together on first use.
 */
#region

using System;
using System.Collections.Generic;
using AstmLib.Defines;

#endregion

namespace AstmLib.Records
{
    public class AstmPatientRecord : AstmRecordBase
    {
        public static void Register()
        {
            AstmRecordsFactory.Register<AstmPatientRecord>(RecordChars.P);
        }
        public AstmPatientRecord()
            : base(Enum.GetValues(typeof(AstmPatientRecordFields)).Length, RecordChars.P)
        {
        }

        /// <summary>
        /// A cache of name parts filled by ParcePatientName. Once the given name is set, the
        /// getters do not reread later changes to the PatientName field.
        /// </summary>
        string _name,_surname,_secondSurname;
        public string this[AstmPatientRecordFields key]
        {
            get { return GetValue((int)key); }
            set { SetValue((int)key, value); }
        }

        public void ParcePatientName(AstmPatientRecordFields field)
        {
            var patientName = this[field];

            if (!String.IsNullOrEmpty(patientName))
            {
                // For example, "Smith^John^Paul" sets the surname to Smith, the name to John and
                // the second surname to Paul. Parts missing from the text keep whatever an earlier
                // parse left.
                var parts = patientName.Split('^');
                if (parts.Length > 0)
                {
                    _surname = parts[0];
                }
                if (parts.Length > 1)
                {
                    _name = parts[1];
                }
                if (parts.Length > 2)
                {
                    _secondSurname = parts[2];
                }
            }
        }


        public string Name
        {
            get
            {
                // If the name field has no second component, _name stays null, and every getter
                // call parses again.
                if (_name == null)
                {
                    ParcePatientName(AstmPatientRecordFields.PatientName);
                }
                return _name;
            }
        }

        public string Surname
        {
            get
            {
                if (_name == null)
                {
                    ParcePatientName(AstmPatientRecordFields.PatientName);
                }
                return _surname;
            }
        }

        public string SecondSurname
        {
            get
            {
                if (_name == null)
                {
                    ParcePatientName(AstmPatientRecordFields.PatientName);
                }
                return _secondSurname;
            }
        }



        public List<AstmOrderRecord> Orders { get; set; }
    }
}
