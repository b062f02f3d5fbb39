/*
 * Provides a blank Page with no child controls. The constructor sizes it to 430 by 270 with
 * font-based scaling, and Dispose releases the component container when disposing is true.
 */
using System;
using System.ComponentModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class EmptyPage : Page
    {
        private IContainer components;

        public EmptyPage()
        {
            InitializeComponent();
        }

        #region Private Implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            // The null check skips container disposal when no container exists; the base Dispose
            // runs in every case.
            if (disposing
                && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialies the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EmptyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmptyPage";
            this.Size = new System.Drawing.Size(430, 270);
            this.ResumeLayout(false);
        }

        #endregion Private Implementation
    }
}
