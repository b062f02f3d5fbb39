using System.Windows.Forms;

namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// Thin wrappers over MessageBox.Show; every call is modal and blocks until the user closes the
    /// box.
    /// </summary>
    public class MessageForms
    {
        /// <summary>
        /// Créer une fenêtre avec le message d'erreur et le titre passés en paramètre comportant le bouton OK.
        /// </summary>
        /// <param name="title">Le titre de la fenêtre.</param>
        /// <param name="errorMessage">Le message d'erreur dans la fenêtre.</param>
        public static void ShowError(string title, string errorMessage)
        {
            MessageBox.Show(
                errorMessage,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Créer une fenêtre avec le message d'exclamation et le titre passés en paramètre comportant le bouton OK.
        /// </summary>
        /// <param name="title">Le titre de la fenêtre.</param>
        /// <param name="errorMessage">Le message d'exclamation dans la fenêtre.</param>
        public static void ShowExclamation(string title, string errorMessage)
        {
            // MessageBoxIcon.Warning shows the same icon as Exclamation.
            MessageBox.Show(errorMessage,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Créer une fenêtre avec un message d'erreur et le titre passés en paramètre comportant le bouton OK. Le message est extrait suivit dune mise en forme d'une liste d'erreurs.
        /// </summary>
        /// <param name="title">La titre de la fenêtre.</param>
        /// <param name="errorList">Une liste d'erreur</param>
        public static void ShowErrors(string title, ErrorList errorList)
        {
            // Nothing is shown when the list holds no error.
            if (errorList.HasError)
            {
                // Holds the joined message; the first error gets no leading line break, so errors
                // "A" and "B" give "A\nB". An empty first error leaves the text empty, so the next
                // one is added without a break.
                string semicolon = "";

                foreach (string error in errorList)
                {
                    if (semicolon != "")
                    {
                        semicolon += "\n" + error;
                    }
                    else
                    {
                        semicolon += error;
                    }
                }
                
                ShowError(title, semicolon);
            }
        }
        /// <summary>
        /// Créer une fenêtre avec une question et le titre passés en paramètre comportant le bouton YES et NO.
        /// </summary>
        /// <param name="title">Le titre de la fenêtre.</param>
        /// <param name="question">La question dans la fenêtre.</param>
        /// <returns></returns>
        public static DialogResult ShowYesNoQuestion(string title, string question)
        {
            // Yes is the default button, so pressing Enter answers Yes.
            DialogResult dialogResult = MessageBox.Show(question,
                 title,
                 MessageBoxButtons.YesNo,
                 MessageBoxIcon.Warning,
                 MessageBoxDefaultButton.Button1);
            return dialogResult;
        }
    }

}
