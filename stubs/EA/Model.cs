// Stand-in for Enterprise Architect's automation interface (EA's model classes): each is one row of
// EA's tables as the Repository stand-in loads it, with only the members the add-in uses; Update
// writes back what the add-in sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EA
{
    public enum ObjectType
    {
        otNone,
        otElement,
        otPackage,
        otDiagram,
        otAttribute,
        otMethod
    }

    public class Collection : IEnumerable
    {
        private readonly List<object> items;

        internal Collection(IEnumerable<object> items)
        {
            this.items = items.ToList();
        }

        public short Count
        {
            get { return (short)items.Count; }
        }

        public object GetAt(short index)
        {
            return items[index];
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Element
    {
        private readonly Repository repository;

        internal Element(Repository repository, IDictionary<string, object> row)
        {
            this.repository = repository;
            ElementID = Column.Int(row, "Object_ID");
            Name = Column.Text(row, "Name");
            Type = Column.Text(row, "Object_Type");
            PackageID = Column.Int(row, "Package_ID");
            ParentID = Column.Int(row, "ParentID");
            Locked = Column.Int(row, "Locked") != 0;
        }

        public int ElementID { get; private set; }
        /// <summary>
        /// EA's Element lets Name be set, but this stub gives Name and the ids a private setter, so
        /// the add-in can only read them.
        /// </summary>
        public string Name { get; private set; }
        public string Type { get; private set; }
        public int PackageID { get; private set; }
        public int ParentID { get; private set; }
        public bool Locked { get; set; }

        /// <summary>
        /// In EA, Update is public, returns a bool and saves every changed property of the element.
        /// This stub's Update is internal, returns nothing and writes back only Locked.
        /// </summary>
        internal void Update()
        {
            repository.Command("update t_object set Locked = @p0 where Object_ID = @p1", Locked ? 1 : 0, ElementID);
        }
    }

    public class Package
    {
        private readonly Repository repository;
        private Element element;

        internal Package(Repository repository, IDictionary<string, object> row)
        {
            this.repository = repository;
            PackageID = Column.Int(row, "Package_ID");
            Name = Column.Text(row, "Name");
            ParentID = Column.Int(row, "Parent_ID");
            Flags = Column.Text(row, "PackageFlags");
            XMLPath = Column.Text(row, "XMLPath");
            IsControlled = Column.Int(row, "IsControlled") != 0;
        }

        public int PackageID { get; private set; }
        public string Name { get; private set; }
        public int ParentID { get; private set; }
        public string Flags { get; set; }
        public string XMLPath { get; set; }
        public bool IsControlled { get; set; }

        /// <summary>The package's own element: its t_object row of type Package whose PDATA1 is the package id.</summary>
        public Element Element
        {
            get
            {
                if (element == null)
                {
                    var row = repository.Rows("select * from t_object where Object_Type = 'Package' and PDATA1 = @p0",
                        PackageID.ToString()).FirstOrDefault();
                    element = row == null ? null : new Element(repository, row);
                }
                return element;
            }
        }

        public Collection Packages
        {
            get { return new Collection(repository.Rows("select * from t_package where Parent_ID = @p0", PackageID).Select(r => (object)new Package(repository, r))); }
        }

        public Collection Elements
        {
            get { return new Collection(repository.Rows("select * from t_object where Package_ID = @p0 and ParentID = 0 and Object_Type <> 'Package'", PackageID).Select(r => (object)new Element(repository, r))); }
        }

        public Collection Diagrams
        {
            get { return new Collection(repository.Rows("select * from t_diagram where Package_ID = @p0 and ParentID = 0", PackageID).Select(r => (object)new Diagram(repository, r))); }
        }

        /// <summary>Saves the package and, where the add-in loaded it, the package's element.</summary>
        public bool Update()
        {
            // EA's Package.Update saves every changed property of the package. This stub writes
            // only PackageFlags, XMLPath and IsControlled.
            repository.Command("update t_package set PackageFlags = @p0, XMLPath = @p1, IsControlled = @p2 where Package_ID = @p3",
                Flags, XMLPath, IsControlled ? 1 : 0, PackageID);
            if (element != null)
                element.Update();
            return true;
        }
    }

    public class Diagram
    {
        private readonly Repository repository;

        internal Diagram(Repository repository, IDictionary<string, object> row)
        {
            this.repository = repository;
            DiagramID = Column.Int(row, "Diagram_ID");
            Name = Column.Text(row, "Name");
            PackageID = Column.Int(row, "Package_ID");
            ParentID = Column.Int(row, "ParentID");
        }

        public int DiagramID { get; private set; }
        public string Name { get; private set; }
        public int PackageID { get; private set; }
        public int ParentID { get; private set; }

        public Collection DiagramObjects
        {
            get { return new Collection(repository.Rows("select * from t_diagramobjects where Diagram_ID = @p0", DiagramID).Select(r => (object)new DiagramObject(repository, r))); }
        }
    }

    public class DiagramObject
    {
        private readonly Repository repository;
        private readonly int instanceId;

        internal DiagramObject(Repository repository, IDictionary<string, object> row)
        {
            this.repository = repository;
            instanceId = Column.Int(row, "Instance_ID");
            Style = Column.Text(row, "ObjectStyle");
        }

        public string Style { get; set; }

        public bool Update()
        {
            // EA's DiagramObject.Update saves all of the object's changed properties. This stub
            // writes only ObjectStyle.
            repository.Command("update t_diagramobjects set ObjectStyle = @p0 where Instance_ID = @p1", Style, instanceId);
            return true;
        }
    }

    public class Connector
    {
        internal Connector(IDictionary<string, object> row)
        {
            ConnectorID = Column.Int(row, "Connector_ID");
            Name = Column.Text(row, "Name");
            DiagramID = Column.Int(row, "DiagramID");
        }

        public int ConnectorID { get; private set; }
        public string Name { get; private set; }
        public int DiagramID { get; private set; }
    }

    public class Attribute
    {
        internal Attribute(IDictionary<string, object> row)
        {
            AttributeID = Column.Int(row, "ID");
            Name = Column.Text(row, "Name");
            ParentID = Column.Int(row, "Object_ID");
        }

        public int AttributeID { get; private set; }
        public string Name { get; private set; }
        public int ParentID { get; private set; }
    }

    public class Method
    {
        internal Method(IDictionary<string, object> row)
        {
            MethodID = Column.Int(row, "OperationID");
            Name = Column.Text(row, "Name");
            ParentID = Column.Int(row, "Object_ID");
        }

        public int MethodID { get; private set; }
        public string Name { get; private set; }
        public int ParentID { get; private set; }
    }

    internal static class Column
    {
        internal static int Int(IDictionary<string, object> row, string name)
        {
            object value;
            return row.TryGetValue(name, out value) && !(value is DBNull) ? Convert.ToInt32(value) : 0;
        }

        internal static string Text(IDictionary<string, object> row, string name)
        {
            object value;
            return row.TryGetValue(name, out value) && !(value is DBNull) ? Convert.ToString(value) : string.Empty;
        }
    }
}
