/*
 * Collects an account and password, posts them as JSON with client type and client version to the
 * login endpoint, and parses the reply. A success code yields the token and open id that the
 * caller passes on to the boss list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace BossTimerClient
{
    /// <summary>
    /// Signs in to HttpHelper.API_LOGIN. On success Token and OpenId hold what the server returned
    /// and the dialog ends with OK; on failure it shows the server's message and stays open.
    /// </summary>
    public class LoginForm : Form
    {
        /// <summary>
        /// Stays null until a sign-in succeeds. It is set together with OpenId, just before
        /// DialogResult becomes OK.
        /// </summary>
        public string Token { get; private set; }
        public string OpenId { get; private set; }
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnLogin;

        public LoginForm()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            JavaScriptSerializer ser = new JavaScriptSerializer();
            // The anonymous object's property names become the JSON keys, so renaming a property
            // changes the request the server receives.
            string content = ser.Serialize(new { account = txtAccount.Text, password = txtPassword.Text, clientType = "win", version = HttpHelper.Version });
            string resp = HttpHelper.HttpPost(HttpHelper.API_LOGIN, content);
            // JavaScriptSerializer turns every JSON object into a Dictionary<string, object>,
            // which is why json["data"] is cast below.
            Dictionary<string, object> json = ser.Deserialize<Dictionary<string, object>>(resp);
            // The code is compared as text, so a numeric 0 and a string "0" both count as success.
            if (json["code"].ToString() != "0")
            {
                MessageBox.Show("登录失败：" + (json.ContainsKey("msg") ? json["msg"].ToString() : "未知错误"));
                return;
            }
            Dictionary<string, object> data = (Dictionary<string, object>)json["data"];
            Token = data["token"].ToString();
            OpenId = data["openId"].ToString();
            // When the form runs through ShowDialog, setting this ends the modal loop and becomes
            // its return value.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblAccount = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblAccount
            //
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(30, 33);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.TabIndex = 0;
            this.lblAccount.Text = "账号：";
            //
            // txtAccount
            //
            this.txtAccount.Location = new System.Drawing.Point(100, 30);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(200, 25);
            this.txtAccount.TabIndex = 1;
            //
            // lblPassword
            //
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(30, 73);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "密码：";
            //
            // txtPassword
            //
            this.txtPassword.Location = new System.Drawing.Point(100, 70);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 25);
            this.txtPassword.TabIndex = 3;
            //
            // btnLogin
            //
            this.btnLogin.Location = new System.Drawing.Point(100, 115);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(200, 32);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            //
            // LoginForm
            //
            this.AcceptButton = this.btnLogin;
            this.ClientSize = new System.Drawing.Size(340, 180);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录 - Boss团队计时器 v" + HttpHelper.Version;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
