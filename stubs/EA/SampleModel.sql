-- Sample EA model for the EA stand-in: EA's tables with the columns the add-in and the stand-in use,
-- and a small model. Make a model file with: sqlite3 sample.eap < stubs/EA/SampleModel.sql
CREATE TABLE t_package (Package_ID INTEGER PRIMARY KEY, Name TEXT, Parent_ID INTEGER DEFAULT 0, ea_guid TEXT,
  IsControlled INTEGER DEFAULT 0, XMLPath TEXT, PackageFlags TEXT);
CREATE TABLE t_object (Object_ID INTEGER PRIMARY KEY, Object_Type TEXT, Name TEXT, Package_ID INTEGER,
  ParentID INTEGER DEFAULT 0, ea_guid TEXT, PDATA1 TEXT, Locked INTEGER DEFAULT 0);
CREATE TABLE t_diagram (Diagram_ID INTEGER PRIMARY KEY, Package_ID INTEGER, ParentID INTEGER DEFAULT 0,
  Diagram_Type TEXT, Name TEXT, ea_guid TEXT);
CREATE TABLE t_diagramobjects (Instance_ID INTEGER PRIMARY KEY, Diagram_ID INTEGER, Object_ID INTEGER, ObjectStyle TEXT);
CREATE TABLE t_connector (Connector_ID INTEGER PRIMARY KEY, Name TEXT, Connector_Type TEXT,
  Start_Object_ID INTEGER, End_Object_ID INTEGER, DiagramID INTEGER DEFAULT 0, ea_guid TEXT);
CREATE TABLE t_attribute (ID INTEGER PRIMARY KEY, Object_ID INTEGER, Name TEXT, Type TEXT, ea_guid TEXT);
CREATE TABLE t_operation (OperationID INTEGER PRIMARY KEY, Object_ID INTEGER, Name TEXT, Type TEXT, ea_guid TEXT);
CREATE TABLE t_genopt (AppliesTo TEXT, [Option] TEXT);

INSERT INTO t_package VALUES
  (1, 'Model', 0, '{10000000-0000-0000-0000-000000000001}', 0, NULL, NULL),
  (2, 'Domain', 1, '{10000000-0000-0000-0000-000000000002}', -1, 'Domain.xml', 'VCCFG=SVN;CRC=4711;isModel=0'),
  (3, 'Orders', 2, '{10000000-0000-0000-0000-000000000003}', 1, 'Orders.xml', 'CRC=815;VCCFG=SVN'),
  (4, 'Shared', 1, '{10000000-0000-0000-0000-000000000004}', 0, NULL, 'isModel=0');

INSERT INTO t_object VALUES
  (1, 'Class', 'Order', 3, 0, '{20000000-0000-0000-0000-000000000001}', NULL, 0),
  (2, 'Class', 'OrderLine', 3, 0, '{20000000-0000-0000-0000-000000000002}', NULL, 0),
  (3, 'Class', 'Customer', 2, 0, '{20000000-0000-0000-0000-000000000003}', NULL, 0),
  (4, 'Class', 'Address', 2, 3, '{20000000-0000-0000-0000-000000000004}', NULL, 0),
  (5, 'Actor', 'Clerk', 4, 0, '{20000000-0000-0000-0000-000000000005}', NULL, 0),
  (6, 'Package', 'Domain', 1, 0, '{10000000-0000-0000-0000-000000000002}', '2', 1),
  (7, 'Package', 'Orders', 2, 0, '{10000000-0000-0000-0000-000000000003}', '3', 1),
  (8, 'Package', 'Shared', 1, 0, '{10000000-0000-0000-0000-000000000004}', '4', 0);

INSERT INTO t_diagram VALUES
  (1, 3, 0, 'Logical', 'Order Overview', '{30000000-0000-0000-0000-000000000001}'),
  (2, 2, 0, 'Logical', 'Domain Model', '{30000000-0000-0000-0000-000000000002}'),
  (3, 2, 3, 'Component', 'Customer Parts', '{30000000-0000-0000-0000-000000000003}');

INSERT INTO t_diagramobjects VALUES
  (1, 1, 1, 'DUID=A1;BCol=255;LWth=2;'),
  (2, 1, 2, 'DUID=A2;BCol=65280;'),
  (3, 2, 3, 'DUID=B1;BCol=255;');

INSERT INTO t_connector VALUES
  (1, 'lines', 'Aggregation', 1, 2, 1, '{40000000-0000-0000-0000-000000000001}'),
  (2, 'places', 'Association', 3, 1, 0, '{40000000-0000-0000-0000-000000000002}');

INSERT INTO t_attribute VALUES
  (1, 1, 'number', 'int', '{50000000-0000-0000-0000-000000000001}'),
  (2, 2, 'quantity', 'int', '{50000000-0000-0000-0000-000000000002}'),
  (3, 3, 'name', 'string', '{50000000-0000-0000-0000-000000000003}');

INSERT INTO t_operation VALUES
  (1, 1, 'total', 'decimal', '{60000000-0000-0000-0000-000000000001}'),
  (2, 3, 'name', 'string', '{60000000-0000-0000-0000-000000000002}');

INSERT INTO t_genopt VALUES
  ('VCConfigs', '<VCConfigs><VCConfig id="SVN" type="Subversion" path="/work/svn"/></VCConfigs>');
