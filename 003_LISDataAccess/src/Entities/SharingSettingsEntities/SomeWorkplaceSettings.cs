/*
 * Root of the workplace settings: two read-only flags, both false unless a subclass sets the
 * protected fields, plus a view-model slot and filter level lists that are kept out of XML.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using LISDataAccess.SupportTypes.Workplace;
using Utilities.XmlParsing;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class SomeWorkplaceSettings : IWorkplaceFilterSettings
  {
    protected bool IsIncludeIfChecked = false;

    public bool IncludeIfChecked
    {
      get { return IsIncludeIfChecked; }
    }

    protected bool IsOnlySingleFilterAllow;

    public bool OnlySingleFilterAllow
    {
      get { return IsOnlySingleFilterAllow; }
    }

    [XmlIgnore] public Object VM { get; set; }

    [XmlIgnore] public IList[] FilterLevels { get; protected set; }
  }
}
