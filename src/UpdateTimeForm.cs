/*
 * Dialog opened for a boss whose time is entered by hand. The chosen kill time plus the boss's
 * interval becomes an epoch-millisecond nextRefreshTime, sent in an updateBossTime action to the
 * general API endpoint with the session token. A zero code makes the owning BossListForm reload
 * before this dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace BossTimerClient
{
    /// <summary>
    /// Takes a kill time for one manual boss and posts kill time + interval as its next refresh
    /// time. On success the parent list is reloaded and the dialog closes; on failure it shows the
    /// server's message and stays open.
    /// </summary>
    public class UpdateTimeForm : Form
    {
        private string token;
        private string bossId;
        /// <summary>
        /// Added to the chosen kill time and also shown in lblInterval.
        /// </summary>
        private int intervalMinutes;
        /// <summary>
        /// Only LoadBossList is called on it, and only after a successful update.
        /// </summary>
        private BossListForm parent;
        private System.Windows.Forms.Label lblBossName;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblKillTime;
        private System.Windows.Forms.DateTimePicker dtpKillTime;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public UpdateTimeForm(string token, string bossId, string bossName, int intervalMinutes, BossListForm parent)
        {
            this.token = token;
            this.bossId = bossId;
            this.intervalMinutes = intervalMinutes;
            this.parent = parent;
            InitializeComponent();
            lblBossName.Text = "BOSS名称：" + bossName;
            lblInterval.Text = "刷新间隔：" + intervalMinutes.ToString() + "分钟";
            // Defaults to now, so a boss killed just now needs no edit.
            dtpKillTime.Value = DateTime.Now;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Unspecified and Local values are both read as local time. For example, a 12:00 kill
            // with a 60-minute interval is sent as 13:00 local, expressed in Unix milliseconds.
            long nextRefreshTime = new DateTimeOffset(dtpKillTime.Value.AddMinutes(intervalMinutes)).ToUnixTimeMilliseconds();
            // nextRefreshTime goes in unquoted as a JSON number, while token, bossId and version
            // are quoted strings.
            string content = "{\"token\":\"" + token + "\",\"action\":\"updateBossTime\",\"params\":{\"bossId\":\"" + bossId + "\",\"nextRefreshTime\":" + nextRefreshTime.ToString() + "},\"clientType\":\"win\",\"version\":\"" + HttpHelper.Version + "\"}";
            string resp = HttpHelper.HttpPost(HttpHelper.API_API, content);
            JavaScriptSerializer ser = new JavaScriptSerializer();
            Dictionary<string, object> json = ser.Deserialize<Dictionary<string, object>>(resp);
            if (json["code"].ToString() != "0")
            {
                MessageBox.Show("更新失败：" + (json.ContainsKey("msg") ? json["msg"].ToString() : "未知错误"));
                return;
            }
            // Reloading first means the list already shows the new due time when the dialog is
            // gone.
            parent.LoadBossList();
            this.Close();
        }

        /// <summary>
        /// Posts nothing. Because this is the CancelButton, Escape also lands here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblBossName = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblKillTime = new System.Windows.Forms.Label();
            this.dtpKillTime = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblBossName
            //
            this.lblBossName.AutoSize = true;
            this.lblBossName.Location = new System.Drawing.Point(30, 25);
            this.lblBossName.Name = "lblBossName";
            this.lblBossName.TabIndex = 0;
            //
            // lblInterval
            //
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(30, 60);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.TabIndex = 1;
            //
            // lblKillTime
            //
            this.lblKillTime.AutoSize = true;
            this.lblKillTime.Location = new System.Drawing.Point(30, 98);
            this.lblKillTime.Name = "lblKillTime";
            this.lblKillTime.TabIndex = 2;
            this.lblKillTime.Text = "击杀时间：";
            //
            // dtpKillTime
            //
            this.dtpKillTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpKillTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpKillTime.Location = new System.Drawing.Point(120, 95);
            this.dtpKillTime.Name = "dtpKillTime";
            this.dtpKillTime.ShowUpDown = true;
            this.dtpKillTime.Size = new System.Drawing.Size(200, 25);
            this.dtpKillTime.TabIndex = 3;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(60, 145);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(190, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // UpdateTimeForm
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 200);
            this.Controls.Add(this.lblBossName);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.lblKillTime);
            this.Controls.Add(this.dtpKillTime);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "UpdateTimeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "更新Boss时间 - Boss团队计时器 v" + HttpHelper.Version;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
