/*
 * Models the patient attached to a directive, with text views of the address and contacts that can
 * be changed apart from the stored values and compared with them. Setting Address or replacing the
 * phone and email lists rebuilds AddressString and ContactsString, which also become the baselines
 * that IsAddressChanged and IsContactsChanged compare against. Changing the strings makes those
 * flags true, and RestoreDefaultData undoes the change. ParseContactsString pushes a changed
 * contacts string back into the Phones and Emails lists. DirectivePersonAD adds additional data
 * and a modification time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LISDataAccess.Entities.PersonEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    public class DirectivePerson : PersonList, IPersonSex, IPersonLastName, IPersonBirthday
    {
        private string _address;
        private List<Phone> _phones;
        private List<Email> _emails;

        /// <summary>
        /// Contacts string last built from Phones and Emails; IsContactsChanged compares
        /// ContactsString against it.
        /// </summary>
        private string _defaultContactsString;
        private string _contactsString;
        private string _addressString;

        public LISDataAccess.Enums.Sex Sex { get; set; }
        public DateTime? Birthday { get; set; }

        public string Address
        {
            get { return _address; }
            set
            {
                if (_address != value)
                {
                    _address = value;
                    // Copying the new address into AddressString drops any pending edit, so
                    // IsAddressChanged is false right after Address is set.
                    AddressString = _address;
                    OnPropertyChanged(o => Address);
                    OnPropertyChanged(o => IsAddressChanged);
                }
            }
        }

        public List<Phone> Phones
        {
            get { return _phones; }
            set
            {
                // Compared by reference: assigning a different list rebuilds the contacts string,
                // while adding to the existing list in place does not.
                if (_phones != value)
                {
                    _phones = value;
                    BuildContactsString();
                    OnPropertyChanged(o => Phones);
                }
            }
        }
        
        public List<Email> Emails
        {
            get { return _emails; }
            set
            {
                if (_emails != value)
                {
                    _emails = value;
                    BuildContactsString();
                    OnPropertyChanged(o => Emails);
                }
            }
        }

        public string ContactsString
        {
            get { return _contactsString; }
            set
            {
                if (_contactsString != value)
                {
                    _contactsString = value;
                    OnPropertyChanged(o => ContactsString);
                    OnPropertyChanged(o => IsContactsChanged);
                }
            }
        }

        public bool IsContactsChanged
        {
            get
            {
                return _defaultContactsString != ContactsString;
            }
        }

        public string AddressString
        {
            get { return _addressString; }
            set
            {
                if (_addressString != value)
                {
                    _addressString = value;
                    OnPropertyChanged(o => AddressString);
                    OnPropertyChanged(o => IsAddressChanged);
                }
            }
        }

        public bool IsAddressChanged
        {
            get { return Address != AddressString; }
        }

        private void BuildContactsString()
        {
            var newContacts = "";

            if (_phones != null && _phones.Count > 0)
            {
                newContacts = string.Join(", " , _phones.Select(o => o.Number).ToArray());
            }

            if (_emails != null && _emails.Count > 0)
            {
                if (_phones != null && _phones.Count > 0)
                {
                    newContacts += ", ";    
                }
                newContacts += string.Join(", " , _emails.Select(o => o.Address).ToArray());
            }

            // The built string becomes the new baseline before ContactsString is compared, so
            // IsContactsChanged is judged against it.
            _defaultContactsString = newContacts;

            // If ContactsString already equals the new text, its setter would raise nothing, so
            // IsContactsChanged is raised here to report the new baseline.
            if (ContactsString == newContacts)
            {
                OnPropertyChanged(o => IsContactsChanged);
            }
            else
            {
                ContactsString = newContacts;
            }
        }

        /// <summary>
        /// Drops edits: AddressString is reset to Address, and ContactsString to the string rebuilt
        /// from the current lists. The rebuild also picks up items that were added to the lists in
        /// place.
        /// </summary>
        public void RestoreDefaultData()
        {
            AddressString = Address;
            BuildContactsString();
        }

        /// <summary>
        /// Разбиение строки контактов на телефонные номера и почтовые адреса и присваивание в соответствующие свойства
        /// </summary>
        public void ParseContactsString()
        {
            // Runs only when both lists exist; otherwise the changed string is not applied.
            if (Phones != null && Emails != null)
            {
                var newEmails = new List<string>();
                var newPhones = new List<string>();

                // Entries are split on the exact separator ", " that BuildContactsString writes,
                // so "123,456" stays one entry. Each entry counts as an email if
                // StringHelper.IsValidEmail accepts it and as a phone otherwise.
                foreach (var s in _contactsString.Split(new []{", "}, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (StringHelper.IsValidEmail(s))
                    {
                        newEmails.Add(s);
                    }
                    else
                    {
                        newPhones.Add(s);
                    }
                }

                var mergeEmailInfo = CollectionHelper.MergeCollections(newEmails, Emails,
                    (contact, email) => email.Address == contact);
                // The lists are changed in place, so neither setter runs. No change notification
                // is raised, and the baseline string is not rebuilt until BuildContactsString runs
                // again, for example through RestoreDefaultData.
                Emails.RemoveAll(o => mergeEmailInfo.ToDelete.Contains(o));
                Emails.AddRange(mergeEmailInfo.ToAdd.Select(o => new Email{Address = o}));

                var mergePhoneInfo = CollectionHelper.MergeCollections(newPhones, Phones,
                    (contact, phone) => phone.Number == contact);
                Phones.RemoveAll(o => mergePhoneInfo.ToDelete.Contains(o));
                Phones.AddRange(mergePhoneInfo.ToAdd.Select(o => new Phone { Number = o }));
            }
        }

    }

    public class DirectivePersonAD:DirectivePerson
    {
        public string AdditionalData { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
