using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using G_EchoDownloader.App_Code;
using MySqlConnector;
using Xunit;

// Forms crash Mono when tests run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace G_EchoDownloader.Tests
{
    /// <summary>A test that starts from an empty Vehicles and History and the seeded settings row.</summary>
    public abstract class DbTest
    {
        protected DbTest()
        {
            Db.Reset();
        }
    }

    /// <summary>The program's database, reached with the program's own connection string.</summary>
    static class Db
    {
        /// <summary>
        /// Mono's settings provider finds no config file where there is no entry assembly, as under
        /// the test host, so the test assembly's config (the program's App.config) is handed to it.
        /// </summary>
        static Db()
        {
            ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/G_EchoDownloader.Properties.Settings");
            foreach (SettingElement setting in section.Settings)
            {
                Properties.Settings.Default[setting.Name] = setting.Value.ValueXml.InnerText;
            }
        }

        /// <summary>Empties Vehicles and History and puts the settings row back to its seeded values.</summary>
        public static void Reset()
        {
            Exec("DELETE FROM History; DELETE FROM Vehicles; UPDATE Settings SET ClientID = 1, ClientName = 'Local Client', " +
                "GroupName = '', PinCodeBT = '', PinCodeRF = '', EnableDetailedLog = 0, EnableBT = 0, EnableRF = 1, UploadIntervalSeconds = 300");
        }

        public static DataTable Query(string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (MySqlConnection con = new MySqlConnection(SQL.con))
            {
                new MySqlDataAdapter(Command(con, sql, values)).Fill(dt);
            }
            return dt;
        }

        public static void Exec(string sql, params object[] values)
        {
            using (MySqlConnection con = new MySqlConnection(SQL.con))
            {
                con.Open();
                Command(con, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>values are bound to @p0, @p1, …</summary>
        private static MySqlCommand Command(MySqlConnection con, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }
    }

    /// <summary>Reaches the forms' own controls and handlers, as a user's clicks do.</summary>
    static class Ui
    {
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Calls a handler; an exception that it throws comes out as itself.</summary>
        public static void Click(object form, string handler)
        {
            try
            {
                form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Shows a form as the program would and lets it load.</summary>
        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Acts on the next dialog of type T once it is shown, e.g. to close it with a result.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
        }
    }

    static class Repo
    {
        /// <summary>A path under the repository's root, found above the test assembly.</summary>
        public static string Path(string relative)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(System.IO.Path.Combine(dir.FullName, "README.md"))) dir = dir.Parent;
            return System.IO.Path.Combine(dir.FullName, relative);
        }
    }
}
