/*
 * A Windows Forms page that shows the auto-logon username, password and toggle button and forwards
 * user actions to an IAutomaticLogonPresenter. Its IAutomaticLogonView members are implemented
 * explicitly, so the presenter drives the controls through that interface. Presenter must be
 * assigned before the button or link is clicked, because those handlers call it without a null
 * check. Text edits check for null and mark the presenter's values as unsaved.
 */
using System;
using System.Windows.Forms;
using Ralsanex.SystemSettingsApplication.Presenters;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Views
{
	public partial class AutomaticLogonView : NavigableZonePage, IAutomaticLogonView
    {
        #region .Net Declarations
        private IAutomaticLogonPresenter presenter;

        #endregion

        #region Creation and Destruction
        public AutomaticLogonView() 
        {
            InitializeComponent();
            // LinkAreaClicked is subscribed here rather than in the designer code; it forwards to
            // the same presenter method as LinkClicked.
            linkLabel1.LinkAreaClicked += OnLinkAreaClicked;
        }
        #endregion

        #region Properties

        public IAutomaticLogonPresenter Presenter
        {
            get {return this.presenter ;}
            set { this.presenter = value; }
        }
        #endregion


        #region Implementation of IAutomaticLogonView
        /// <summary>
        /// Explicit implementations are reachable only through an IAutomaticLogonView reference,
        /// not through the page's own type.
        /// </summary>
        void IAutomaticLogonView.SetUsernameText(string text)
        {
            txtUsername.Text = text;
        }
        void IAutomaticLogonView.SetPasswordText(string text)
        {
            txtPassword.Text = text;
        }
        void IAutomaticLogonView.SetBtnAutoLogonText(string text)
        {
            btnAutoLogon.Text = text;
        }               
        void IAutomaticLogonView.SelectBtnAutoLogon()
        {
            btnAutoLogon.Select();
        }
        void IAutomaticLogonView.FocusUsername()
        {
            txtUsername.Focus();
        }
        void IAutomaticLogonView.SelectAllUsername()
        {
            txtUsername.SelectAll();
        }
        void IAutomaticLogonView.FocusPassword()
        {
            txtPassword.Focus();
        }
        void IAutomaticLogonView.SelectAllPassword()
        {
            txtPassword.SelectAll();
        }
        /// <summary>
        /// Only the two text boxes and the button are disabled; the link label stays enabled.
        /// </summary>
        void IAutomaticLogonView.DisableAllControls()
        {
            txtUsername.Enabled = false;
            txtPassword.Enabled = false;
            btnAutoLogon.Enabled = false;

        }
        #endregion


		#region Other Methods
        /// <summary>
        /// Returns whatever is currently typed, with no trimming or validation.
        /// </summary>
        public string GetUsernameText()
        {
           return  txtUsername.Text;
        }

        public string GetPasswordText()
        {
            return txtPassword.Text;
        }

        public bool IsUsernameEnabled
        {
            get
            {
                return txtUsername.Enabled;
            }
            set
            {
                txtUsername.Enabled = value;
            }
        }

        public bool IsPasswordEnabled
        {
            get
            {
                return txtPassword.Enabled;
            }
            set
            {
                txtPassword.Enabled = value;
            }
        }

        #endregion

		#region Eventhandlers (avoid direct user interface access)
        /// <summary>
        /// Throws NullReferenceException if Presenter has not been assigned yet.
        /// </summary>
        private void btnAutoLogon_Click(object sender, EventArgs e)
        {
            presenter.ToggleAutoLogon(sender, e);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {            
            presenter.ExecuteUserAccount(sender, e);
        }

        private void OnLinkAreaClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            presenter.ExecuteUserAccount(sender, e);
        }

        private void panelAutomaticLogon_Paint(object sender, PaintEventArgs e)
        {
        
        }

        /// <summary>
        /// Setting the text through SetUsernameText also raises this event, so text written by the
        /// presenter also sets UnsavedValues to true.
        /// </summary>
        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                presenter.UnsavedValues=true;
            }
        }

        /// <summary>
        /// Same rule as the username box: any change marks the values unsaved once a presenter is
        /// attached.
        /// </summary>
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                presenter.UnsavedValues = true;
            }
        }
        

        #endregion


    }
}
