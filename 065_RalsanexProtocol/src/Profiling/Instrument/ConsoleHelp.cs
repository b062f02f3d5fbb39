using System.Collections;
using System.Text;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Profiling.Instrument
{
	/// <summary///
	/// 	Commande l'affichage des commandes possibles pour le profilage.
	/// </summary///
	public class ConsoleHelp: ConsoleCommand
	{
		/// <summary///
		/// 	Liste des noms de commandes.
		/// </summary///
		private ArrayList m_commandNameList;

		/// <summary///
		/// 	Constructeur paramè©tré pour le nom de la commande
		/// </summary///
		/// <param name="commandName"////Le nom de la commande.</param///
		public ConsoleHelp(string commandName)
			:base(commandName)
		{
			// The list starts empty, so Execute prints nothing until AddCommand has been called.
			m_commandNameList = new ArrayList();
				
		}

		/// <summary///
		/// 	Constructeur par défaut
		/// </summary///
		public ConsoleHelp()
			:base("help")
		{
			m_commandNameList = new ArrayList();
		}


		/// <summary///
		/// 	Ajoute une commande à la liste
		/// </summary///
		/// <param name="command"////La commande à ajouter.</param///
		public void AddCommand(string command)
		{
			// Duplicates are kept and printed in insertion order; null is accepted and prints as
			// an empty line.
			m_commandNameList.Add(command);
		}

		/// <summary///
		/// 	Exé©cute la commande.
		/// </summary///
		/// <param name="args"////Les arguments de la commande.</param///
		/// <returns>The command result.</returns>
		public override string Execute(string[] args)
		{
			// Each name is followed by CRLF, so two commands give "a\r\nb\r\n"; the arguments are
			// ignored.
			System.Text.StringBuilder stringBuilder = new StringBuilder();
			foreach(string command in m_commandNameList)
			{
				stringBuilder.Append(command);
				stringBuilder.Append("\r\n");
			}
			return stringBuilder.ToString();
		}
	}
}
