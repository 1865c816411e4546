namespace G_EchoDownloader.WSLocal {
    using System.CodeDom.Compiler;
    using System.Data;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System;
    using System.Xml.Serialization;




[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSLocal.ServiceSoap")]
public interface ServiceSoap {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Departure", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse Departure(G_EchoDownloader.WSLocal.DepartureRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Arrival", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse Arrival(G_EchoDownloader.WSLocal.ArrivalRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Breadcrumb", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse Breadcrumb(G_EchoDownloader.WSLocal.BreadCrumbRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PowerUp", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse PowerUp(G_EchoDownloader.WSLocal.PowerUpRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GPSLost", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse GPSLost(G_EchoDownloader.WSLocal.GPSLostRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GPSFound", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse GPSFound(G_EchoDownloader.WSLocal.GPSFoundRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StopIdle", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse StopIdle(G_EchoDownloader.WSLocal.StopIdleRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OverSpeed", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse OverSpeed(G_EchoDownloader.WSLocal.OverSpeedRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddVehicleToWeb", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse AddVehicleToWeb(G_EchoDownloader.WSLocal.AddVehicleToWeb rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetVehicleGroups", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    System.Data.DataTable GetVehicleGroups(G_EchoDownloader.WSLocal.GetVehicleGroups rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Login", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    string[] Login(G_EchoDownloader.WSLocal.Login rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CustomEvent", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse CustomEvent(G_EchoDownloader.WSLocal.EventRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchRecords", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    System.Data.DataSet BatchRecords(G_EchoDownloader.WSLocal.BatchRecords rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNameChanges", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    System.Data.DataSet GetNameChanges(G_EchoDownloader.WSLocal.GetNameChanges rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AntennaFault", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse AntennaFault(G_EchoDownloader.WSLocal.AntennaFaultRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KOS", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse KOS(G_EchoDownloader.WSLocal.KOSRecord rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckVehicleExists", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    G_EchoDownloader.WSLocal.GPSResponse CheckVehicleExists(G_EchoDownloader.WSLocal.CheckVehicleExists rec);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClearSQLConnectionPool", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    bool ClearSQLConnectionPool();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckForUpdate", ReplyAction="*")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GPSRecord))]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    string CheckForUpdate(G_EchoDownloader.WSLocal.CheckForUpdate rec);
}
}
