using System;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Extension method provider for <see cref="Ralsanex.Oltsx.AutoNamingField">AutoNamingField</see> values.
	/// </summary>
	/// <remarks><para>C# extension methods must be static methods in static classes.</para></remarks>
	public static class AutoNamingFieldExtensions
	{
		/// <summary>
		/// Returns true if the specified field is a common field.
		/// </summary>
		/// <returns>Boolean indicating if the field is a common field.</returns>
		/// <param name="field">The <see cref="Ralsanex.Oltsx.AutoNamingField">AutoNamingField</see> to test</param>
		public static bool IsCommon(this AutoNamingField field)
		{
			// The common, custom and read-only sets do not overlap, so GetFlags sets at most one
			// of those flags.
			if ((field == AutoNamingField.AdditionalInformation) ||
				(field == AutoNamingField.AcquisitionNumber) ||
				(field == AutoNamingField.CurrentDate) ||
				(field == AutoNamingField.CurrentTime) ||
				(field == AutoNamingField.DefaultFilename) ||
				(field == AutoNamingField.CustomFilename))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the specified field is a custom field.
		/// </summary>
		/// <returns>Boolean indicating if the field is a custom field.</returns>
		/// <param name="field">The <see cref="Ralsanex.Oltsx.AutoNamingField">AutoNamingField</see> to test</param>
		public static bool IsCustom(this AutoNamingField field)
		{
			switch(field)
			{
				case AutoNamingField.CableId:
				case AutoNamingField.FiberId:
				case AutoNamingField.CustomId3:
				case AutoNamingField.CustomId4:
				case AutoNamingField.CustomId5:
				case AutoNamingField.IpId1:
				case AutoNamingField.IpId2:
				{
					return true;
				}
				default:
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Returns true if the specified field is a read-only field.
		/// </summary>
		/// <returns>Boolean indicating if the field is a read-only field.</returns>
		/// <param name="field">The <see cref="Ralsanex.Oltsx.AutoNamingField">AutoNamingField</see> to test</param>
		public static bool IsReadOnly(this AutoNamingField field)
		{
			if ((field == AutoNamingField.IpConnector1) ||
				(field == AutoNamingField.IpConnector2) ||
				(field == AutoNamingField.Port1) ||
				(field == AutoNamingField.Port2) ||
				(field == AutoNamingField.BorConfiguration) ||
				(field == AutoNamingField.SourceId) ||
				(field == AutoNamingField.TestWavelength) ||
				(field == AutoNamingField.TestPower))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Retrieves flags indicating category and written capability of a single field.
		/// </summary>
		/// <returns>Flags indicating common/custom/read-only field status.</returns>
		/// <param name="field">The <see cref="Ralsanex.Oltsx.AutoNamingField">AutoNamingField</see> to get flags for</param>
		public static AutoNamingFieldFlags GetFlags(this AutoNamingField field)
		{
			// Any field outside all three sets gets None.
			AutoNamingFieldFlags result = AutoNamingFieldFlags.None;
			if (field.IsReadOnly())
			{
				result |= AutoNamingFieldFlags.ReadOnly;
			}
			if (field.IsCommon())
			{
				result |= AutoNamingFieldFlags.Common;
			}
			if (field.IsCustom())
			{
				result |= AutoNamingFieldFlags.Custom;
			}
			return result;
		}
	}
}
