namespace Ralsanex.Otdr.Seda.AppModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>Define a fiber name manager.</summary>
    public class FiberNameManager
    {
        /// <summary>Event fired when FiberName is changed.</summary>
        public event EventHandler FiberNameChanged;

        /// <summary>Initialize a new instance of the FiberNameManager class.</summary>
        public FiberNameManager()
        {
            // FiberNameChanged is raised here too, before any handler can be attached.
            this.DefaultValue();
        }

        /// <summary>Default value of FiberNameManager class.</summary>
        public void DefaultValue()
        {
            // Resets to the resource prefix and suffix 1, and clears the user entries so FiberName
            // stops applying them.
            this.prefix = Seda.AppModel.Properties.Resources.ApplicationModelFiberPrefixDefaultValue;
            this.suffix = 1;
            this.userInterfacePrefix = null;
            this.userInterfaceSuffix = null;
            this.OnFiberNameChanged(System.EventArgs.Empty);
        }

        /// <summary>Prefix of the fiber. Default value is defined by application model prefix.</summary>
        private string prefix;

        /// <summary>Suffix of the fiber. Default valure is 1.</summary>
        private long suffix;

        /// <summary>Prefix entered by user. Default value is null.</summary>
        private string userInterfacePrefix;

        /// <summary>Suffix entered by user. Default value is null.</summary>
        private string userInterfaceSuffix;

        /// <summary>Fires when FiberName have changed.</summary>
        /// <param name="e">EventArgs.</param>
        protected virtual void OnFiberNameChanged(EventArgs e)
        {
            if (null != this.FiberNameChanged)
            {
                this.FiberNameChanged(this, e);
            }
        }

        /// <summary>Gets the fiber name composed by prefix and suffix.</summary>
        public string FiberName
        {
            get
            {
                // A non-null user entry is copied into prefix or suffix on every read. It
                // overrides Prefix, Suffix, Next and UpdateWithFiberName until cleared. A suffix
                // text that is not an integer makes Convert.ToInt32 throw here.
                string previousPrefix = this.prefix;
                long previousSuffix = this.suffix;

                if (null != this.userInterfacePrefix)
                {
                    this.prefix = this.userInterfacePrefix;
                }

                if (null != this.userInterfaceSuffix)
                {
                    this.suffix = Convert.ToInt32(this.userInterfaceSuffix);
                }

                // A read raises FiberNameChanged only when a user entry changed the prefix or suffix.
                if (previousPrefix != this.prefix || previousSuffix != this.suffix)
                {
                    this.OnFiberNameChanged(System.EventArgs.Empty);
                }
                    // The suffix is padded to at least three digits. Prefix "F" with suffix 7
                    // gives "F007"; with suffix 1234 it gives "F1234".
                    return this.Prefix + this.Suffix.ToString("000");
            }
        }

        /// <summary>Affect the next value of fiber name Suffix.</summary>
        public void Next()
        {
            // Only exactly 999 wraps back to 1; a suffix set above 999 keeps counting up.
            if (this.suffix == 999)
            {
                this.suffix = 1;
            }
            else
            {
                this.suffix++;
            }

            this.OnFiberNameChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// Add number, between the three last character, to a list of char if number.
        /// </summary>
        /// <param name="fiberName">Fiber name.</param>
        /// <param name="index">Index of the character.</param>
        /// <param name="number">List of characters.</param>
        private void AddIfNumber(string fiberName, int index, List<char> number)
        {
            // index counts from the end of the name, so 0 is the last character.
            if (index == number.Count && index < fiberName.Length && Char.IsDigit(fiberName[fiberName.Length - index - 1]))
            {
                number.Add(fiberName[fiberName.Length - index - 1]);
            }
        }

        /// <summary>
        /// Update the fiber name manager with a fiber name.
        /// </summary>
        /// <param name="fiberName">Fiber name.</param>
        /// <remarks>This function take the last three character of fiber name, if they are digit they are affected to the suffix and the rest is affected to prefix.</remarks>
        public void UpdateWithFiberName(string fiberName)
        {
            // An empty name leaves prefix and suffix unchanged and only raises the event.
            if (fiberName != string.Empty)
            {
                List<char> number = new List<char>();
                this.suffix = 0;

                // Up to three trailing digits are taken, last character first, so the j-th one
                // collected is weighted by 10^j. Example: "Fiber042" collects '2', '4', '0',
                // giving prefix "Fiber" and suffix 2 + 40 + 0 = 42. The increment then makes it
                // 43, so the next name follows the given one.
                for (int i = 0; i < 3; i++)
                {
                    this.AddIfNumber(fiberName, i, number);
                }

                // A name made only of digits, up to three, leaves an empty prefix: "12" gives
                // suffix 13.
                if (fiberName.Length == number.Count)
                {
                    this.Prefix = string.Empty;
                }
                else
                {
                    this.Prefix = fiberName.Substring(0, fiberName.Length - number.Count);
                }

                for (int j = 0; j < number.Count; j++)
                {
                    this.suffix += (int)(Char.GetNumericValue(number[j]) * System.Math.Pow(10, j));
                }

                this.suffix++;
            }

            this.OnFiberNameChanged(System.EventArgs.Empty);
        }

        /// <summary>Gets or sets the prefix of fiber name. Default value is defined by application model.</summary>
        public string Prefix
        {
            get
            {
                return this.prefix;
            }

            set
            {
                this.prefix = value;
                this.OnFiberNameChanged(System.EventArgs.Empty);
            }
        }

        /// <summary>Gets or sets the suffix of fiber name. Default value is 1.</summary>
        public long Suffix
        {
            get
            {
                return this.suffix;
            }

            set
            {
                this.suffix = value;
                this.OnFiberNameChanged(System.EventArgs.Empty);
            }
        }

        /// <summary>Gets or sets the user interface prefix of fiber name. Default value is null.</summary>
        public string UserInterfacePrefix
        {
            get
            {
                return this.userInterfacePrefix;
            }

            set
            {
                // Setting a user entry raises no event; it takes effect on the next read of
                // FiberName.
                this.userInterfacePrefix = value;
            }
        }

        /// <summary>Gets or sets the user interface suffix of fiber name. Default value is null.</summary>
        public string UserInterfaceSuffix
        {
            get
            {
                return this.userInterfaceSuffix;
            }

            set
            {
                this.userInterfaceSuffix = value;
            }
        }
    }
}
