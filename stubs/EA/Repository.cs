// Stand-in for Enterprise Architect's automation interface (EA.Repository): EA is a host program
// that is not rebuilt here. The model is kept in SQLite with EA's own table and column names; EA's
// screen is kept plainly: views are WinForms windows, and each host action prints one line.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Mono.Data.Sqlite;

namespace EA
{
    public class Repository
    {
        private SqliteConnection connection;
        private readonly List<string> tabs = new List<string>();
        private object selectedItem;
        private Diagram currentDiagram;

        public bool OpenFile(string filePath)
        {
            connection = new SqliteConnection("Data Source=" + filePath);
            connection.Open();
            return true;
        }

        public string SQLQuery(string sql)
        {
            var xml = new StringBuilder();
            using (var writer = XmlWriter.Create(xml))
            {
                writer.WriteStartElement("EADATA");
                writer.WriteStartElement("Dataset_0");
                writer.WriteStartElement("Data");
                using (var command = new SqliteCommand(sql, connection))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        writer.WriteStartElement("Row");
                        for (int i = 0; i < reader.FieldCount; i++)
                            writer.WriteElementString(reader.GetName(i), Convert.ToString(reader.GetValue(i)));
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndDocument();
            }
            return xml.ToString();
        }

        public void Execute(string sql)
        {
            Command(sql);
        }

        public Collection Models
        {
            get { return new Collection(Rows("select * from t_package where Parent_ID = 0").Select(row => (object)new Package(this, row))); }
        }

        public Element GetElementByID(int elementId) { return Load(r => new Element(this, r), "t_object", "Object_ID", elementId); }
        public Element GetElementByGuid(string guid) { return Load(r => new Element(this, r), "t_object", "ea_guid", guid); }
        public Package GetPackageByID(int packageId) { return Load(r => new Package(this, r), "t_package", "Package_ID", packageId); }
        public Package GetPackageByGuid(string guid) { return Load(r => new Package(this, r), "t_package", "ea_guid", guid); }
        public Diagram GetDiagramByID(int diagramId) { return Load(r => new Diagram(this, r), "t_diagram", "Diagram_ID", diagramId); }
        public Diagram GetDiagramByGuid(string guid) { return Load(r => new Diagram(this, r), "t_diagram", "ea_guid", guid); }
        public Connector GetConnectorByID(int connectorId) { return Load(r => new Connector(r), "t_connector", "Connector_ID", connectorId); }
        public Connector GetConnectorByGuid(string guid) { return Load(r => new Connector(r), "t_connector", "ea_guid", guid); }
        public Attribute GetAttributeByID(int attributeId) { return Load(r => new Attribute(r), "t_attribute", "ID", attributeId); }
        public Attribute GetAttributeByGuid(string guid) { return Load(r => new Attribute(r), "t_attribute", "ea_guid", guid); }
        public Method GetMethodByID(int methodId) { return Load(r => new Method(r), "t_operation", "OperationID", methodId); }
        public Method GetMethodByGuid(string guid) { return Load(r => new Method(r), "t_operation", "ea_guid", guid); }

        public object AddTab(string title, string controlId)
        {
            return AddView("AddTab", title, controlId);
        }

        public object AddWindow(string title, string controlId)
        {
            return AddView("AddWindow", title, controlId);
        }

        /// <summary>0: no such tab; 1: open but not top-most; 2: the top-most tab.</summary>
        public int IsTabOpen(string title)
        {
            if (!tabs.Contains(title)) return 0;
            return tabs.Last() == title ? 2 : 1;
        }

        public bool ActivateTab(string title)
        {
            if (!tabs.Remove(title)) return false;
            tabs.Add(title);
            Console.WriteLine("EA: ActivateTab '{0}'", title);
            return true;
        }

        public void ShowInProjectView(object item)
        {
            selectedItem = item;
            Console.WriteLine("EA: ShowInProjectView {0} '{1}'", TypeOf(item), NameOf(item));
        }

        /// <summary>
        /// EA gives back what the user selected in its browser. This stub gives the item last
        /// passed to ShowInProjectView, or null with otNone before any such call.
        /// </summary>
        public ObjectType GetTreeSelectedItem(out object item)
        {
            item = selectedItem;
            return TypeOf(item);
        }

        public bool OpenDiagram(int diagramId)
        {
            currentDiagram = GetDiagramByID(diagramId);
            if (currentDiagram == null) return false;
            tabs.Remove(currentDiagram.Name);
            tabs.Add(currentDiagram.Name);
            Console.WriteLine("EA: OpenDiagram {0} '{1}'", diagramId, currentDiagram.Name);
            return true;
        }

        /// <summary>
        /// EA gives the diagram that has the focus. This stub keeps the diagram last opened with
        /// OpenDiagram, even after ActivateTab brings another tab to the top.
        /// </summary>
        public Diagram GetCurrentDiagram()
        {
            return currentDiagram;
        }

        /// <summary>
        /// EA reloads the diagram view from the model. This stub only prints a line, so nothing
        /// shown changes.
        /// </summary>
        public void ReloadDiagram(int diagramId)
        {
            Console.WriteLine("EA: ReloadDiagram {0}", diagramId);
        }

        /// <summary>
        /// EA refreshes its browser below that package. This stub only prints a line.
        /// </summary>
        public void RefreshModelView(int packageId)
        {
            Console.WriteLine("EA: RefreshModelView {0}", packageId);
        }

        /// <summary>
        /// There is no COM here: the control is the class whose ProgId attribute is controlId, shown
        /// in a window with the title.
        /// </summary>
        private object AddView(string action, string title, string controlId)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(ExportedTypes)
                .FirstOrDefault(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
                    .Cast<ProgIdAttribute>().Any(p => p.Value == controlId));
            if (type == null) return null;
            var control = (Control)Activator.CreateInstance(type);
            var window = new Form { Text = title, ClientSize = control.Size };
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            if (action == "AddTab")
            {
                tabs.Add(title);
                window.FormClosed += (sender, e) => tabs.Remove(title);
            }
            window.Show();
            Console.WriteLine("EA: {0} '{1}' shows {2}", action, title, type.Name);
            return control;
        }

        private static IEnumerable<Type> ExportedTypes(System.Reflection.Assembly assembly)
        {
            try { return assembly.GetExportedTypes(); }
            catch (Exception) { return new Type[0]; }
        }

        private static ObjectType TypeOf(object item)
        {
            if (item is Package) return ObjectType.otPackage;
            if (item is Element) return ObjectType.otElement;
            if (item is Diagram) return ObjectType.otDiagram;
            if (item is Attribute) return ObjectType.otAttribute;
            if (item is Method) return ObjectType.otMethod;
            return ObjectType.otNone;
        }

        private static string NameOf(object item)
        {
            var property = item == null ? null : item.GetType().GetProperty("Name");
            return property == null ? null : (string)property.GetValue(item, null);
        }

        private T Load<T>(Func<IDictionary<string, object>, T> create, string table, string column, object value) where T : class
        {
            var row = Rows("select * from " + table + " where " + column + " = @p0", value).FirstOrDefault();
            return row == null ? null : create(row);
        }

        internal List<IDictionary<string, object>> Rows(string sql, params object[] values)
        {
            var rows = new List<IDictionary<string, object>>();
            using (var command = Prepare(sql, values))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>Runs a statement; its values are taken as the parameters @p0, @p1, ...</summary>
        internal void Command(string sql, params object[] values)
        {
            using (var command = Prepare(sql, values))
                command.ExecuteNonQuery();
        }

        private SqliteCommand Prepare(string sql, object[] values)
        {
            var command = new SqliteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }
    }
}
