/*
 * Pairs a list of threshold setups with a selected index, creating the list on first read and
 * copying it on Clone.
 */
using System;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class SetupThresholds : ICloneable
    {
        SetupListOfThresholds setupListOfThresholds;

        int selecedIndex;

		public SetupThresholds()
		{
			
		}

		public int SelectedIndex
		{
			get
			{
				return selecedIndex;
			}
			set
			{
				selecedIndex = value;
			}
		}

		public SetupListOfThresholds SetupListOfThresholds
		{
		    get
            {
                // Because of this lazy creation the getter never returns null, even after null was
                // assigned.
                if (setupListOfThresholds == null)
                {
                    setupListOfThresholds = new SetupListOfThresholds();
                }
                return setupListOfThresholds;
            }
		    set { setupListOfThresholds = value; }
		}

		public object Clone()
		{
			SetupThresholds setupThresholdsCopy = (SetupThresholds)this.MemberwiseClone();
			// The field is tested rather than the property so cloning does not create an empty
			// list; an unread instance's copy stays null and creates its own list when first read.
			setupThresholdsCopy.setupListOfThresholds = setupListOfThresholds == null ? null : (SetupListOfThresholds)setupListOfThresholds.Clone();
			return setupThresholdsCopy;
		}
    }
}
