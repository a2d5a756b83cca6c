using System;
using System.Windows.Forms;

namespace BossTimerClient
{
    static class Program
    {
        /// <summary>
        /// Signs the player in, then shows the boss list with the token and openId that the
        /// sign-in returned. Closing the sign-in without success ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoginForm login = new LoginForm();
            if (login.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new BossListForm(login.Token, login.OpenId));
            }
        }
    }
}
