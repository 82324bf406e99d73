/*
 * A barcoded sample with its patient and its directive lines. ResearchesInfo joins the ToString
 * text of each directive line into a multi-line summary on first read and caches it. Later reads
 * return the cached text.
 */
using DataAccessBase;
using System.Collections.ObjectModel;
using System.Text;

using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PersonEntities;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Регистрационная проба лабораторного исследования для экспорта
    /// </summary>
    public class ResultExternalLabOrderSample : BarcodableEntity
    {
        #region Patient

        /// <summary>
        /// Пациент
        /// </summary>
        public PersonMini Patient { get; set; }

        #endregion Patient

        #region ResearchesInfo

        /// <summary>
        /// Информация о проведенных исследованиях
        /// </summary>
        private string researchesInfo;
        public string ResearchesInfo
        {
            get
            {
                // The text is built only once, so later changes to DirectiveLines do not affect
                // it. Fill the collection before the first read.
                if (researchesInfo == null)
                {
                    var builder = new StringBuilder();
                    foreach (var directiveLine in this.DirectiveLines)
                    {
                        // A newline goes only between entries, so there is no trailing newline;
                        // for example, two lines give "A", a newline, then "B". An empty
                        // collection gives an empty string, which is also cached because it is not
                        // null.
                        if (builder.Length != 0)
                            builder.AppendLine();
                        builder.Append(directiveLine.ToString());
                    }
                    this.researchesInfo = builder.ToString();
                }

                return this.researchesInfo;
            }
        }

        #endregion ResearchesInfo

        #region DirectiveLines

        /// <summary>
        /// Строки назначения
        /// </summary>
        public ObservableCollection<DirectiveLineBase> DirectiveLines { get; private set; }

        #endregion DirectiveLines

        /// <summary>
        /// .ctor
        /// </summary>
        public ResultExternalLabOrderSample()
        {
            this.DirectiveLines = new ObservableCollection<DirectiveLineBase>();
        }
    }
}
