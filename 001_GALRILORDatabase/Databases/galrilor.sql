-- Seed of Databases/galrilor.db3 (after schema.sql): a firing order for every cylinder count the
-- "Number of Cylinders" option offers (1-6, 8, 10, 12), and one sample preset wizard script.
INSERT INTO FiringOrders (CylinderCount, FiringOrderString, CanCustomize) VALUES
 (1,'1',0),(2,'1-2',0),(3,'1-2-3',0),(4,'1-3-4-2',0),(5,'1-2-4-5-3',0),(6,'1-5-3-6-2-4',0),
 (8,'1-8-4-3-6-5-7-2',0),(10,'1-10-9-4-3-6-5-8-7-2',0),(12,'1-7-5-11-3-9-6-12-2-8-4-10',0);
INSERT INTO InfinityTunerWizardScripts (WizardType, Name, Description, Scripts) VALUES
 ('Basic','Sample 4 Cylinder','Sample preset: an engine with four cylinders.',
  '{"scope":{},"data":{"Number of Cylinders":"4"}}');
