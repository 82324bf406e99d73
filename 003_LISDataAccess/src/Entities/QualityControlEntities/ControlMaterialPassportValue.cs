/*
 * Holds one passport entry of a control material: a research, the method and test chosen for it,
 * and the values Xa and Sa. Setting Research clears the method, test and cached lists, then loads
 * the research's methods and tests through data providers and picks a method or test on its own
 * where the choice is clear. The constructor hooks PropertyChanged so every change of Method or
 * Test reruns ValidateEntity, which keeps Error naming the first missing choice. Methods and Tests
 * are fetched lazily and cached until Research changes.
 */
using System;
using System.Linq;
using Utilities.Helpers;
using LISDataAccess.DataProviders.MethodProviders;
using LISDataAccess.DataProviders.QualityControlProviders;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.MethodEntities;
using LISDataAccess.Entities.ResearchEntities;
using LISDataAccess.Entities.TestEntities;
using LISDataAccess.Localization;

namespace LISDataAccess.Entities.QualityControlEntities
{
    public class ControlMaterialPassportValue : BasicEntity, IControlMaterialPassportValue
    {
        public long IdControlMaterial { get; set; }

        private ResearchLite _research;
        public ResearchLite Research
        {
            get { return _research; }
            set
            {
                // Only a different reference does anything; assigning the same research again
                // neither reloads nor clears the choices.
                if (_research != value)
                {
                    _research = value;
                    // Cleared through the setters, so PropertyChanged fires and validation reruns
                    // before any new choice is made.
                    Method = null;
                    Test = null;

                    // Dropping the caches makes the Methods and Tests getters fetch again for the
                    // new research.
                    _methods = null;
                    _tests = null;

                    if (_research != null)
                    {
                        // Loaded eagerly so a default method can be chosen at once, with the same
                        // arguments as the lazy Methods getter.
                        _methods = DataAccess.GetDataProvider<IMethodQueryDP>().GetMethodsByResearch(_research.Id, false).ToArray();

                        if (_methods != null)
                        {
                            // Example: one method is taken even if not marked default; three with
                            // the second marked default gives the second; several with none
                            // default leaves Method null, so Error asks for a method.
                            if (_methods.Count() == 1)
                            {
                                Method = _methods.First();
                            }
                            else if (_methods.Any(o => o.IsDefault))
                            {
                                Method = _methods.First(o => o.IsDefault);
                            }
                        }

                        // The first read of Tests fetches them through IControlMaterialDP; a test
                        // is chosen only when exactly one exists.
                        if (Tests.Count() == 1)
                        {
                            Test = Tests.First();
                        }
                    }

                    // Announced last, so listeners see the new Method and Test together with the
                    // new research.
                    OnPropertyChanged(() => Research);
                }
            }
        }

        private MethodNameData _method;
        public MethodNameData Method
        {
            get
            {
                return _method;
            }
            set
            {
                if (_method != value)
                {
                    _method = value;
                    OnPropertyChanged(() => Method);
                }
            }
        }

        private TestList _test;
        public TestList Test
        {
            get { return _test; }
            set
            {
                if (_test != value)
                {
                    _test = value;
                    OnPropertyChanged(() => Test);
                }
            }
        }

        private double _xa;
        public double Xa
        {
            get { return _xa; }
            set
            {
                // Unlike Method and Test, Xa and Sa raise PropertyChanged on every assignment,
                // even of an equal value.
                _xa = value;
                OnPropertyChanged(() => Xa);
            }
        }

        private double? _sa;
        public double? Sa
        {
            get { return _sa; }
            set
            {
                _sa = value;
                OnPropertyChanged(() => Sa);
            }
        }

        private MethodNameData[] _methods;
        public MethodNameData[] Methods
        {
            // Null while no research is set; otherwise fetched once and kept in _methods until
            // Research changes.
            get { return _research == null ? null : _methods ?? (_methods = DataAccess.GetDataProvider<IMethodQueryDP>().GetMethodsByResearch(_research.Id, false).ToArray()); }
        }

        private TestList[] _tests;
        public TestList[] Tests
        {
            get { return _research == null ? null : _tests ?? (_tests = DataAccess.GetDataProvider<IControlMaterialDP>().GetTests(_research.Id)); }
        }

        public ControlMaterialPassportValue()
        {
            // Only Method and Test trigger revalidation; changes to Xa, Sa or Research alone do
            // not.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Method" || e.PropertyName == "Test")
                {
                    ValidateEntity();
                }
            };
            // Both choices start null, so a new entry begins with Error set to NeedToSelectMethod.
            ValidateEntity();
        }

        public void ValidateEntity()
        {
            // Method is checked before Test, so only the first missing choice is reported; an
            // empty Error means both are set.
            if (Method == null)
            {
                Error = ValidationErrors.NeedToSelectMethod;
                return;
            }

            if (Test == null)
            {
                Error = ValidationErrors.NeedToSelectTest;
                return;
            }

            Error = string.Empty;
        }
    }
}
