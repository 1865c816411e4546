//------------------------------------------------------------------------------
// Proxy classes of the web service's contract (ServiceSoap.cs beside this file), in the
// generated style, with members only where the program reads or sets them.
//------------------------------------------------------------------------------
namespace G_EchoDownloader.WS {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GPSRecord : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GPSResponse : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DepartureRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ArrivalRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BreadCrumbRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PowerUpRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GPSLostRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GPSFoundRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class StopIdleRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class OverSpeedRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AddVehicleToWeb : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetVehicleGroups : object {
        
        private int clientIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ClientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Login : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EventRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BatchRecords : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetNameChanges : object {
        
        private int clientIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ClientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AntennaFaultRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class KOSRecord : GPSRecord {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CheckVehicleExists : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CheckForUpdate : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ReportVersion : object {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServiceSoapClient : System.ServiceModel.ClientBase<G_EchoDownloader.WS.ServiceSoap>, G_EchoDownloader.WS.ServiceSoap {
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public G_EchoDownloader.WS.GPSResponse Departure(G_EchoDownloader.WS.DepartureRecord rec) {
            return base.Channel.Departure(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse Arrival(G_EchoDownloader.WS.ArrivalRecord rec) {
            return base.Channel.Arrival(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse Breadcrumb(G_EchoDownloader.WS.BreadCrumbRecord rec) {
            return base.Channel.Breadcrumb(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse PowerUp(G_EchoDownloader.WS.PowerUpRecord rec) {
            return base.Channel.PowerUp(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse GPSLost(G_EchoDownloader.WS.GPSLostRecord rec) {
            return base.Channel.GPSLost(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse GPSFound(G_EchoDownloader.WS.GPSFoundRecord rec) {
            return base.Channel.GPSFound(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse StopIdle(G_EchoDownloader.WS.StopIdleRecord rec) {
            return base.Channel.StopIdle(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse OverSpeed(G_EchoDownloader.WS.OverSpeedRecord rec) {
            return base.Channel.OverSpeed(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse AddVehicleToWeb(G_EchoDownloader.WS.AddVehicleToWeb rec) {
            return base.Channel.AddVehicleToWeb(rec);
        }
        
        public System.Data.DataTable GetVehicleGroups(G_EchoDownloader.WS.GetVehicleGroups rec) {
            return base.Channel.GetVehicleGroups(rec);
        }
        
        public string[] Login(G_EchoDownloader.WS.Login rec) {
            return base.Channel.Login(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse CustomEvent(G_EchoDownloader.WS.EventRecord rec) {
            return base.Channel.CustomEvent(rec);
        }
        
        public System.Data.DataSet BatchRecords(G_EchoDownloader.WS.BatchRecords rec) {
            return base.Channel.BatchRecords(rec);
        }
        
        public System.Data.DataSet GetNameChanges(G_EchoDownloader.WS.GetNameChanges rec) {
            return base.Channel.GetNameChanges(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse AntennaFault(G_EchoDownloader.WS.AntennaFaultRecord rec) {
            return base.Channel.AntennaFault(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse KOS(G_EchoDownloader.WS.KOSRecord rec) {
            return base.Channel.KOS(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse CheckVehicleExists(G_EchoDownloader.WS.CheckVehicleExists rec) {
            return base.Channel.CheckVehicleExists(rec);
        }
        
        public bool ClearSQLConnectionPool() {
            return base.Channel.ClearSQLConnectionPool();
        }
        
        public string CheckForUpdate(G_EchoDownloader.WS.CheckForUpdate rec) {
            return base.Channel.CheckForUpdate(rec);
        }
        
        public G_EchoDownloader.WS.GPSResponse ReportVersion(G_EchoDownloader.WS.ReportVersion rec) {
            return base.Channel.ReportVersion(rec);
        }
    }
}
