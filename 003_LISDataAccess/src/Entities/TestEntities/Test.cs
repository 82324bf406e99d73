/*
 * Base test entity with change-notifying Type and Code, an integer flag word whose Calibrator bit
 * is exposed as IsCalibrator, and validation that demands a code and a selected result type.
 */
using System;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.TestEntities
{
  public class Test : NameDescriptionEntity, ITestCode, ITestName, ITest, IResultTypeEntity
  {
    public int? OldType { get; set; }
    private int? _type;

    public int? Type
    {
      get => _type;
      set
      {
        // Type and Code raise PropertyChanged only when the value actually changes.
        if (_type != value)
        {
          _type = value;
          OnPropertyChanged(o => Type);
        }
      }
    }

    string _code;

    public string Code
    {
      get => _code;
      set
      {
        if (_code != value)
        {
          _code = value;
          OnPropertyChanged(o => Code);
        }
      }
    }

    int _flags;
    internal int FlagsOfTest
    {
      get => _flags;
      set
      {
        _flags = value;
        OnPropertyChanged(o => FlagsOfTest);
      }
    }

    public bool IsCalibrator
    {
      get => (FlagsOfTest&(int) TestFlags.Calibrator) == (int)TestFlags.Calibrator;
      set
      {
        var fl = (TestFlags) FlagsOfTest;
        if (value)
          fl |= TestFlags.Calibrator;
        else
          fl &= ~TestFlags.Calibrator;

        // Returns early when the bit already matches, so no event is raised. Otherwise FlagsOfTest
        // raises its own event, and then IsCalibrator raises its event.
        if (FlagsOfTest == (int)fl)
          return;

        FlagsOfTest = (int) fl;
        OnPropertyChanged(o => IsCalibrator);
      }
    }

    public IResultTypeData ResultTypeData { get; set; }
    protected override string GetPropertyError(string propertyName)
    {
      string str = base.GetPropertyError(propertyName);
      if (!string.IsNullOrEmpty(str))
        return str;
      if (propertyName == ExpressionHelper.GetPropetyName<Test>(o => Code) && string.IsNullOrEmpty(Code))
        return ValidationErrors.NeedToFillTestCode;
      // Type is reported missing when it has no value or when ResultTypeData is null, so a Type
      // that is set but has no loaded data still fails.
      if (propertyName == ExpressionHelper.GetPropetyName<Test>(o => Type))
        if ((!Type.HasValue||ResultTypeData == null))
          return ValidationErrors.NeedToSelectResultType;
      return string.Empty;
    }
  }
}
