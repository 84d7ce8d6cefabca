using System;
using System.Collections.Generic;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes
{
    static class Connectors
    {
        /// <summary>
        /// Searches the connectors by ID
        /// </summary>
        /// <param name="repository">The opened EA repository</param>
        /// <param name="id">Connector ID</param>
        /// <returns>Result item that matches the supplied ID</returns>
        public static SearchResultItem ById(EA.Repository repository, string id)
        {
            // The existence query runs first so that a non-numeric or absent id returns null
            // before it reaches the repository lookup.
            if (ConnectorIdExists(repository, id))
            {
                EA.Connector connector = repository.GetConnectorByID(Convert.ToInt32(id));
                if (connector != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = connector;
                    result.Name = connector.Name;
                    result.Type = typeof(EA.Connector);
                    result.MatchType = "id";
                    result.Path = GetPath(repository, connector);
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks if the connector ID exists
        /// </summary>
        /// <param name="repository">EA repository</param>
        /// <param name="connectorId">Connector ID</param>
        /// <returns>If the supplied connector ID exists in the repository</returns>
        public static bool ConnectorIdExists(EA.Repository repository, string connectorId)
        {
            int parsedId;
            // TryParse filters out non-numeric input before it is placed into the SQL text, which
            // keeps the query numeric.
            if (!int.TryParse(connectorId, out parsedId))
                return false;

            string sql = "select Connector_ID from t_connector where Connector_ID = " + parsedId;
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            return nodes.Count > 0;
        }

        /// <summary>
        /// Searche the connectors by GUID
        /// </summary>
        /// <param name="repository">Enterprise Architect repository</param>
        /// <param name="guid">Connector GUID</param>
        /// <returns>Result item that matches the supplied GUID</returns>
        public static SearchResultItem ByGuid(EA.Repository repository, string guid)
        {
            if (ConnectorGuidExists(repository, guid))
            {
                EA.Connector connector = repository.GetConnectorByGuid(guid);
                if (connector != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = connector;
                    result.Name = connector.Name;
                    result.Type = typeof(EA.Connector);
                    result.MatchType = "guid";
                    result.Path = GetPath(repository, connector);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks if the connector GUID exists
        /// </summary>
        /// <param name="repository">EA repository</param>
        /// <param name="connectorGuid">Connector GUID</param>
        /// <returns>If the supplied connector GUID exists in the repository</returns>
        public static bool ConnectorGuidExists(EA.Repository repository, string connectorGuid)
        {
            // Single quotes are doubled so the value stays one SQL string literal; null is
            // searched as an empty string.
            string sql = "select Connector_ID from t_connector where ea_guid = '" + (connectorGuid ?? string.Empty).Replace("'", "''") + "'";
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            return nodes.Count > 0;
        }

        /// <summary>
        /// Searches the connectors by name
        /// </summary>
        /// <param name="repository">The opened EA repository</param>
        /// <param name="name">Connector name</param>
        /// <returns>Result items that match the supplied name</returns>
        public static List<SearchResultItem> ByName(EA.Repository repository, string name)
        {
            List<SearchResultItem> results = new List<SearchResultItem>();
            // Matches the name exactly as the database compares it; GUIDs are selected so each row
            // can be loaded through the GUID lookup.
            string sql = "select ea_guid from t_connector where name = '" + (name ?? string.Empty).Replace("'", "''") + "'";
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            foreach (System.Xml.XmlNode node in nodes)
            {
                // A row whose GUID cannot be loaded is skipped, not reported.
                EA.Connector connector = repository.GetConnectorByGuid(node.InnerText);
                if (connector != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = connector;
                    result.Name = connector.Name;
                    result.Type = typeof(EA.Connector);
                    result.MatchType = "name";
                    result.Path = GetPath(repository, connector);
                    results.Add(result);
                }
            }

            return results;
        }

        /// <summary>
        /// Gets the path of a connector
        /// </summary>
        /// <param name="repository">EA repository</param>
        /// <param name="connector">The connector</param>
        /// <returns>The path of the connector</returns>
        internal static List<string> GetPath(EA.Repository repository, EA.Connector connector)
        {
            List<String> path = new List<string>();
            // A delimiter that model names are unlikely to contain is used so the split below does
            // not cut a name apart.
            SELDAZO.EAAddin.SpyUtilities.EaPath eaPath = new SELDAZO.EAAddin.SpyUtilities.EaPath(repository);
            eaPath.PathDelimiter = "###";  // More sensible delimiter
            // A connector with no diagram, or one whose diagram cannot be found, gets an empty
            // path.
            EA.Diagram diagram = repository.GetDiagramByID(connector.DiagramID);
            if (diagram != null)
            {
                // The diagram's owner path is built first and the diagram name is then appended,
                // so the connector's Path ends at its diagram.
                string fullpath = eaPath.GetElementFullPath(diagram.ParentID, diagram.PackageID);
                if (fullpath.Length > 0)
                {
                    fullpath = fullpath + "###" + diagram.Name;
                    // For example "Model###Pkg###Main" becomes ["Model","Pkg","Main"];
                    // StringSplitOptions.None keeps empty segments.
                    path.AddRange(fullpath.Split(new string[] { "###" }, StringSplitOptions.None));
                }
            }
            return path;
        }

        /// <summary>
        /// Queries the repository for element connectors of the supplied type
        /// </summary>
        /// <param name="repository">The opened EA repository</param>
        /// <param name="type">Type of the connector</param>
        /// <returns>All matching results witht the supplied connector type</returns>
        public static List<SearchResultItem> ByType(EA.Repository repository, string type)
        {
            List<SearchResultItem> results = new List<SearchResultItem>();
            // Type matching uses the connector_type column with exact text and quotes doubled as
            // in the name search.
            string sql = "select ea_guid from t_connector where connector_type = '" + (type ?? string.Empty).Replace("'", "''") + "'";
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            foreach (System.Xml.XmlNode node in nodes)
            {
                EA.Connector connector = repository.GetConnectorByGuid(node.InnerText);
                if (connector != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = connector;
                    result.Name = connector.Name;
                    result.Type = typeof(EA.Connector);
                    result.MatchType = "type";
                    result.Path = GetPath(repository, connector);
                    results.Add(result);
                }
            }

            return results;
        }
    }
}
