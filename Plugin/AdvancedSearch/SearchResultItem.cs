using System;
using System.Collections.Generic;
using System.Text;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch
{
    /// <summary>
    /// Defines a search result item.
    /// </summary>
    internal class SearchResultItem
    {
        #region Private fields

        private string _name;
        private object _element;
        private System.Type _type;
        private string _matchType;
        private List<String> _path;

        #endregion Private fields

        #region Properties

        /// <summary>
        /// The name of the search result item
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// The element reference of the search result item
        /// </summary>
        public object Element { get { return _element; } set { _element = value; } }

        /// <summary>
        /// The type name of the search result item
        /// </summary>
        public Type Type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// Search type that found this result
        /// </summary>
        public string MatchType { get { return _matchType; } set { _matchType = value; } }

        /// <summary>
        /// Full path to the parent of this item
        /// </summary>
        public List<string> Path { get { return _path; } set { _path = value; } }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Output the item when used as a string
        /// </summary>
        /// <returns>string representation of the item</returns>
        public override string ToString()
        {
            // Shown in the list box, so this text is what the user sees, for example "Order
            // (EA.Element) -> match: name".
            return String.Format("{0} ({1}) -> match: {2}", _name, _type, _matchType);
        }

        /// <summary>
        /// Indicates if a result item can be shown in the tree view.
        /// </summary>
        /// <returns>true if the item can be shown in the tree view</returns>
        public bool ShowInTree()
        {
            // Only elements, packages and diagrams qualify; Type must be set first, otherwise this
            // throws.
            return _type.Equals(typeof(EA.Element)) || _type.Equals(typeof(EA.Package)) || _type.Equals(typeof(EA.Diagram));
        }

        /// <summary>
        /// Indicates if a result item can be shown as part of an element.
        /// </summary>
        /// <returns>true if the item can be shown as part of an element</returns>
        public bool ShowInElement()
        {
            // Attributes and operations have no tree node of their own and are reached through
            // their owning element.
            return _type.Equals(typeof(EA.Attribute)) || _type.Equals(typeof(EA.Method));
        }

        /// <summary>
        /// Gets the element for the parent
        /// </summary>
        /// <param name="repository">The EA repository</param>
        /// <returns>The set element reference or null</returns>
        public EA.Element GetParentElement(EA.Repository repository)
        {
            // Stays empty for any other item type, so the query below is skipped and null is
            // returned.
            string sql = string.Empty;

            if (_type.Equals(typeof(EA.Attribute)))
            {
                EA.Attribute attribute = _element as EA.Attribute;
                if (attribute != null)
                {
                    sql = "select Object_ID from t_attribute where ID = " + attribute.AttributeID;
                }
            }
            else if (_type.Equals(typeof(EA.Method)))
            {
                EA.Method method = _element as EA.Method;
                if (method != null)
                {
                    sql = "select Object_ID from t_operation where OperationID = " + method.MethodID;
                }
            }

            if (!string.IsNullOrEmpty(sql))
            {
                // The repository returns the query result as XML with one Row node per record;
                // only the first row is used.
                string xml = repository.SQLQuery(sql);
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");
                if (nodes.Count > 0)
                {
                    // InnerText of the row is the Object_ID value alone, since only that column is
                    // selected.
                    return ElementById(repository, nodes[0].InnerText);
                }
            }

            return null;
        }

        /// <summary>
        /// For internal use only - finds an element using the ID
        /// </summary>
        /// <param name="repository">The Enterprise Architect repository</param>
        /// <param name="id">Element identifier</param>
        /// <returns>The element or null</returns>
        private EA.Element ElementById(EA.Repository repository, string id)
        {
            // An empty id gives null rather than a conversion error; a non-numeric id still
            // throws.
            if (!string.IsNullOrEmpty(id))
            {
                return repository.GetElementByID(Convert.ToInt32(id));
            }
            return null;
        }

        /// <summary>
        /// Tries to get the diagram ID for the result.  Connector specific
        /// </summary>
        /// <param name="repository">The EA repository</param>
        /// <returns>The diagram ID or 0 if not found</returns>
        public int GetDiagramId(EA.Repository repository)
        {
            // Returns 0 for non-connectors and when no row is found, so callers treat 0 as "no
            // diagram".
            if (_type.Equals(typeof(EA.Connector)))
            {
                EA.Connector connector = _element as EA.Connector;
                if (connector != null)
                {
                    string sql = "select DiagramID from t_connector where Connector_ID = " + connector.ConnectorID;
                    string xml = repository.SQLQuery(sql);
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xml);
                    System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");
                    if (nodes.Count > 0)
                    {
                        // Throws if the DiagramID column is present but empty.
                        return System.Convert.ToInt32(nodes[0].InnerText);
                    }
                }
            }

            return 0;
        }

        public int GetClientId(EA.Repository repository)
        {
            // Start_Object_ID is the connector's source element; 0 means not a connector or no
            // row.
            if (_type.Equals(typeof(EA.Connector)))
            {
                EA.Connector connector = _element as EA.Connector;
                if (connector != null)
                {
                    string sql = "select Start_Object_ID from t_connector where Connector_ID = " + connector.ConnectorID;
                    string xml = repository.SQLQuery(sql);
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xml);
                    System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");
                    if (nodes.Count > 0)
                    {
                        return System.Convert.ToInt32(nodes[0].InnerText);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets the full path of the result item
        /// </summary>
        /// <param name="delimiter">The path delimiter</param>
        /// <returns>The expanded path</returns>
        public string GetPath(string delimiter)
        {
            // A null delimiter yields the bare name and skips Path entirely, so Path may be null
            // in that case only.
            if (delimiter == null)
            {
                return _name;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each ancestor is followed by the delimiter, for example Path ["Model","Pkg"], name
            // "A" and "\" give "Model\Pkg\A".
            foreach (string t in _path)
            {
                sb.Append(t + delimiter);
            }
            sb.Append(_name);
            return sb.ToString();
        }

        /// <summary>
        /// Compares a supplied path against the expanded path of the result item ignoring leading dots in either.
        /// </summary>
        /// <param name="pathToCompare">Path furth testing</param>
        /// <param name="delimiter">The path delimiter</param>
        /// <returns>True if the expanded path of the result item exactly matches the path to compare</returns>
        public bool PathEquals(string pathToCompare, string delimiter)
        {
            string myPath = GetPath(delimiter);
            if (string.IsNullOrEmpty(pathToCompare))
            {
                return false;
            }
            // Only one leading dot is dropped from each side before an exact, case-sensitive
            // comparison.
            if (pathToCompare.StartsWith("."))
            {
                pathToCompare = pathToCompare.Substring(1);
            }
            if (myPath.StartsWith("."))
            {
                myPath = myPath.Substring(1);
            }
            return myPath.Equals(pathToCompare);
        }

        #endregion Public methods
    }
}
