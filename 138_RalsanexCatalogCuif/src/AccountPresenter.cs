/*
 * Connects an account view to the account service. LoadModel fills the server, username and
 * password fields, reading the last credential from an XML file whose password is encrypted for
 * the current Windows user. Attach hooks up the login and logout buttons and the service's
 * ProfileChanged event, and Detach removes the same handlers. After LoadModel, button visibility
 * and field enabling change only in the ProfileChanged handler, which also saves the credential
 * once a profile exists.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Ralsanex.Catalog;

namespace Ralsanex.Catalog.Cuif
{
	internal class AccountPresenter :  IPresenter
	{
		private AccountView view;
		private IAccountService accountsService;

		public AccountPresenter(AccountView view)
		{
			this.view = view;

			accountsService = Context.Get<IAccountService> ();
		}

		public void LoadModel()
		{
			LoadCredential();

			view.Server.Text = accountsService.Server;

			// Only the logged-out case is set here; when a profile already exists, the buttons
			// keep their current state until ProfileChanged runs.
			if (accountsService.Profile==null)
			{
				view.Login.Visible = true;
				view.Logout.Visible = false;
			}	
		}

		/// <summary>
		/// The path is relative, so it resolves against the process's current directory.
		/// </summary>
		private const string FILE = "credential.bin";

		private void LoadCredential() 
		{
			Credential credential = new Credential();
			// If the file is missing, unreadable or malformed, the new empty credential stays in
			// place and the fields get its default values.
			try 
			{					
				if (File.Exists(FILE)) 
				{
					using (Stream stream = File.OpenRead(FILE)) 
					{
						XmlSerializer serializer = new XmlSerializer(typeof(Credential));
						credential = (Credential) serializer.Deserialize(stream);
					}
				}
			} 
			catch (Exception) { }

			view.Username.Text = credential.username;
		    view.Password.Text = UnprotectPassword(credential.password);
		}

		private static string ProtectPassword(string password)
		{
			// Null and empty values pass through unchanged, so an empty password is stored as-is
			// rather than encrypted.
			if (string.IsNullOrEmpty(password))
				return password;
			// With CurrentUser scope, only the same Windows user can decrypt the blob; Base64
			// turns it into text that fits in the XML.
			byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(data);
		}

		private static string UnprotectPassword(string stored)
		{
			if (string.IsNullOrEmpty(stored))
				return stored;
			// Text that is not Base64, or cannot be decrypted for this user, is returned unchanged
			// and shown as the password.
			try
			{
				byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
				return Encoding.UTF8.GetString(data);
			}
			catch (FormatException) { return stored; }
			catch (CryptographicException) { return stored; }
		}

		private void SaveCredential() 
		{
		    Credential credential = new Credential();
		    credential.username = view.Username.Text;
		    try 
			{						
				credential.password = ProtectPassword(view.Password.Text);
				// File.Create truncates an existing file, so each save replaces the previous
				// credential.
				using (Stream stream = File.Create(FILE)) 
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Credential));
					serializer.Serialize(stream, credential);
				}
			} 
			catch (Exception) { }
		}


		void Logout_Click (object sender, EventArgs e)
		{
			try {
				accountsService.Logout ();
			} catch (System.Net.WebException exception) {
				MessageBox.Show ("This action can not be performed at this time.\n"+exception.Message.ToString ());
			}
		}

		void Login_Click (object sender, EventArgs e)
		{
			accountsService.Server = view.Server.Text;

			// The server is assigned even when the login is skipped because a profile already
			// exists.
			if (accountsService.Profile == null) {
				try {
					accountsService.Login(view.Username.Text,view.Password.Text);
				} catch (System.Net.WebException exception) {
					MessageBox.Show ("This action can not be performed at this time.\n"+exception.Message.ToString ());
				}
			}
		}		

		public void Attach()
		{
			view.Login.Click += new System.EventHandler(Login_Click);
			view.Logout.Click += new System.EventHandler(Logout_Click);
			accountsService.ProfileChanged += new EventHandler(accountsService_ProfileChanged);
		}

		public void Detach()
		{
			// Removal works with new delegate instances because delegate equality compares the
			// target and the method.
			view.Login.Click -= new System.EventHandler(Login_Click);
			view.Logout.Click -= new System.EventHandler(Logout_Click);
			accountsService.ProfileChanged -= new EventHandler(accountsService_ProfileChanged);
		}

		void accountsService_ProfileChanged (object sender, EventArgs e)
		{	
			bool hasAccount = accountsService.Profile != null;
			
			view.Login.Visible = !hasAccount;
			view.Logout.Visible = hasAccount;
			view.Username.Enabled = !hasAccount;
			view.Password.Enabled = !hasAccount;
			view.Server.Enabled = !hasAccount;
			
			if (hasAccount)
			{
				view.Profile.Text = "Name: "+accountsService.Profile.FirstName+" "+accountsService.Profile.LastName+"\r\nCompany: "+accountsService.Profile.Company;
				// Saving here means only credentials that led to a profile are written to disk.
				SaveCredential();
			}
			else
			{
				view.Profile.Text = "";			
			}
		}

		public bool Validate()
		{
			return true;
		}

		public bool UpdateModel()
		{						
			return true;
		}
	}
}
