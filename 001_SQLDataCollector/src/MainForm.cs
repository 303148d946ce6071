/*
 * Records one usage event as a row in a MySQL table and then closes the form. The constructor
 * joins the command-line arguments from index 1 onward with spaces, splits the result on '&', and
 * passes up to three of the pieces to SendFullData as app name, function and data. SendFullData
 * adds the local date and time and the machine's public IP to those fields, builds a parameterized
 * INSERT, and runs it. It returns a status code, which the constructor ignores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace SQLDataCollector
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each connection setting read from AppSettings falls back to the literal after ?? when
        /// its key is missing.
        /// </summary>
        string ServerIP = System.Configuration.ConfigurationManager.AppSettings["ServerIP"] ?? "analytics.collector.example";

        string UserId = System.Configuration.ConfigurationManager.AppSettings["UserId"] ?? "<db-user>";
        string Password = System.Configuration.ConfigurationManager.AppSettings["Password"] ?? "<db-password>";
        string DatabaseName = "swanalytics";
        string TableName = "swAnalyticsTable";

        /// <summary>
        /// EntryNames lists the column names and Values holds the row; the two are matched by
        /// index.
        /// </summary>
        List<string> EntryNames = new List<string>();
        List<string> Values = new List<string>();
        string OutputText = "";
        bool FirstTimeFlag = true;

        public MainForm(string[] arguments)
        {
            InitializeComponent();

            // arguments[0] is skipped. For example, args {"x","&App&Run&42"} give AllText
            // "&App&Run&42 ", which splits into ["","App","Run","42 "]. That call is
            // SendFullData("App","Run","42 "), so split[0] is dropped and the last field keeps a
            // trailing space.
            if (arguments.Count() > 1)
            {
                string AllText = "";
                for (int i = 1; i < arguments.Count(); i++)
                {
                    AllText += arguments[i] + " ";
                }
                string[] split = AllText.Split('&');
                // Missing trailing fields become empty strings. If the text has no '&' (one
                // piece), nothing is sent.
                if (split.Count() > 3)
                {
                    SendFullData(split[1], split[2], split[3]);
                }
                else
                    if(split.Count() > 2)
                    {
                        SendFullData(split[1], split[2], "");
                    }else
                        if(split.Count() > 1)
                        {
                            SendFullData(split[1], "", "");
                        }
            }
            // Close runs whether or not anything was sent.
            this.Close();
        }

        private int SendFullData(string AppName, string Function, string Data)
        {
            // EntryNames is a field, so the flag keeps a second call from adding the six column
            // names again.
            if (FirstTimeFlag)
            {
                EntryNames.Add("Date");
                EntryNames.Add("Time");
                EntryNames.Add("IPaddress");
                EntryNames.Add("AppName");
                EntryNames.Add("Function");
                EntryNames.Add("AdditionalData");
                FirstTimeFlag = false;
            }
            Values = new List<string>();
            System.DateTime now = System.DateTime.Now;
            // Month, day and time parts are not zero-padded; for example, 9:05:07 becomes
            // "9:5:7.000000".
            string DateValue = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString();
            Values.Add(DateValue);
            string TimeValue = now.Hour.ToString() + ":" + now.Minute.ToString() + ":" + now.Second.ToString() + ".000000";
            Values.Add(TimeValue);
            string ip = "0.0.0.0";
            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                    ip = client.DownloadString("https://api.ipify.org");
            }
            catch (Exception)
            { 
            
            }
            Values.Add(ip);
            Values.Add(AppName);
            Values.Add(Function);
            Values.Add(Data);
            // The statement uses six column names and six placeholders: "(Date,...,AdditionalData)
            // values (@value0,...,@value5)".
            OutputText = "Insert into " + TableName + " (";
            int j;
            for (j = 0; j < EntryNames.Count - 1; j++)
            {
                OutputText += EntryNames[j]+",";
            }
            OutputText += EntryNames[EntryNames.Count - 1] + ") values (";
            for (j = 0; j < Values.Count - 1; j++)
            {
                OutputText += "@value" + j + ",";
            }
            OutputText += "@value" + (Values.Count - 1) + ")";
            // SslMode=Preferred uses TLS when the server offers it and falls back to an
            // unencrypted connection otherwise.
            string ConnectionString = "Server=" + ServerIP + ";Uid=" + UserId + ";pwd=" + Password + ";Database=" + DatabaseName + ";SslMode=Preferred";
            MySqlConnection Connection = new MySqlConnection(ConnectionString);
            try
            {
                if (Connection.State != System.Data.ConnectionState.Open)
                {
                    Connection.Open();
                }
            }
            catch (Exception)
            {
                // -1 means the connection could not be opened.
                return -1;
            }
            MySqlCommand Command = new MySqlCommand();
            Command.Connection = Connection;
            Command.CommandText = OutputText;
            // Parameter names are built with the same index j as the placeholders, so each @valueN
            // is bound to Values[N].
            for (j = 0; j < Values.Count; j++)
            {
                Command.Parameters.AddWithValue("@value" + j, Values[j]);
            }

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (MySqlException)
            { 
                Command.Dispose();
                Connection.Close();
                // -2 means the insert failed; -3 and -4 below mean cleanup failed after a
                // successful insert.
                return -2;
            }
            
            try
            {
                Command.Dispose();
            }
            catch (MySqlException)
            {
                return -3;
            }
            // close connection
            try
            {
                if (Connection.State != System.Data.ConnectionState.Closed)
                {
                    Connection.Close();
                }
            }
            catch (MySqlException)
            {
                return -4;
            }
            // 1 means succeeded
            return 1;
        }

    }
}
