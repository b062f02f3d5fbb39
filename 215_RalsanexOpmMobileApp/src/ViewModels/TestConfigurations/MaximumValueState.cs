/*
 * Pairs an upper-bound entry with a MinimumValueState so that each flags an error when the maximum
 * falls below the minimum. CombineWithMinimum must be called before any edit reaches Validate,
 * because both checks read the partner.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class MaximumValueState : ValueState
    {
        private MinimumValueState _minimumValueState;

        public MaximumValueState(double? value, double defaultValue, double minimumValue, double maximumValue, System.Action onUpdateAction):
            base(value, defaultValue, minimumValue, maximumValue, onUpdateAction)
        { }

        public void CombineWithMinimum(MinimumValueState minimum)
        {
            _minimumValueState = minimum;
        }

        public void UpdateHasValidationError()
        {
            // The flag is set only when both bounds are active. If either parsed value is null,
            // the lifted comparison is false, so text that cannot be parsed never raises this
            // cross-check.
            HasValidationError = IsActive && _minimumValueState.IsActive
                && ParsedValue() < _minimumValueState.ParsedValue();
        }

        protected override void Validate()
        {
            base.Validate();
            // The partner is refreshed too, so the pair's flags agree after editing either side.
            UpdateHasValidationError();
            _minimumValueState.UpdateHasValidationError();
        }
    }
}
