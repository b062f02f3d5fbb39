namespace Ralsanex.Catalog.Cuif
{
	using System;
	using System.Windows.Forms;
	using MessageBoxButtons = Kernos.UI.Framework.Controls.MessageBoxButtons;
	using MessageBoxIcon = Kernos.UI.Framework.Controls.MessageBoxIcon;

	/// <summary>
	/// This static class is used to provide some extensions used internally in order to call CUIF.
	/// </summary>
	internal static class CuifExtensions
	{

		#region Public Methods

		/// <summary>
		/// This method is used to convert a <see cref="WindowButtons"/> value to a CUIF 
		/// <see cref="MessageBoxButtons"/> one.
		/// </summary>
		/// <param name="buttons">The button values.</param>
		/// <returns>The converted values</returns>
		internal static MessageBoxButtons ToCuifMessageBoxButtons(
			this WindowButtons buttons)
		{
			// Values not listed here, such as OkCancel and AbortRetryIgnore, throw
			// NotSupportedException.
			switch (buttons)
			{
				case WindowButtons.YesNo:
					{
						return MessageBoxButtons.YesNo;
					}
				case WindowButtons.YesNoCancel:
					{
						return MessageBoxButtons.YesNoCancel;
					}
				case WindowButtons.CancelRetryContinue:
				case WindowButtons.OkCancelClose:
					{
						return MessageBoxButtons.CancelRetryContinue;
					}
				case WindowButtons.OkCancelRetry:
					{
						return MessageBoxButtons.OkCancelRetry;
					}
				case WindowButtons.CancelTryContinue:
					{
						return MessageBoxButtons.CancelTryContinue;
					}
				case WindowButtons.RetryCancel:
					{
						return MessageBoxButtons.RetryCancel;
					}
				case WindowButtons.AbortRetry:
					{
						return MessageBoxButtons.AbortRetry;
					}
				default:
					{
						throw new NotSupportedException();
					}
			}
		}

		/// <summary>
		/// This method is used to convert a <see cref="WindowIcon"/> value to a CUIF 
		/// <see cref="MessageBoxIcon"/> one.
		/// </summary>
		/// <param name="icon">The icon value.</param>
		/// <returns>The converted values</returns>
		internal static MessageBoxIcon ToCuifMessageBoxIcon(
			this WindowIcon icon)
		{
			// Unlike the buttons mapping, an unknown icon never throws; it falls back to None.
			switch (icon)
			{
				case WindowIcon.Error:
					{
						return MessageBoxIcon.Error;
					}
				case WindowIcon.Information:
					{
						return MessageBoxIcon.Information;
					}
				case WindowIcon.Question:
					{
						return MessageBoxIcon.Question;
					}
				case WindowIcon.Warning:
					{
						return MessageBoxIcon.Warning;
					}
				case WindowIcon.Other:
					{
						return MessageBoxIcon.Other;
					}
				case WindowIcon.Confirm:
					{
						return MessageBoxIcon.Confirm;
					}
				default:
					{
						return MessageBoxIcon.None;
					}
			}
		}

		/// <summary>
		/// This method is used to convert a <see cref="DialogResult"/> value to a
		/// <see cref="WindowResult"/> one.
		/// </summary>
		/// <param name="result">The dialog result values.</param>
		/// <returns>The converted values</returns>
		internal static WindowResult ToWindowResult(
			this DialogResult result)
		{
			// The mapping goes by member name, case-insensitive: DialogResult.OK gives "OK", which
			// parses to WindowResult.OK. A name with no counterpart throws ArgumentException.
			return (WindowResult)Enum.Parse(
				typeof(WindowResult), result.ToString(), true);
		}

		/// <summary>
		/// This method is used to convert a <see cref="WindowResult"/> value to a
		/// <see cref="DialogResult"/> one.
		/// </summary>
		/// <param name="result">The window result values.</param>
		/// <returns>The converted values</returns>
		internal static DialogResult ToDialogResult(
			this WindowResult result)
		{
			// Same name-based rule in reverse; a WindowResult without a matching DialogResult name
			// throws ArgumentException.
			return (DialogResult)Enum.Parse(typeof(DialogResult), result.ToString(), true);
		}


		/// <summary>
		/// This method is used to convert a buttonIndex value to a
		/// <see cref="WindowResult"/> one.
		/// </summary>
		/// <param name="buttons">The buttons used to create the message window.</param>
		/// <param name="buttonIndex">The clicked button.</param>
		/// <returns>The converted values</returns>
		internal static WindowResult ToWindowResult(
			this WindowButtons buttons, int buttonIndex)
		{
			// buttonIndex is the zero-based position of the clicked button. Any set or index not
			// matched below returns None. For example, CancelTryContinue with index 2 yields None,
			// while AbortRetry with index 5 reaches its default and yields No.
			WindowResult result = WindowResult.None;
			switch (buttons)
			{
				case WindowButtons.YesNo:
				case WindowButtons.OKCancel:
				case WindowButtons.YesNoCancel:
				case WindowButtons.AbortRetryIgnore:
					{
						if (buttonIndex == 0)
						{
							result = WindowResult.OK;
						}
						else if (buttonIndex == 1)
						{
							result = WindowResult.No;
						}
						break;
					}
				case WindowButtons.CancelRetryContinue:
				case WindowButtons.OkCancelRetry:
				case WindowButtons.OkCancelClose:
					{
						switch (buttonIndex)
						{
							case 0:
								result = WindowResult.Abort;
								break;
							case 1:
								result = WindowResult.Retry;
								break;
							default:
								// Only OkCancelRetry gives a result for a third or later index;
								// the other two sets in this group return None.
								if (buttons == WindowButtons.OkCancelRetry)
								{
									result = WindowResult.No;
								}
								break;
						}
						break;
					}
				case WindowButtons.CancelTryContinue:
					{
						switch (buttonIndex)
						{
							case 0:
								result = WindowResult.Cancel;
								break;
							case 1:
								result = WindowResult.No;
								break;
						}
						break;
					}
				case WindowButtons.RetryCancel:
					{
						switch (buttonIndex)
						{
							case 0:
								result = WindowResult.Yes;
								break;
							case 1:
								result = WindowResult.Cancel;
								break;
							// Any index beyond the first two, including negative values, yields
							// Ignore.
							default:
								result = WindowResult.Ignore;
								break;
						}
						break;
					}
				case WindowButtons.AbortRetry:
					{
						switch (buttonIndex)
						{
							case 0:
								result = WindowResult.Abort;
								break;
							case 1:
								result = WindowResult.Retry;
								break;
							default:
								result = WindowResult.No;
								break;
						}
						break;
					}
			}
			return result;

		}

		#endregion

	}
}
