using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.LocusEntities
{
    /// <summary>
    /// Локус
    /// </summary>
    public class Locus : NameDescriptionEntity, ILocus
    {
        /// <summary>
        /// The parameterless constructor is kept for materializing from storage.
        /// </summary>
        public Locus()
        {
        }

        /// <param name="name">Название локуса</param>
        public Locus(string name):
            this()
        {
            // Code and IdParent stay unset; a null IdParent leaves the locus without a parent.
            this.Name = name;
        }

        #region ILocus members

        /// <summary>
        /// Код локуса
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// ИД родительского локуса
        /// </summary>
        public long? IdParent { get; set; }

        #endregion
    }
}
