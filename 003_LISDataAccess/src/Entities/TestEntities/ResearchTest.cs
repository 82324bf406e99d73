/*
 * Models a test within a research: an order for IOrderedEntity, and a ResearchTestFlags value
 * whose bits back HighlightIfFilled, IsDoNotPrint, IsDoNotPrintIfDefault and IsWorklistResult.
 * Each of these setters sets or clears its bit through Flags, so every flag change recomputes the
 * two print-enabled states.
 */
using System;
using DataAccessBase;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Enums;
using Utilities.Helpers;

namespace LISDataAccess.Entities.TestEntities
{
  public class ResearchTest : Test, IOrderedEntity
  {
    public int Order { get; set; }
    private ResearchTestFlags _flags;

    public ResearchTestFlags Flags
    {
      get => _flags;
      set
      {
        _flags = value;
        // The two print options exclude each other. DoNotPrint is enabled unless IfDefault is set,
        // and IfDefault is enabled unless DoNotPrint is set without IfDefault. Traced as
        // (DoNotPrint enabled, IfDefault enabled): only DoNotPrint set gives true, false; only
        // IfDefault set gives false, true; neither set gives true, true.
        IsDoNotPrintEnabled = !IsDoNotPrintIfDefault;
        IsDoNotPrintIfDefaultEnabled = !IsDoNotPrintEnabled || !IsDoNotPrint;

        if (IsDoNotPrintIfDefaultEnabled || !IsDoNotPrintIfDefault)
          return;
        IsDoNotPrintIfDefault = false;
      }
    }

    public bool HighlightIfFilled
    {
      get => _flags.HasFlag(ResearchTestFlags.HighlightIfFilled);
      set
      {
        // Flag setters raise their change event even when the bit was already in the requested
        // state; the Flags setter raises no event of its own.
        if (value)
          Flags |= ResearchTestFlags.HighlightIfFilled;
        else
          Flags &= ~ResearchTestFlags.HighlightIfFilled;

        OnPropertyChanged(o => HighlightIfFilled);
      }
    }

    public long[] HighlightUserEnums { get; set; }
    public IResultTypeIntervalValue HighlightUserInterval { get; set; }
    public bool HighlightUserIntervalLoaded { get; set; }
    public bool IsDoNotPrint
    {
      get => (Flags & ResearchTestFlags.DoNotPrint) == ResearchTestFlags.DoNotPrint;
      set
      {
        if (value)
          Flags |= ResearchTestFlags.DoNotPrint;
        else
          Flags &= ~ResearchTestFlags.DoNotPrint;

        OnPropertyChanged(o => IsDoNotPrint);
      }
    }

    bool _isDoNotPrintEnabled;

    public bool IsDoNotPrintEnabled
    {
      get => _isDoNotPrintEnabled;
      set
      {
        _isDoNotPrintEnabled = value;
        OnPropertyChanged(o => IsDoNotPrintEnabled);
      }
    }

    public bool IsDoNotPrintIfDefault
    {
      get => (Flags & ResearchTestFlags.DoNotPrintIfDefault) == ResearchTestFlags.DoNotPrintIfDefault;
      set
      {
        if (value)
          Flags |= ResearchTestFlags.DoNotPrintIfDefault;
        else
          Flags &= ~ResearchTestFlags.DoNotPrintIfDefault;

        OnPropertyChanged(o => IsDoNotPrintIfDefault);
      }
    }

    bool _isDoNotPrintIfDefaultEnabled;

    public bool IsDoNotPrintIfDefaultEnabled
    {
      get => _isDoNotPrintIfDefaultEnabled;
      set
      {
        _isDoNotPrintIfDefaultEnabled = value;
        OnPropertyChanged(o => IsDoNotPrintIfDefaultEnabled);
      }
    }

    /// <summary>
    /// True once ResultTypeData has been assigned.
    /// </summary>
    public bool IsLoaded => ResultTypeData != null;

    public bool IsWorklistResult
    {
      get => (Flags & ResearchTestFlags.WorklistResult) == ResearchTestFlags.WorklistResult;
      set
      {
        if (value)
          Flags |= ResearchTestFlags.WorklistResult;
        else
          Flags &= ~ResearchTestFlags.WorklistResult;

        OnPropertyChanged(o => IsWorklistResult);
      }
    }
  }
}
