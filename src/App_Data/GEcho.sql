-- Schema of the program's local database, GEcho, for MariaDB. Loaded by stubs/start-mariadb.sh.
CREATE TABLE LU_Vehicletype (
  VehicleTypeID INT NOT NULL PRIMARY KEY,
  VehicleType VARCHAR(50) NOT NULL
);
INSERT INTO LU_Vehicletype (VehicleTypeID, VehicleType) VALUES (4, 'G4'), (8, 'G5');

CREATE TABLE Vehicles (
  VehicleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NULL,
  Serial VARCHAR(200) NOT NULL,
  RFAddress VARCHAR(200) NULL,
  LastDownload DATETIME NULL,
  ExistsOnline INT NOT NULL DEFAULT 0,
  VehicleType INT NULL,
  BD_ADDR_LAP INT NULL,
  BD_ADDR_UAP INT NULL,
  BD_ADDR_NAP INT NULL
);

-- CanUpload: 0 waiting for spSetUploadFlags, 1 ready to send, -1 sent.
CREATE TABLE History (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Serial VARCHAR(200) NOT NULL,
  SampleTime DATETIME NULL,
  Latitude DOUBLE NULL,
  Longitude DOUBLE NULL,
  EventType INT NULL,
  EventState INT NULL,
  Heading INT NULL,
  Speed INT NULL,
  Miles DECIMAL(18, 2) NULL,
  StopIdle INT NULL,
  CanUpload INT NOT NULL DEFAULT 0,
  FlagNoIgnition INT NOT NULL DEFAULT 0,
  FlagNoGPS INT NOT NULL DEFAULT 0,
  FlagNoANT INT NOT NULL DEFAULT 0,
  FlagWeakSig INT NOT NULL DEFAULT 0
);

-- One row: the client, its branch (GroupName) and the program's settings.
CREATE TABLE Settings (
  ClientID INT NOT NULL,
  ClientName VARCHAR(200) NOT NULL,
  GroupName VARCHAR(200) NOT NULL DEFAULT '',
  PinCodeBT VARCHAR(50) NOT NULL DEFAULT '',
  PinCodeRF VARCHAR(50) NOT NULL DEFAULT '',
  EnableDetailedLog INT NOT NULL DEFAULT 0,
  EnableBT INT NOT NULL DEFAULT 0,
  EnableRF INT NOT NULL DEFAULT 1,
  UploadIntervalSeconds INT NOT NULL DEFAULT 300
);
INSERT INTO Settings (ClientID, ClientName) VALUES (1, 'Local Client');

DELIMITER //

-- A parameter hides a column of the same name, so columns are qualified where both could be meant.
CREATE PROCEDURE spInsertHistory(IN Serial VARCHAR(200), IN SampleTime DATETIME, IN Latitude DOUBLE,
  IN Longitude DOUBLE, IN EventType INT, IN EventState INT, IN Heading INT, IN Speed INT,
  IN Miles DECIMAL(18, 2), IN StopIdle INT, IN CanUpload INT, IN FlagNoIgnition INT, IN FlagNoGPS INT,
  IN FlagNoANT INT, IN FlagWeakSig INT)
BEGIN
  INSERT INTO History (Serial, SampleTime, Latitude, Longitude, EventType, EventState, Heading, Speed,
    Miles, StopIdle, CanUpload, FlagNoIgnition, FlagNoGPS, FlagNoANT, FlagWeakSig)
  VALUES (Serial, SampleTime, Latitude, Longitude, EventType, EventState, Heading, Speed, Miles, StopIdle,
    IFNULL(CanUpload, 0), IFNULL(FlagNoIgnition, 0), IFNULL(FlagNoGPS, 0), IFNULL(FlagNoANT, 0),
    IFNULL(FlagWeakSig, 0));
END//

CREATE PROCEDURE spInsertEvent(IN Serial VARCHAR(200), IN SampleTime DATETIME, IN Latitude DOUBLE,
  IN Longitude DOUBLE, IN EventType INT, IN EventState INT, IN CanUpload INT, IN FlagNoIgnition INT,
  IN FlagNoGPS INT, IN FlagNoANT INT, IN FlagWeakSig INT)
BEGIN
  INSERT INTO History (Serial, SampleTime, Latitude, Longitude, EventType, EventState, CanUpload,
    FlagNoIgnition, FlagNoGPS, FlagNoANT, FlagWeakSig)
  VALUES (Serial, SampleTime, Latitude, Longitude, EventType, EventState, IFNULL(CanUpload, 0),
    IFNULL(FlagNoIgnition, 0), IFNULL(FlagNoGPS, 0), IFNULL(FlagNoANT, 0), IFNULL(FlagWeakSig, 0));
END//

-- Marks the serial's waiting rows ready to send.
CREATE PROCEDURE spSetUploadFlags(IN Serial VARCHAR(200))
BEGIN
  UPDATE History h SET h.CanUpload = 1 WHERE h.Serial = Serial AND h.CanUpload = 0;
END//

CREATE PROCEDURE spAddVehicleBT(IN BTSerialNumber VARCHAR(200), IN LAP INT, IN UAP INT, IN NAP INT)
BEGIN
  INSERT INTO Vehicles (Serial, VehicleType, ExistsOnline, BD_ADDR_LAP, BD_ADDR_UAP, BD_ADDR_NAP)
  VALUES (BTSerialNumber, 4, 0, LAP, UAP, NAP);
  SELECT ROW_COUNT();
END//

CREATE PROCEDURE spAddVehicleRF(IN Serial VARCHAR(200), IN RFAddress VARCHAR(200))
BEGIN
  INSERT INTO Vehicles (Serial, RFAddress, VehicleType, ExistsOnline) VALUES (Serial, RFAddress, 8, 0);
  SELECT ROW_COUNT();
END//

CREATE PROCEDURE spGetVehicleRFAddress(IN VehicleID INT)
BEGIN
  SELECT v.RFAddress FROM Vehicles v WHERE v.VehicleID = VehicleID;
END//

CREATE PROCEDURE spCheckVehicleExistsBT(IN LAP INT, IN UAP INT, IN NAP INT)
BEGIN
  SELECT IF(EXISTS(SELECT 1 FROM Vehicles v
    WHERE v.BD_ADDR_LAP = LAP AND v.BD_ADDR_UAP = UAP AND v.BD_ADDR_NAP = NAP), 1, 0);
END//

-- The Bluetooth device address as six hex pairs, NAP then UAP then LAP; NULL where a part is missing.
CREATE FUNCTION tmi_fmt_BD_ADDR(LAP INT, UAP INT, NAP INT) RETURNS VARCHAR(17) DETERMINISTIC
BEGIN
  DECLARE hex VARCHAR(12) DEFAULT CONCAT(LPAD(HEX(NAP), 4, '0'), LPAD(HEX(UAP), 2, '0'), LPAD(HEX(LAP), 6, '0'));
  IF hex IS NULL THEN RETURN NULL; END IF;
  RETURN CONCAT_WS(':', SUBSTR(hex, 1, 2), SUBSTR(hex, 3, 2), SUBSTR(hex, 5, 2), SUBSTR(hex, 7, 2),
    SUBSTR(hex, 9, 2), SUBSTR(hex, 11, 2));
END//

DELIMITER ;
