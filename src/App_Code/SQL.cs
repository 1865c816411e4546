namespace G_EchoDownloader.App_Code
{
    /// <summary>
    /// The connection string that every DAL opens its connections with.
    /// </summary>
    class SQL
    {
        public static string con = Properties.Settings.Default.GEchoConnectionString;
    }
}
