/*
 * Shows a team's boss respawn timers in a grid, filled from the server API through
 * HttpHelper.HttpPost. On load the form styles the grid, fetches the user's teams and loads the
 * first team's bosses. After that, timerRefresh reloads the list every 60 seconds and timerClock
 * updates the status clock every second. Each load sorts the bosses, colors each row by its time
 * left against the team's alert threshold, and plays an embedded sound while any boss is inside
 * that threshold. Changing the threshold posts it to the server for the selected team.
 * Double-clicking a boss that is not in "auto" mode opens UpdateTimeForm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using BossTimerClient.Properties;

namespace BossTimerClient
{
    public class BossListForm : Form
    {
        /// <summary>
        /// Session token placed in every request body.
        /// </summary>
        private string token;
        private string openId;
        private string currentTeamId;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.ToolStrip statusStrip;
        private System.Windows.Forms.ToolStripLabel lblTime;
        private System.Windows.Forms.Timer timerClock;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTeamName;
        private System.Windows.Forms.ComboBox cmbTeams;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvBosses;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBossName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKiller;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefreshTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemainTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBossId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMode;
        private System.Windows.Forms.ComboBox cmbAlertMin;
        private System.Windows.Forms.Label lbAlertTime;
        /// <summary>
        /// Holds one entry per cmbTeams item, in the same order, so a combo index selects the team
        /// id here.
        /// </summary>
        private List<string> teamIds = new List<string>();
        /// <summary>
        /// Holds each team's alert threshold in minutes, indexed like teamIds.
        /// </summary>
        private List<int> teamAlertMinutes = new List<int>();
        /// <summary>
        /// Holds the bosses in the order of the grid rows, so a grid row index selects its boss
        /// record here.
        /// </summary>
        private List<Dictionary<string, object>> bossList = new List<Dictionary<string, object>>();
        /// <summary>
        /// The alert threshold in minutes for the current team. It must stay between 1 and 30,
        /// because it is set back into cmbAlertMin as index alertMinutes - 1.
        /// </summary>
        private int alertMinutes = 10;

        public BossListForm(string token, string openId)
        {
            this.token = token;
            this.openId = openId;
            InitializeComponent();
        }

        private void BossListForm_Load(object sender, EventArgs e)
        {
            // The grid styling below runs at Load, after InitializeComponent has built the
            // controls.
            this.Text = "Boss列表 - Boss团队计时器 v" + HttpHelper.Version;  // 标题栏版本号
            // 强制取消所有系统默认白底样式
            dgvBosses.EnableHeadersVisualStyles = false;
            // 表头背景深蓝 前景金色
            dgvBosses.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(15, 52, 96);
            dgvBosses.ColumnHeadersDefaultCellStyle.ForeColor = Color.Gold;
            // 列表内容行背景 深蓝块 + 浅色字
            dgvBosses.DefaultCellStyle.BackColor = Color.FromArgb(22, 33, 62);
            dgvBosses.DefaultCellStyle.ForeColor = Color.FromArgb(224, 213, 193);
            // 分割线暗灰
            dgvBosses.GridColor = Color.FromArgb(42, 42, 58);
            // 滚动区底色
            dgvBosses.BackgroundColor = Color.FromArgb(26, 26, 46);
            // 去表格外边框
            dgvBosses.BorderStyle = BorderStyle.None;
            dgvBosses.RowHeadersVisible = false;
            dgvBosses.DefaultCellStyle.Font = new Font("Microsoft YaHei", 10);
            dgvBosses.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft YaHei", 10, FontStyle.Bold);
            dgvBosses.RowTemplate.Height = 30;
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Item i stands for i + 1 minutes, so index 9 selects 10. Setting the index raises
            // cmbAlertMin_SelectedIndexChanged, which posts nothing while no team is chosen.
            cmbAlertMin.SelectedIndex = 9;
            LoadTeams();
            timerRefresh.Start();
            timerClock.Start();
        }

        private void LoadTeams()
        {
            // The request body is built by string concatenation.
            string content = "{\"token\":\"" + token + "\",\"action\":\"getTeams\",\"clientType\":\"win\",\"version\":\"" + HttpHelper.Version + "\"}";  // 请求API版本
            string resp = HttpHelper.HttpPost(HttpHelper.API_API, content);
            JavaScriptSerializer ser = new JavaScriptSerializer();
            Dictionary<string, object> json = ser.Deserialize<Dictionary<string, object>>(resp);
            // A failure here includes the synthetic 401 or 500 JSON that HttpHelper returns, so
            // its msg is shown.
            if (json["code"].ToString() != "0")
            {
                MessageBox.Show("获取团队失败：" + (json.ContainsKey("msg") ? json["msg"].ToString() : "未知错误"));
                return;
            }
            ArrayList teams = (ArrayList)((Dictionary<string, object>)json["data"])["teams"];
            cmbTeams.Items.Clear();
            teamIds.Clear();
            foreach (Dictionary<string, object> team in teams)
            {
                cmbTeams.Items.Add(team["teamName"].ToString());
                teamIds.Add(team["teamId"].ToString());
                // A team without alertMinutes gets 10. A value outside 1–30 makes the
                // SelectedIndex assignment below throw.
                int alert = team.ContainsKey("alertMinutes") ? Convert.ToInt32(team["alertMinutes"]) : 10;
                teamAlertMinutes.Add(alert);
            }
            if (teams.Count > 0)
            {
                // Moving from no selection to index 0 raises cmbTeams_SelectedIndexChanged, which
                // performs these same assignments and a boss-list load.
                cmbTeams.SelectedIndex = 0;
                currentTeamId = teamIds[0];
                alertMinutes = teamAlertMinutes[0];
                cmbAlertMin.SelectedIndex = alertMinutes - 1;
                LoadBossList();
            }
        }

        private void cmbTeams_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bounds check skips the -1 index that the combo reports when it is cleared.
            if (cmbTeams.SelectedIndex >= 0 && cmbTeams.SelectedIndex < teamIds.Count)
            {
                currentTeamId = teamIds[cmbTeams.SelectedIndex];
                alertMinutes = teamAlertMinutes[cmbTeams.SelectedIndex];
                cmbAlertMin.SelectedIndex = alertMinutes - 1;
                LoadBossList();
            }
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            LoadBossList();
        }

        private void timerClock_Tick(object sender, EventArgs e)
        {
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Rebuilds bossList and the grid together, so their indexes stay aligned for
        /// dgvBosses_CellDoubleClick.
        /// </summary>
        public void LoadBossList()
        {
            string content = "{\"token\":\"" + token + "\",\"action\":\"getBossList\",\"params\":{\"teamId\":\"" + currentTeamId + "\"},\"clientType\":\"win\",\"version\":\"2.0.0\"}";
            string resp = HttpHelper.HttpPost(HttpHelper.API_API, content);
            JavaScriptSerializer ser = new JavaScriptSerializer();
            Dictionary<string, object> json = ser.Deserialize<Dictionary<string, object>>(resp);
            // On a non-zero code it returns before clearing anything, so the previous rows and
            // bossList stay on screen.
            if (json["code"].ToString() != "0")
            {
                return;
            }
            ArrayList bosses = (ArrayList)((Dictionary<string, object>)json["data"])["bosses"];
            bossList.Clear();
            dgvBosses.Rows.Clear();
            // One captured time is used by both the sort and the row coloring, so a boss cannot
            // change group partway through a refresh.
            DateTime now = DateTime.Now;

            // 排序：即将出现 → 刚超时 → 超时已久
            List<Dictionary<string, object>> sortList = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> boss in bosses)
            {
                sortList.Add(boss);
            }

            // Example with now at 12:00 and refresh times of 12:05, 11:45 and 10:00: 12:05 sorts
            // first as upcoming, then 11:45, then 10:00, because timed-out entries run
            // newest-first.
            sortList.Sort(delegate(Dictionary<string, object> a, Dictionary<string, object> b)
            {
                DateTime dtA = DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(a["nextRefreshTime"])).LocalDateTime;
                DateTime dtB = DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(b["nextRefreshTime"])).LocalDateTime;

                bool isTimeoutA = dtA <= now;
                bool isTimeoutB = dtB <= now;

                // 1. 即将出现（未超时） 永远排在最上面
                if (isTimeoutA != isTimeoutB)
                    return isTimeoutA ? 1 : -1;

                // 2. 两个都是即将出现：时间早的在上面
                if (!isTimeoutA && !isTimeoutB)
                    return dtA.CompareTo(dtB);

                // 3. 两个都是超时：最小超时时间（刚超时）在上，最大超时时间在下
                return dtB.CompareTo(dtA); // 超时时间越小越靠上（75分 ＞ 100分）
            });

            bossList = sortList;

            foreach (Dictionary<string, object> b in bossList)
            {
                string id = b["_id"].ToString();
                string name = b["bossName"].ToString();
                // intervalMinutes arrives as a JSON value and is parsed through its string form. A
                // non-integer value throws.
                int interval = int.Parse(b["intervalMinutes"].ToString());
                string nextTimeStr = b["nextRefreshTime"].ToString();
                // The killer shows "无" when the key is missing or its value is null.
                string killer = b.ContainsKey("killerName") ? b["killerName"]?.ToString() ?? "无" : "无";
                // nextRefreshTime is Unix milliseconds, converted to local time.
                DateTime nextTime = DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(nextTimeStr)).LocalDateTime;
                double totalSeconds = (nextTime - now).TotalSeconds;
                double overtimeMinutes = -totalSeconds / 60;
                bool isTimeout = totalSeconds <= 0;
                string timeText = FormatRemainTime(totalSeconds, interval);
                string bossMode = b["mode"].ToString();
                // The argument order follows the designer's columns: name, killer, refresh time,
                // remaining time, and then the hidden id and mode.
                int rowIndex = dgvBosses.Rows.Add(name, killer, nextTime.ToString("yyyy-MM-dd HH:mm"), timeText, id, bossMode);
                // 超时15分钟内显示绿色  超时15分钟后恢复原色
                if (isTimeout)
                {
                    if (overtimeMinutes <= 15)
                    {
                        dgvBosses.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Green;
                    }
                    else
                    {
                        dgvBosses.Rows[rowIndex].DefaultCellStyle.ForeColor = dgvBosses.DefaultCellStyle.ForeColor;
                    }
                }
                else if (totalSeconds <= alertMinutes * 60)
                {
                    dgvBosses.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Red;
                }
                else if (totalSeconds < interval * 60)
                {
                    dgvBosses.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Gold;
                }
            }

            // 报警
            bool need_alert = false;
            foreach (Dictionary<string, object> b in bossList)
            {
                // This loop reads DateTime.Now again rather than using now. It stops at the first
                // boss whose refresh time is still ahead and within the threshold; bosses that
                // have already timed out never trigger the sound.
                double s = (DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(b["nextRefreshTime"])).LocalDateTime - DateTime.Now).TotalSeconds;
                if (s > 0 && s <= alertMinutes * 60)
                {
                    need_alert = true;
                    break;
                }
            }

            if (need_alert)
            {
                // The sound plays on every refresh, roughly once a minute or on each team change,
                // for as long as such a boss exists.
                PlayAlertSound();
            }
        }

        /// <summary>
        /// min and sec are the remainder after whole hours and whole minutes. Hours appear only in
        /// the last two branches, because the timed-out branch covers at most 15 minutes and
        /// alertMinutes is at most 30.
        /// </summary>
        private string FormatRemainTime(double totalSeconds, int intervalMinutes)
        {
            double absSec = Math.Abs(totalSeconds);
            int hour = (int)(absSec / 3600);
            int min = (int)((absSec % 3600) / 60);
            int sec = (int)(absSec % 60);
            string intervalText = "|" + intervalMinutes.ToString() + "分钟";

            if (totalSeconds <= 0)
            {
                // 超时15分钟内显示计时
                if (absSec <= 15 * 60)
                    return "超时 " + min.ToString() + "分" + sec.ToString() + "秒" + intervalText;
                // 超过15分钟 显示 超时未击杀
                return "超时未击杀" + intervalText;
            }
            // 剩余时间小于alertMinutes分钟 显示 XX分XX秒
            if (totalSeconds <= alertMinutes * 60)
            {
                // Example with alertMinutes 10: 500 seconds left and interval 60 gives "剩余
                // 8分20秒|60分钟".
                return "剩余 " + min.ToString() + "分" + sec.ToString() + "秒" + intervalText;
            }

            // Example: 3725 seconds left gives hour 1 and min 2, so the text is "剩余 1时2分|60分钟".
            if (hour > 0)
                return "剩余 " + hour.ToString() + "时" + min.ToString() + "分" + intervalText;
            return "剩余 " + min.ToString() + "分" + sec.ToString() + "秒" + intervalText;
        }

        private void PlayAlertSound()
        {
            try
            {
                // The WAV bytes come from the embedded resource named boss.
                using (MemoryStream ms = new MemoryStream(Resources.boss))
                {
                    SoundPlayer player = new SoundPlayer(ms);
                    // Mono's Play reads the stream on another thread, so load it before it is disposed.
                    player.Load();
                    player.Play();
                }
            }
            catch
            {
                // 如果播放失败，忽略
            }
        }

        /// <summary>
        /// Rows are added in bossList order, so e.RowIndex maps straight to the boss record. The
        /// bounds check rejects the header row, which has index -1.
        /// </summary>
        private void dgvBosses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < bossList.Count)
            {
                Dictionary<string, object> boss = bossList[e.RowIndex];
                 // 检查是否自动更新
                if (boss["mode"].ToString() == "auto")
                {
                    MessageBox.Show("自动更新的Boss不支持手动更新Boss时间");
                    return;
                }
                string bossId = boss["_id"].ToString();
                string name = boss["bossName"].ToString();
                int interval = int.Parse(boss["intervalMinutes"].ToString());
                // The dialog is modal and receives this form along with the boss's id, name and
                // interval.
                UpdateTimeForm form = new UpdateTimeForm(token, bossId, name, interval, this);
                form.ShowDialog();
            }
        }

        private void dgvBosses_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // 移动显示浅色块高亮
                dgvBosses.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(40, 50, 70);
            }
        }

        private void dgvBosses_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Sets the row back to the grid-wide background that was set in BossListForm_Load.
                dgvBosses.Rows[e.RowIndex].DefaultCellStyle.BackColor = dgvBosses.DefaultCellStyle.BackColor;
            }
        }

        private void cmbAlertMin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index i means i + 1 minutes. This also runs on programmatic index changes; once a
            // team is chosen, each one is kept for that team and posted to the server, and the
            // response is not read.
            alertMinutes = cmbAlertMin.SelectedIndex + 1;
            if (currentTeamId == null)
            {
                return;
            }
            // The new value is stored in the selected team's slot, so switching teams and coming
            // back restores it.
            teamAlertMinutes[cmbTeams.SelectedIndex] = alertMinutes;
            string content = "{\"token\":\"" + token + "\",\"action\":\"updateMemberSettings\",\"params\":{\"teamId\":\"" + currentTeamId + "\",\"alertMinutes\":" + alertMinutes.ToString() + "},\"clientType\":\"win\",\"version\":\"" + HttpHelper.Version + "\"}";  // 请求API版本
            HttpHelper.HttpPost(HttpHelper.API_API, content);
        }

        /// <summary>
        /// Disposing components also disposes both timers, which were created in that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: timerRefresh ticks every 60000 ms and timerClock every 1000 ms, and
        /// both are enabled here. cmbAlertMin lists 30 items for 1–30 minutes. The grid is
        /// read-only with full-row selection, and its ID and mode columns are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BossListForm));
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.ToolStrip();
            this.lblTime = new System.Windows.Forms.ToolStripLabel();
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbAlertMin = new System.Windows.Forms.ComboBox();
            this.lbAlertTime = new System.Windows.Forms.Label();
            this.lblTeamName = new System.Windows.Forms.Label();
            this.cmbTeams = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvBosses = new System.Windows.Forms.DataGridView();
            this.colBossName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKiller = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefreshTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemainTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBossId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBosses)).BeginInit();
            this.SuspendLayout();
            //
            // timerRefresh
            //
            this.timerRefresh.Interval = 60000;
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            //
            // statusStrip
            //
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblTime });
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip.Location = new System.Drawing.Point(0, 924);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(997, 29);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "toolStrip1";
            //
            // lblTime
            //
            this.lblTime.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(142, 24);
            this.lblTime.Text = "toolStripLabel1";
            //
            // timerClock
            //
            this.timerClock.Interval = 1000;
            this.timerClock.Enabled = true;
            this.timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.cmbAlertMin);
            this.panel1.Controls.Add(this.lbAlertTime);
            this.panel1.Controls.Add(this.lblTeamName);
            this.panel1.Controls.Add(this.cmbTeams);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(997, 54);
            this.panel1.TabIndex = 4;
            //
            // cmbAlertMin
            //
            this.cmbAlertMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlertMin.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbAlertMin.FormattingEnabled = true;
            this.cmbAlertMin.Items.AddRange(new object[] {
                "1 分钟",
                "2 分钟",
                "3 分钟",
                "4 分钟",
                "5 分钟",
                "6 分钟",
                "7 分钟",
                "8 分钟",
                "9 分钟",
                "10 分钟",
                "11 分钟",
                "12 分钟",
                "13 分钟",
                "14 分钟",
                "15 分钟",
                "16 分钟",
                "17 分钟",
                "18 分钟",
                "19 分钟",
                "20 分钟",
                "21 分钟",
                "22 分钟",
                "23 分钟",
                "24 分钟",
                "25 分钟",
                "26 分钟",
                "27 分钟",
                "28 分钟",
                "29 分钟",
                "30 分钟"});
            this.cmbAlertMin.Location = new System.Drawing.Point(555, 13);
            this.cmbAlertMin.Margin = new System.Windows.Forms.Padding(2);
            this.cmbAlertMin.Name = "cmbAlertMin";
            this.cmbAlertMin.Size = new System.Drawing.Size(140, 30);
            this.cmbAlertMin.TabIndex = 5;
            this.cmbAlertMin.SelectedIndexChanged += new System.EventHandler(this.cmbAlertMin_SelectedIndexChanged);
            //
            // lbAlertTime
            //
            this.lbAlertTime.AutoSize = true;
            this.lbAlertTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAlertTime.Location = new System.Drawing.Point(444, 17);
            this.lbAlertTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbAlertTime.Name = "lbAlertTime";
            this.lbAlertTime.Size = new System.Drawing.Size(109, 20);
            this.lbAlertTime.TabIndex = 4;
            this.lbAlertTime.Text = "提醒时间：";
            //
            // lblTeamName
            //
            this.lblTeamName.AutoSize = true;
            this.lblTeamName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTeamName.Location = new System.Drawing.Point(2, 19);
            this.lblTeamName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTeamName.Name = "lblTeamName";
            this.lblTeamName.Size = new System.Drawing.Size(109, 20);
            this.lblTeamName.TabIndex = 3;
            this.lblTeamName.Text = "团队名称：";
            //
            // cmbTeams
            //
            this.cmbTeams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTeams.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbTeams.FormattingEnabled = true;
            this.cmbTeams.Location = new System.Drawing.Point(124, 14);
            this.cmbTeams.Margin = new System.Windows.Forms.Padding(2);
            this.cmbTeams.Name = "cmbTeams";
            this.cmbTeams.Size = new System.Drawing.Size(216, 30);
            this.cmbTeams.TabIndex = 2;
            this.cmbTeams.SelectedIndexChanged += new System.EventHandler(this.cmbTeams_SelectedIndexChanged);
            //
            // panel2
            //
            this.panel2.Controls.Add(this.dgvBosses);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 54);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(997, 870);
            this.panel2.TabIndex = 5;
            //
            // dgvBosses
            //
            this.dgvBosses.AllowUserToAddRows = false;
            this.dgvBosses.AllowUserToResizeRows = false;
            this.dgvBosses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBosses.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvBosses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBosses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBossName,
            this.colKiller,
            this.colRefreshTime,
            this.colRemainTime,
            this.colBossId,
            this.colMode});
            this.dgvBosses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBosses.Location = new System.Drawing.Point(0, 0);
            this.dgvBosses.Margin = new System.Windows.Forms.Padding(2, 15, 2, 15);
            this.dgvBosses.Name = "dgvBosses";
            this.dgvBosses.ReadOnly = true;
            this.dgvBosses.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBosses.RowHeadersVisible = false;
            this.dgvBosses.RowHeadersWidth = 62;
            this.dgvBosses.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvBosses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBosses.Size = new System.Drawing.Size(997, 870);
            this.dgvBosses.TabIndex = 3;
            this.dgvBosses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBosses_CellDoubleClick);
            this.dgvBosses.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBosses_CellMouseEnter);
            this.dgvBosses.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBosses_CellMouseLeave);
            //
            // colBossName
            //
            this.colBossName.HeaderText = "BOSS名称";
            this.colBossName.MinimumWidth = 8;
            this.colBossName.Name = "colBossName";
            this.colBossName.ReadOnly = true;
            //
            // colKiller
            //
            this.colKiller.HeaderText = "击杀者";
            this.colKiller.MinimumWidth = 8;
            this.colKiller.Name = "colKiller";
            this.colKiller.ReadOnly = true;
            //
            // colRefreshTime
            //
            this.colRefreshTime.HeaderText = "刷新时间";
            this.colRefreshTime.MinimumWidth = 8;
            this.colRefreshTime.Name = "colRefreshTime";
            this.colRefreshTime.ReadOnly = true;
            //
            // colRemainTime
            //
            this.colRemainTime.HeaderText = "剩余时间";
            this.colRemainTime.MinimumWidth = 8;
            this.colRemainTime.Name = "colRemainTime";
            this.colRemainTime.ReadOnly = true;
            //
            // colBossId
            //
            this.colBossId.HeaderText = "ID";
            this.colBossId.MinimumWidth = 8;
            this.colBossId.Name = "colBossId";
            this.colBossId.ReadOnly = true;
            this.colBossId.Visible = false;
            //
            // colMode
            //
            this.colMode.HeaderText = "模式";
            this.colMode.MinimumWidth = 8;
            this.colMode.Name = "colMode";
            this.colMode.ReadOnly = true;
            this.colMode.Visible = false;
            //
            // BossListForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(997, 953);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "BossListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.BossListForm_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBosses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
