namespace G_EchoDownloader.WS {
    using System.CodeDom.Compiler;
    using System.Data;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System;
    using System.Xml.Serialization;




[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="WS.ServiceSoap")]
public interface ServiceSoap {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Departure", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse Departure(G_EchoDownloader.WS.DepartureRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Arrival", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse Arrival(G_EchoDownloader.WS.ArrivalRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Breadcrumb", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse Breadcrumb(G_EchoDownloader.WS.BreadCrumbRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PowerUp", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse PowerUp(G_EchoDownloader.WS.PowerUpRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GPSLost", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse GPSLost(G_EchoDownloader.WS.GPSLostRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GPSFound", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse GPSFound(G_EchoDownloader.WS.GPSFoundRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StopIdle", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse StopIdle(G_EchoDownloader.WS.StopIdleRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OverSpeed", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse OverSpeed(G_EchoDownloader.WS.OverSpeedRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddVehicleToWeb", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse AddVehicleToWeb(G_EchoDownloader.WS.AddVehicleToWeb rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetVehicleGroups", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    System.Data.DataTable GetVehicleGroups(G_EchoDownloader.WS.GetVehicleGroups rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Login", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    string[] Login(G_EchoDownloader.WS.Login rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CustomEvent", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse CustomEvent(G_EchoDownloader.WS.EventRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchRecords", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    System.Data.DataSet BatchRecords(G_EchoDownloader.WS.BatchRecords rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNameChanges", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    System.Data.DataSet GetNameChanges(G_EchoDownloader.WS.GetNameChanges rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AntennaFault", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse AntennaFault(G_EchoDownloader.WS.AntennaFaultRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KOS", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse KOS(G_EchoDownloader.WS.KOSRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckVehicleExists", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse CheckVehicleExists(G_EchoDownloader.WS.CheckVehicleExists rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClearSQLConnectionPool", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    bool ClearSQLConnectionPool();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckForUpdate", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    string CheckForUpdate(G_EchoDownloader.WS.CheckForUpdate rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReportVersion", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WS.GPSResponse ReportVersion(G_EchoDownloader.WS.ReportVersion rec);
}
}
