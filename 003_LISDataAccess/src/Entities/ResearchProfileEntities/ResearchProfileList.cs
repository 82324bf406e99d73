/*
 * Research profile entry that holds a code next to the inherited name. The code setter raises a
 * notification only when the value differs, and the text form adds the code in parentheses.
 */
using System;
using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResearchProfileEntities
{
    public class ResearchProfileList : NameEntity, IResearchProfile
    {
        private string code;

        public string Code
        {
            get { return code; }
            set
            {
                if (code != value)
                {
                    code = value;
                    OnPropertyChanged(o => Code);
                }
            }
        }

        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Code))
            {
                // Name comes first and code second: Name "Panel" with Code "P1" gives "Panel
                // (P1)". An empty or null Code falls through to the base text.
                return string.Format("{1}{0}", (Code == null) ? "" : String.Format(" ({0})", Code), Name);
            }
            return base.ToString();
        }
    }
}
