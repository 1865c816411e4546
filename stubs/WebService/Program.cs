// Stand-in for the program's SOAP web service, which can't be had here. A WCF ServiceHost with
// BasicHttpBinding on the address of the program's config file, serving the operations that the
// program calls (GetVehicleGroups, GetNameChanges) from a data file of branches and units per ClientID.
// Usage: mono WebService.exe DATAFILE PROGRAM.exe
using System;
using System.Configuration;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using G_EchoDownloader.WS;

namespace WebService
{
    class Service : ServiceSoap
    {
        /// <summary>The data file: tables Branch (ClientID, GroupName) and Unit (ClientID, Serial, Name, VehicleType).</summary>
        internal static DataSet Data = new DataSet();

        public DataTable GetVehicleGroups(GetVehicleGroups rec) { return ClientRows("Branch", rec.ClientID, "Groups"); }

        public DataSet GetNameChanges(GetNameChanges rec)
        {
            DataSet changes = new DataSet("NameChanges");
            changes.Tables.Add(ClientRows("Unit", rec.ClientID, "Units"));
            return changes;
        }

        /// <summary>The client's rows of a table of the data file, without the ClientID column.</summary>
        private static DataTable ClientRows(string table, int clientID, string name)
        {
            DataTable rows = Data.Tables[table].Clone();
            rows.TableName = name;
            foreach (DataRow row in Data.Tables[table].Rows)
            {
                if (row["ClientID"].ToString() == clientID.ToString()) rows.ImportRow(row);
            }
            rows.Columns.Remove("ClientID");
            return rows;
        }

        private static Exception NotServed() { return new NotSupportedException("Not served by the stand-in web service."); }

        public GPSResponse Departure(DepartureRecord rec) { throw NotServed(); }
        public GPSResponse Arrival(ArrivalRecord rec) { throw NotServed(); }
        public GPSResponse Breadcrumb(BreadCrumbRecord rec) { throw NotServed(); }
        public GPSResponse PowerUp(PowerUpRecord rec) { throw NotServed(); }
        public GPSResponse GPSLost(GPSLostRecord rec) { throw NotServed(); }
        public GPSResponse GPSFound(GPSFoundRecord rec) { throw NotServed(); }
        public GPSResponse StopIdle(StopIdleRecord rec) { throw NotServed(); }
        public GPSResponse OverSpeed(OverSpeedRecord rec) { throw NotServed(); }
        public GPSResponse AddVehicleToWeb(AddVehicleToWeb rec) { throw NotServed(); }
        public string[] Login(Login rec) { throw NotServed(); }
        public GPSResponse CustomEvent(EventRecord rec) { throw NotServed(); }
        public DataSet BatchRecords(BatchRecords rec) { throw NotServed(); }
        public GPSResponse AntennaFault(AntennaFaultRecord rec) { throw NotServed(); }
        public GPSResponse KOS(KOSRecord rec) { throw NotServed(); }
        public GPSResponse CheckVehicleExists(CheckVehicleExists rec) { throw NotServed(); }
        public bool ClearSQLConnectionPool() { throw NotServed(); }
        public string CheckForUpdate(CheckForUpdate rec) { throw NotServed(); }
        public GPSResponse ReportVersion(ReportVersion rec) { throw NotServed(); }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            Service.Data.ReadXml(args[0]);
            Configuration config = ConfigurationManager.OpenExeConfiguration(args[1]);
            Uri address = ServiceModelSectionGroup.GetSectionGroup(config).Client.Endpoints[0].Address;
            ServiceHost host = new ServiceHost(typeof(Service));
            host.AddServiceEndpoint(typeof(ServiceSoap), new BasicHttpBinding(), address);
            host.Open();
            Console.WriteLine("Stand-in web service on " + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
