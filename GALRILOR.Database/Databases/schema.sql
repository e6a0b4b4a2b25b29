-- Schema of both Databases/galrilor.db3 (vendor) and Databases/user.db3 (user): one table per
-- GALRILORDatabase table, one column per row property; enums are stored by name.
CREATE TABLE InfinityTunerWizardScripts (ID INTEGER PRIMARY KEY, WizardType TEXT NOT NULL, Name TEXT NOT NULL,
  Description TEXT, Scripts TEXT NOT NULL, UNIQUE(WizardType, Name));
CREATE TABLE FiringOrders (ID INTEGER PRIMARY KEY, CylinderCount INTEGER NOT NULL, FiringOrderString TEXT NOT NULL,
  CanCustomize INTEGER NOT NULL DEFAULT 0, UNIQUE(CylinderCount, FiringOrderString));
CREATE TABLE Sensors (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL UNIQUE, Type TEXT NOT NULL DEFAULT 'NotSpecified',
  DataType TEXT NOT NULL DEFAULT 'NotSpecified', Manufacturer TEXT NOT NULL DEFAULT 'NotSpecified',
  CarMake TEXT NOT NULL DEFAULT 'NotSpecified', IsUserDefined INTEGER NOT NULL DEFAULT 0, Data BLOB);
CREATE TABLE OBD2PIDElements (ID INTEGER PRIMARY KEY, PIDNumber INTEGER NOT NULL, StartBit INTEGER NOT NULL,
  BitLength INTEGER NOT NULL DEFAULT 8, Name TEXT, RefIsSupportedGet TEXT, RefIsWideScalerSupportedGet TEXT,
  UNIQUE(PIDNumber, StartBit));
CREATE TABLE OBD2PIDValueMappings (ID INTEGER PRIMARY KEY, PIDNumber INTEGER NOT NULL, StartBit INTEGER NOT NULL,
  Value INTEGER NOT NULL, Text TEXT, UNIQUE(PIDNumber, StartBit, Value));
CREATE TABLE DTCCodes (ID INTEGER PRIMARY KEY, Code TEXT NOT NULL UNIQUE, Description TEXT);
