/*
 * Holds one editable numeric bound as both text and a parsed value. It tracks whether the bound is
 * active and clamps the value to a fixed range. Editing Value parses the text, clamps it through
 * Validate, switches the state on and calls the owner's update callback. HasError combines text
 * that cannot be parsed with the subclass cross-check. ToValue produces the rounded number to
 * store and resets the text to match it.
 */
using System;
using System.Globalization;
using Ralsanex.Common.Models;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class ValueState : BindableObject
    {
        private string _stringValue;
        private double? _doubleValue;
        private bool _isActive;

        private readonly double _minimumValue;
        private readonly double _maximumValue;
        private readonly Action _onUpdateAction;

        public ValueState(double? value, double defaultValue, double minimumValue, double maximumValue, Action onUpdateAction)
        {
            // A null input produces an inactive state that still shows the default, so the field
            // has sensible text if the user activates it.
            if (value.HasValue)
            {
                _isActive = true;
                _doubleValue = value.Value;
            }
            else
            {
                _isActive = false;
                _doubleValue = defaultValue;
            }

            // The value is always non-null at this point. Text is written in "N2" with the current
            // culture; for example, 3 becomes "3.00" in en-US.
            UpdateStringValue(_doubleValue.Value);

            _minimumValue = minimumValue;
            _maximumValue = maximumValue;
            _onUpdateAction = onUpdateAction;
        }

        public string Value
        {
            get
            {
                return _stringValue;
            }
            set
            {
                if (value != _stringValue)
                {
                    _stringValue = value;
                    // The parsed value may be null here; Validate then leaves it alone, because
                    // comparisons with null are false.
                    _doubleValue = ParseValue(_stringValue);
                    // Validate runs before the notifications, so a clamped value and its rewritten
                    // text are what Value reports. Example: range 0 to 10 and typed "12" give 10
                    // and the text "10.00".
                    Validate();

                    OnPropertyChanged(nameof(Value));
                    // Typing into an inactive field turns it on automatically.
                    if (!_isActive)
                    {
                        _isActive = true;
                        OnPropertyChanged(nameof(IsActive));
                    }
                    OnPropertyChanged(nameof(HasError));
                    // The owner's callback runs last, after all property notifications.
                    _onUpdateAction.Invoke();
                }
            }
        }

        private void UpdateStringValue(double value)
        {
            _stringValue = value.ToString("N2", CultureInfo.CurrentCulture);
        }
        private static double? ParseValue(string value)
        {
            var culture = CultureInfo.CurrentCulture;
            // Both '.' and ',' become the culture's decimal separator, so "1.5" and "1,5" both
            // parse as 1.5. Text that contains both a grouping mark and a decimal mark ends up
            // with two separators and yields null.
            value = value?.Replace(".", culture.NumberFormat.NumberDecimalSeparator);
            value = value?.Replace(",", culture.NumberFormat.NumberDecimalSeparator);

            return double.TryParse(value, out double result) ? result : (double?)null;
        }
        public double? ParsedValue()
        {
            return _doubleValue;
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                if (value != _isActive)
                {
                    _isActive = value;
                    Validate();

                    OnPropertyChanged(nameof(IsActive));
                    OnPropertyChanged(nameof(HasError));
                    _onUpdateAction.Invoke();
                }
            }
        }

        public bool HasInputTextError()
        {
            // An error only when active and the text did not parse; an inactive field with bad
            // text is not an error.
            return _isActive && !_doubleValue.HasValue;
        }

        public bool HasValidationError
        {
            get
            {
                return Get<bool>();
            }
            protected set
            {
                // HasError is notified only when Set returns true.
                if (Set(value))
                {
                    OnPropertyChanged(nameof(HasError));
                }
            }
        }

        public bool HasError
        {
            get
            {
                return HasInputTextError() || HasValidationError;
            }
        }

        public bool HasChange(double? initialValue)
        {
            // An active state with unparsable text always counts as changed. Otherwise the stored
            // value, or null when inactive, is compared to the initial value. Example: inactive
            // and initial 2 gives true.
            if (!IsActive || _doubleValue.HasValue)
            {
                return initialValue != (IsActive ? _doubleValue : null);
            }

            return true;
        }

        public double? ToValue()
        {
            // Rounded to two decimals with midpoints away from zero; for example, 3.125 becomes
            // 3.13.
            double? value = IsActive && _doubleValue.HasValue is true
                ? Math.Round(_doubleValue.Value, 2, MidpointRounding.AwayFromZero)
                : (double?)null;

            // Side effect: the text is normalised to the rounded value. When the result is null
            // the state is switched off, including when it was active with unparsable text.
            UpdateValue(value);
            return value;
        }

        private void UpdateValue(double? value)
        {
            if (value.HasValue)
            {
                _isActive = true;
                _doubleValue = value.Value;
                UpdateStringValue(_doubleValue.Value);
            }
            else
            {
                _isActive = false;
            }

            OnPropertyChanged(nameof(Value));
            OnPropertyChanged(nameof(IsActive));
        }

        protected virtual void Validate()
         {
            // Values above the range take priority. A null value matches neither branch and stays
            // null. Subclasses call this base method before running their cross-checks.
            if (_doubleValue > _maximumValue)
            {
                _doubleValue = _maximumValue;
                UpdateStringValue(_maximumValue);
            }
            else if (_doubleValue < _minimumValue)
            {
                _doubleValue = _minimumValue;
                UpdateStringValue(_minimumValue);
            }
        }
    }
}
