/*
 * xUnit tests that drive the real forms against a local Python server. The constructor starts that
 * server on the port taken from HttpHelper.API_API and waits until it accepts connections; Dispose
 * closes every open form and stops the server. Helpers reach private controls by reflection, press
 * buttons with PerformClick, and use WithDialog to catch message boxes and dialogs that would
 * otherwise block. Tests run one at a time because they share one port and the application's
 * open-forms list.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BossTimerClient.Tests
{
    /// <summary>
    /// Each test starts a fresh stand-in server (stubs/server.py) at the address that App.config
    /// gives HttpHelper, so the seeded due times count from the test's own start.
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// Started per test in the constructor. One test kills it early to see what HttpPost
        /// returns without a server.
        /// </summary>
        private readonly Process server;

        public ClientTests()
        {
            int port = new Uri(HttpHelper.API_API).Port;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the first ancestor that holds stubs.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // Points ALSA at the config under stubs, for the sound the forms play in this process.
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(dir, "stubs", "asound.conf"));
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "server.py") + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Reading stderr asynchronously keeps its pipe from filling and stalling the server.
            server.BeginErrorReadLine();
            // Tries a TCP connect every 50 ms. The filter lets attempts 0 to 99 retry, about five
            // seconds in all, and then the SocketException escapes and setup fails.
            for (int i = 0; ; i++)
            {
                try
                {
                    // A connection that opens and is disposed at once proves the listener is up.
                    using (new TcpClient("127.0.0.1", port)) break;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(50);
                }
            }
        }

        public void Dispose()
        {
            // Copied to an array first, because closing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
            // The guard covers the test that has already killed the server. WaitForExit keeps the
            // next test from starting its server while this one still runs.
            if (!server.HasExited)
            {
                server.Kill();
            }
            server.WaitForExit();
        }

        private static object Field(object o, string name)
        {
            // Finds only private fields declared on the object's runtime type, not base-class
            // privates.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Runs act; the first form that opens meanwhile (a MessageBox or a dialog) is handed to
        /// handle inside its own modal loop. Returns that form, or null when none opened.
        /// </summary>
        private static Form WithDialog(Action act, Action<Form> handle)
        {
            // Forms already open are excluded, so only a newly shown one counts.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Form opened = null;
            // A WinForms timer ticks on the UI thread, including inside the nested loop that a
            // MessageBox or ShowDialog runs. That lets handle act while act is still blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Visible is required, so a form that exists but is not yet shown is skipped.
                opened = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                if (opened != null)
                {
                    // Stopped before handle, so no second tick fires while handle pumps messages.
                    timer.Stop();
                    handle(opened);
                }
            };
            timer.Start();
            act();
            timer.Stop();
            return opened;
        }

        private static string MessageOf(Form box)
        {
            return (string)Field(box, "msgbox_text");
        }

        private static Form ClickLogin(LoginForm login, string account, string password)
        {
            ((TextBox)Field(login, "txtAccount")).Text = account;
            ((TextBox)Field(login, "txtPassword")).Text = password;
            // Whatever opens is closed. A failed sign-in returns its message box; null means no
            // box appeared.
            return WithDialog(((Button)Field(login, "btnLogin")).PerformClick, f => f.Close());
        }

        /// <summary>Signs in and opens the boss list with what the sign-in gave, as Program does.</summary>
        private static BossListForm OpenList(string account, string password)
        {
            LoginForm login = new LoginForm();
            login.Show();
            Assert.Null(ClickLogin(login, account, password));
            // Token and OpenId stay readable after Close.
            login.Close();
            BossListForm list = new BossListForm(login.Token, login.OpenId);
            // Loading the list must raise no message box; any that does is closed and fails the
            // assertion.
            Assert.Null(WithDialog(list.Show, f => f.Close()));
            return list;
        }

        private static DataGridView Grid(BossListForm list)
        {
            return (DataGridView)Field(list, "dgvBosses");
        }

        private static void AssertRow(DataGridViewRow row, string name, string killer, string timePattern, Color colour)
        {
            // Cell 0 is the name, 1 the killer, and 3 the remaining or overdue text joined to the
            // interval by a bar. Cell 2 is checked only in the double-click test.
            Assert.Equal(name, row.Cells[0].Value);
            Assert.Equal(killer, row.Cells[1].Value);
            Assert.Matches(timePattern, (string)row.Cells[3].Value);
            Assert.Equal(colour, row.DefaultCellStyle.ForeColor);
        }

        private static Form DoubleClickRow(BossListForm list, int row, Action<Form> handle)
        {
            // OnCellDoubleClick is protected, so reflection raises CellDoubleClick without mouse
            // input.
            MethodInfo onDoubleClick = typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            return WithDialog(() => onDoubleClick.Invoke(Grid(list), new object[] { new DataGridViewCellEventArgs(0, row) }), handle);
        }

        [Fact]
        public void SignInStaysOpenOnWrongPasswordAndGivesTokenOnRightOne()
        {
            LoginForm login = new LoginForm();
            login.Show();
            // A wrong password must show the server's message after the failure prefix, leave
            // DialogResult unset and leave Token null.
            Assert.Equal("登录失败：账号或密码错误", MessageOf(ClickLogin(login, "alice", "wrong")));
            Assert.Equal(DialogResult.None, login.DialogResult);
            Assert.Null(login.Token);

            Assert.Null(ClickLogin(login, "alice", "alice123"));
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Matches("^[0-9a-f]{32}$", login.Token);
            Assert.Equal("openid-alice", login.OpenId);
        }

        [Fact]
        public void ListShowsFirstTeamInBandOrderWithColoursAndTimes()
        {
            BossListForm list = OpenList("alice", "alice123");
            ComboBox teams = (ComboBox)Field(list, "cmbTeams");
            Assert.Equal(new[] { "烈焰公会", "寒冰公会" }, teams.Items.Cast<string>());
            Assert.Equal(0, teams.SelectedIndex);
            Assert.Equal("10 分钟", ((ComboBox)Field(list, "cmbAlertMin")).SelectedItem);

            DataGridView grid = Grid(list);
            // Expected per seeded state with 10 alert minutes: due in 5 minutes is red, in 30
            // gold, in 90 uncoloured, 5 minutes overdue green, and a boss never killed keeps the
            // grid's default colour. \d+ absorbs the seconds that pass during the test.
            Assert.Equal(5, grid.Rows.Count);
            AssertRow(grid.Rows[0], "熔岩巨人", "爱丽丝", @"^剩余 5分\d+秒\|60分钟$", Color.Red);
            AssertRow(grid.Rows[1], "炎魔", "鲍勃", @"^剩余 30分\d+秒\|60分钟$", Color.Gold);
            AssertRow(grid.Rows[2], "火元素", "爱丽丝", @"^剩余 1时30分\|60分钟$", Color.Empty);
            AssertRow(grid.Rows[3], "烈焰领主", "鲍勃", @"^超时 5分\d+秒\|60分钟$", Color.Green);
            AssertRow(grid.Rows[4], "火龙", "无", @"^超时未击杀\|60分钟$", grid.DefaultCellStyle.ForeColor);
        }

        [Fact]
        public void SwitchingTeamLoadsItsBossesWithItsAlertMinutes()
        {
            BossListForm list = OpenList("alice", "alice123");
            ((ComboBox)Field(list, "cmbTeams")).SelectedIndex = 1;
            // Each team carries its own alert minutes, applied when it is selected.
            Assert.Equal("5 分钟", ((ComboBox)Field(list, "cmbAlertMin")).SelectedItem);

            DataGridView grid = Grid(list);
            Assert.Equal(2, grid.Rows.Count);
            // 8.5 minutes left is past a 5-minute alert, so gold, not red.
            AssertRow(grid.Rows[0], "冰霜巨龙", "爱丽丝", @"^剩余 8分\d+秒\|120分钟$", Color.Gold);
            AssertRow(grid.Rows[1], "雪人王", "无", @"^超时 10分\d+秒\|30分钟$", Color.Green);
        }

        [Fact]
        public void ChangedAlertMinutesAreStoredForTheTeam()
        {
            BossListForm list = OpenList("alice", "alice123");
            ComboBox alert = (ComboBox)Field(list, "cmbAlertMin");
            Assert.Equal(30, alert.Items.Count);
            alert.SelectedItem = "20 分钟";
            ComboBox teams = (ComboBox)Field(list, "cmbTeams");
            teams.SelectedIndex = 1;
            // Switching away and back reloads team 0's setting, proving that 20 was stored and not
            // merely left selected.
            teams.SelectedIndex = 0;
            Assert.Equal("20 分钟", alert.SelectedItem);
            list.Close();

            // A new sign-in and list still show 20, so the value outlives the closed form.
            BossListForm again = OpenList("alice", "alice123");
            Assert.Equal("20 分钟", ((ComboBox)Field(again, "cmbAlertMin")).SelectedItem);
        }

        [Fact]
        public void RefreshTimerReloadsTheList()
        {
            BossListForm list = OpenList("alice", "alice123");
            string token = (string)Field(list, "token");
            long inTwoHours = DateTimeOffset.Now.AddHours(2).ToUnixTimeMilliseconds();
            // Moves b12 two hours ahead directly on the server. The grid keeps its old rows until
            // a reload, as the next assertion checks.
            HttpHelper.HttpPost(HttpHelper.API_API, "{\"token\":\"" + token + "\",\"action\":\"updateBossTime\",\"params\":{\"bossId\":\"b12\",\"nextRefreshTime\":" + inTwoHours + "}}");
            Assert.Equal("火龙", Grid(list).Rows[4].Cells[0].Value);

            ((System.Windows.Forms.Timer)Field(list, "timerRefresh")).Interval = 100;
            // With the refresh timer at 100 ms, messages are pumped for up to five seconds until
            // the last-row boss moves to row 3, which only a reload can cause.
            Stopwatch watch = Stopwatch.StartNew();
            while (Grid(list).Rows[3].Cells[0].Value.ToString() != "火龙" && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // It is now two hours out, so it sorts after the 90-minute boss and reads 1 hour 59 as
            // seconds pass.
            AssertRow(Grid(list).Rows[3], "火龙", "爱丽丝", @"^剩余 1时59分\|60分钟$", Color.Empty);
        }

        [Fact]
        public void DoubleClickStoresKillTimeOfManualBossAndRefusesAutoBoss()
        {
            BossListForm list = OpenList("alice", "alice123");
            // Row 0 is updated automatically, so a double-click gives a message box instead of the
            // dialog.
            Assert.Equal("自动更新的Boss不支持手动更新Boss时间", MessageOf(DoubleClickRow(list, 0, f => f.Close())));

            // 火龙 is long past due; killed ten minutes ago, with a 60-minute interval it is due in 50.
            DateTime now = DateTime.Now;
            // Truncated to the whole minute so the refresh time sent matches the minute-level text
            // checked below.
            DateTime killTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(-10);
            // Runs inside the dialog's modal loop: it sets the kill time, then presses OK, which
            // posts, reloads the list and closes the dialog.
            Form dialog = DoubleClickRow(list, 4, f =>
            {
                ((DateTimePicker)Field(f, "dtpKillTime")).Value = killTime;
                ((Button)Field(f, "btnOK")).PerformClick();
            });
            Assert.IsType<UpdateTimeForm>(dialog);
            // Hidden means the update succeeded, since a failure keeps the dialog open.
            Assert.False(dialog.Visible);
            // Due in about 50 minutes, it now sorts third and is shown in gold.
            DataGridViewRow row = Grid(list).Rows[2];
            AssertRow(row, "火龙", "爱丽丝", @"^剩余 4\d分\d+秒\|60分钟$", Color.Gold);
            Assert.Equal(killTime.AddMinutes(60).ToString("yyyy-MM-dd HH:mm"), row.Cells[2].Value);
        }

        [Fact]
        public void HttpPostAnswers401ForRejectedTokenAnd500WithoutServer()
        {
            // A rejected token returns code 401 in the body rather than throwing.
            Assert.StartsWith("{\"code\":401,", HttpHelper.HttpPost(HttpHelper.API_API, "{\"token\":\"wrong\",\"action\":\"getTeams\"}"));
            server.Kill();
            server.WaitForExit();
            // With the server gone, HttpPost still returns a body, now with code 500.
            Assert.StartsWith("{\"code\":500,", HttpHelper.HttpPost(HttpHelper.API_API, "{\"token\":\"wrong\",\"action\":\"getTeams\"}"));
        }
    }
}
