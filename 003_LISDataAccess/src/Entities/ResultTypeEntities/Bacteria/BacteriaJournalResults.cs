/*
 * Name and display value pair, written as XML attributes when serialised with XmlSerializer.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Utilities.Helpers;
using DataAccessBase;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    [Serializable]
    public class BacteriaJournalResults
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DisplayValue { get; set; }
    }
}
