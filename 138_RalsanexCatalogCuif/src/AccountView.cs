using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The account sign-in view: server, user name and password, the log-in and log-out buttons and the signed-in
	/// profile. AccountPresenter fills and reads it.
	/// </summary>
	public class AccountView : UserControl, IPresenterFactory
	{
		internal static AccountView Create()
		{
			return new AccountView();
		}

		public AccountView()
		{
			Server = new TextBox();
			Username = new TextBox();
			Password = new TextBox { UseSystemPasswordChar = true };
			Login = new Button { Text = "Log in" };
			Logout = new Button { Text = "Log out", Visible = false };
			Profile = new Label { AutoSize = true };
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
			layout.Controls.Add(new Label { Text = "Server", AutoSize = true });
			layout.Controls.Add(Server);
			layout.Controls.Add(new Label { Text = "User name", AutoSize = true });
			layout.Controls.Add(Username);
			layout.Controls.Add(new Label { Text = "Password", AutoSize = true });
			layout.Controls.Add(Password);
			layout.Controls.Add(Login);
			layout.Controls.Add(Logout);
			layout.Controls.Add(Profile);
			layout.SetColumnSpan(Profile, 2);
			Controls.Add(layout);
		}

		internal TextBox Server { get; private set; }

		internal TextBox Username { get; private set; }

		internal TextBox Password { get; private set; }

		internal Button Login { get; private set; }

		internal Button Logout { get; private set; }

		internal Label Profile { get; private set; }

		public IPresenter CreatePresenter(object content)
		{
			return new AccountPresenter(this);
		}
	}
}
