-- Seed of Databases/galrilor.db3 (after schema.sql): a firing order and "custom" for every cylinder count
-- the "Number of Cylinders" option offers (1-6, 8, 10, 12), and sample preset wizard scripts for the
-- pages of the sample model (one, "Marine Coolant Sensor", is scoped to exclude that model).
INSERT INTO FiringOrders (CylinderCount, FiringOrderString, CanCustomize) VALUES
 (1,'1',0),(2,'1-2',0),(3,'1-2-3',0),(4,'1-3-4-2',0),(5,'1-2-4-5-3',0),(6,'1-5-3-6-2-4',0),
 (8,'1-8-4-3-6-5-7-2',0),(10,'1-10-9-4-3-6-5-8-7-2',0),(12,'1-7-5-11-3-9-6-12-2-8-4-10',0),
 (1,'custom',1),(2,'custom',1),(3,'custom',1),(4,'custom',1),(5,'custom',1),(6,'custom',1),
 (8,'custom',1),(10,'custom',1),(12,'custom',1);
INSERT INTO InfinityTunerWizardScripts (WizardType, Name, Description, Scripts) VALUES
 ('Basic','Sample 4 Cylinder','Sample preset: an engine with four cylinders.',
  '{"scope":{},"data":{"Number of Cylinders":"4"}}');
INSERT INTO InfinityTunerWizardScripts (WizardType, Name, Description, Scripts) VALUES
 ('CamCrank','60 Tooth Crank','Sample preset: a 60 tooth crank wheel with more noise cancellation.',
  '{"scope":{},"data":{"Crank Teeth Count":"60","Crank Noise Cancellation":"4"}}');
INSERT INTO InfinityTunerWizardScripts (WizardType, Name, Description, Scripts) VALUES
 ('CoolantTemperature','Generic Coolant Sensor','Generic coolant temperature thermistor.',
  '{"scope":{},"data":{"Coolant Temp Calibration [C]":"Coolant_Temp_degC"}}'),
 ('CoolantTemperature','GM Coolant Sensor','GM 12146312 coolant temperature sensor.',
  '{"scope":{"only":["96-*.7101-*"]},"data":{"Coolant Temp Calibration [C]":"GM12146312_Clt_degC"}}'),
 ('CoolantTemperature','Marine Coolant Sensor','Honda 2002-06 coolant sensor, for every application but 7101.',
  '{"scope":{"except":["*-*.7101-*"]},"data":{"Coolant Temp Calibration [C]":"Honda_2002_06_Clt_degC"}}'),
 ('Engine','V8 Coil On Plug','Eight cylinders, one coil per cylinder.',
  '{"scope":{},"data":{"Number of Cylinders":"8","Ignition Type":"Sequential (Coil On Plug)"}}'),
 ('Engine','V8 Wasted Spark','Eight cylinders, one coil per pair of cylinders.',
  '{"scope":{},"data":{"Number of Cylinders":"8","Ignition Type":"Wasted Spark"}}'),
 ('InjectorFlowPrimary','550 cc/min Injectors','Primary injectors flowing 550 cc/min.',
  '{"scope":{},"data":{"Primary Injector Flow Rate":"550"}}'),
 ('InjectorFlowPrimary','1000 cc/min Injectors','Primary injectors flowing 1000 cc/min.',
  '{"scope":{},"data":{"Primary Injector Flow Rate":"1000"}}'),
 ('PropertyChange','Gasoline','Pump gasoline.',
  '{"scope":{},"data":{"Primary Injector Fuel Stoichiometric Ratio":"14.7","Primary Injector Fuel Specific Gravity":"0.75"}}'),
 ('PropertyChange','E85','85 % ethanol.',
  '{"scope":{},"data":{"Primary Injector Fuel Stoichiometric Ratio":"9.8","Primary Injector Fuel Specific Gravity":"0.78"}}'),
 ('INJECTOR','Staged Injection','Eight injectors, secondary injectors fitted.',
  '{"scope":{},"data":{"Number of Injectors":"8","Has Secondary Injectors":"True"}}'),
 ('InjectorFlow','Returnless Primary Injectors','Primary injectors on an atmospheric referenced regulator.',
  '{"scope":{},"data":{"Primary Fuel Pressure Regulator Reference":"Atmospheric Reference"}}'),
 ('SecondaryInjectorFlow','Returnless Secondary Injectors','Secondary injectors on the atmospheric referenced regulator.',
  '{"scope":{},"data":{"Primary Fuel Pressure Regulator Reference":"Atmospheric Reference"}}'),
 ('InjectorFlowSecondary','Returnless Secondary Injectors','Secondary injectors on the atmospheric referenced regulator.',
  '{"scope":{},"data":{"Primary Fuel Pressure Regulator Reference":"Atmospheric Reference"}}'),
 ('SecondaryPropertyChange','E85','85 % ethanol in the secondary injectors.',
  '{"scope":{},"data":{"Secondary Injector Fuel Stoichiometric Ratio":"9.8","Secondary Injector Fuel Specific Gravity":"0.78"}}'),
 ('MassAirflow','GM LS6 MAF','GM LS6 0-5 V mass airflow sensor.',
  '{"scope":{},"data":{"Airflow Calculation Method":"0-5V MAF","MAF Analog Calibration":"MAF_LS6"}}');
