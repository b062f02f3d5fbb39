/*
 * Provides a Windows Forms base for progress dialogs. Subclasses supply the write-only range,
 * value, style and message setters. The base forwards the form's Shown event to ProgressBarShown
 * and raises CancelButtonClick through OnCancel. Callers reach the dialog through explicit
 * interface members that map onto the form's own methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	public abstract class BaseProgressBar : Form, IBaseProgressBar
	{
		public abstract int Min { set; }
		public abstract int Max { set; }
		public abstract int Value { set; }
		public abstract BaseProgressBarStyle ProgressBarStyle { set; }
		public abstract string SetMessage { set; }
		public abstract string SetMessageLine1 { set; }
		public abstract void ForceFinish();

		protected bool InternalIsCancelSupported;
		public EventHandler CancelButtonClick { get; set; }
		public EventHandler ProgressBarShown { get; set; }

		protected BaseProgressBar(Form owner)
		{
			Owner = owner;
			// Subscribed once in the constructor, the lambda reads ProgressBarShown on every
			// Shown, so a handler assigned later still fires and ClearEvents silences it.
			Shown += (sender, args) => ProgressBarShown?.Invoke(sender, args);
		}

		public virtual bool IsCancelSupported
		{
			get => InternalIsCancelSupported; 
			set => InternalIsCancelSupported = value;
		}

		public List<object> Properties { get; set; } = new List<object>();

		public object Owner { get; set; }

		protected void OnCancel(EventArgs e)
		{
			CancelButtonClick?.Invoke(this, e);
		}

		public void DoEvents() => Application.DoEvents();

		public void ClearEvents()
		{
			CancelButtonClick = null;
			ProgressBarShown =  null;
		}

		#region IBaseProgressBar Implementation

		void IBaseProgressBar.ShowDialog() => ShowDialog();
		void IBaseProgressBar.BeginInvoke(Action value) => BeginInvoke(value);
		/// <summary>
		/// The owner argument must be a Form, or the cast throws.
		/// </summary>
		void IBaseProgressBar.ShowDialog(object owner) => ShowDialog((Form)owner);
		void IBaseProgressBar.Close() => Close();
		void IBaseProgressBar.Update() => base.Update();

		#endregion
	}
}
