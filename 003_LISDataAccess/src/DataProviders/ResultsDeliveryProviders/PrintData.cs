/*
 * Gathers what is needed to print test results. It holds the result lines plus comment texts,
 * reject reasons, attached files and corporation contacts, each in a dictionary keyed by a long
 * id.
 */
using System.Collections.Generic;
using System.Text;
using LISDataAccess.Entities.ResourceEntities;

namespace LISDataAccess.DataProviders.ResultsDeliveryProviders
{
    public class PrintData
    {

        public IEnumerable<TestResultLine> Results { get; set; }
        public Dictionary<long, StringBuilder> DirectiveComments { get; set; }
        public Dictionary<long, StringBuilder> DirectiveLineComments { get; set; }
        public Dictionary<long, StringBuilder> DirectiveLineRejectReasons { get; set; }
        public Dictionary<long, StringBuilder> SampleComments { get; set; }
        public Dictionary<long, StringBuilder> BiomaterialTypeComments { get; set; }
        public Dictionary<long, StringBuilder> TestResultsComments { get; set; }
        public Dictionary<long, List<Resource>> TestResultsFiles { get; set; }
        public Dictionary<long, StringBuilder> CorporationEmails { get; set; }
        public Dictionary<long, StringBuilder> CorporationPhones { get; set; }

        /// <summary>
        /// Only four dictionaries are created here. DirectiveComments, TestResultsComments,
        /// TestResultsFiles and both corporation maps stay null until they are assigned.
        /// </summary>
        public PrintData()
        {
            DirectiveLineComments = new Dictionary<long, StringBuilder>();
            DirectiveLineRejectReasons = new Dictionary<long, StringBuilder>();
            SampleComments = new Dictionary<long, StringBuilder>();
            BiomaterialTypeComments = new Dictionary<long, StringBuilder>();
        }
    }
}
