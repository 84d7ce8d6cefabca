using System;
using System.Collections.Generic;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes
{
    static class Diagrams
    {
        /// <summary>
        /// Searches the diagrams by ID
        /// </summary>
        /// <param name="repository">The opened EA repository</param>
        /// <param name="id">Diagram ID</param>
        /// <returns>Result item that matches the supplied ID</returns>
        public static SearchResultItem ById(EA.Repository repository, string id)
        {
            // The existence check guards Convert.ToInt32, which would throw on non-numeric input.
            if (DiagramIdExists(repository, id))
            {
                EA.Diagram diagram = repository.GetDiagramByID(Convert.ToInt32(id));
                if (diagram != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = diagram;
                    result.Name = diagram.Name;
                    result.Type = typeof(EA.Diagram);
                    result.MatchType = "id";
                    result.Path = GetPath(repository, diagram);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks if the diagram ID exists
        /// </summary>
        /// <param name="repository">EA repository</param>
        /// <param name="diagramId">Diagram ID</param>
        /// <returns>If the supplied diagram ID exists in the repository</returns>
        public static bool DiagramIdExists(EA.Repository repository, string diagramId)
        {
            int parsedId;
            // Non-numeric input returns false before any SQL is built, so only integers reach the
            // query.
            if (!int.TryParse(diagramId, out parsedId))
                return false;

            string sql = "select Diagram_ID from t_diagram where Diagram_ID = " + parsedId;
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            return nodes.Count > 0;
        }

        /// <summary>
        /// Searches the diagrams by GUID
        /// </summary>
        /// <param name="repository">The opened EA repository</param>
        /// <param name="guid">Diagram GUID</param>
        /// <returns>Result item that matches the supplied GUID</returns>
        public static SearchResultItem ByGuid(EA.Repository repository, string guid)
        {
            // Querying t_diagram first avoids asking the repository for a GUID that is not a
            // diagram.
            if (DiagramGuidExists(repository, guid))
            {
                EA.Diagram diagram = repository.GetDiagramByGuid(guid);
                if (diagram != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = diagram;
                    result.Name = diagram.Name;
                    result.Type = typeof(EA.Diagram);
                    result.MatchType = "guid";
                    result.Path = GetPath(repository, diagram);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks if the diagram GUID exists
        /// </summary>
        /// <param name="repository">EA repository</param>
        /// <param name="diagramGuid">Diagram GUID</param>
        /// <returns>If the supplied diagram GUID exists in the repository</returns>
        public static bool DiagramGuidExists(EA.Repository repository, string diagramGuid)
        {
            // Quotes are doubled so the GUID stays within one literal; null becomes an empty
            // string.
            string sql = "select Diagram_ID from t_diagram where ea_guid = '" + (diagramGuid ?? string.Empty).Replace("'", "''") + "'";
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            return nodes.Count > 0;
        }

        /// <summary>
        /// Searches the diagrams by name
        /// </summary>
        /// <param name="repository">The opened EA repository</param>
        /// <param name="name">Diagram name</param>
        /// <returns>Result items that match the supplied name</returns>
        public static List<SearchResultItem> ByName(EA.Repository repository, string name)
        {
            List<SearchResultItem> results = new List<SearchResultItem>();
            // GUIDs are selected rather than ids so each row loads through GetDiagramByGuid.
            string sql = "select ea_guid from t_diagram where name = '" + (name ?? string.Empty).Replace("'", "''") + "'";
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            foreach (System.Xml.XmlNode node in nodes)
            {
                // Rows that fail to load as a diagram are dropped silently.
                EA.Diagram diagram = repository.GetDiagramByGuid(node.InnerText);
                if (diagram != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = diagram;
                    result.Name = diagram.Name;
                    result.Type = typeof(EA.Diagram);
                    result.MatchType = "name";
                    result.Path = GetPath(repository, diagram);
                    results.Add(result);
                }
            }

            return results;
        }

        /// <summary>
        /// Gets the path of a diagram element
        /// </summary>
        /// <param name="repository">EA repository</param>
        /// <param name="diagram">The diagram element</param>
        /// <returns>The path of the diagram</returns>
        internal static List<string> GetPath(EA.Repository repository, EA.Diagram diagram)
        {
            List<String> path = new List<string>();
            SELDAZO.EAAddin.SpyUtilities.EaPath eaPath = new SELDAZO.EAAddin.SpyUtilities.EaPath(repository);
            // The delimiter must match the split separator below, otherwise names are not
            // separated.
            eaPath.PathDelimiter = "###";  // More sensible delimiter
            if (diagram != null)
            {
                // Unlike the connector path, the diagram's own name is not appended, because
                // SearchResultItem.GetPath adds Name after Path.
                string fullpath = eaPath.GetElementFullPath(diagram.ParentID, diagram.PackageID);
                if (fullpath.Length > 0)
                {
                    // An empty full path leaves Path empty, so the item's expanded path is just
                    // its name.
                    path.AddRange(fullpath.Split(new string[] { "###" }, StringSplitOptions.None));
                }
            }
            return path;
        }

        /// <summary>
        /// Queries the repository for diagrams of the supplied type
        /// </summary>
        /// <param name="repository">The opened EA repository</param>
        /// <param name="type">Type of the diagram</param>
        /// <returns>All matching results witht the supplied diagram type</returns>
        public static List<SearchResultItem> ByType(EA.Repository repository, string type)
        {
            List<SearchResultItem> results = new List<SearchResultItem>();
            // Compares the diagram_type column exactly; an empty type only matches rows whose type
            // is empty.
            string sql = "select ea_guid from t_diagram where diagram_type = '" + (type ?? string.Empty).Replace("'", "''") + "'";
            string xml = repository.SQLQuery(sql);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("Row");

            foreach (System.Xml.XmlNode node in nodes)
            {
                // Each matching GUID is loaded separately, so a large type gives one repository
                // call per diagram.
                EA.Diagram diagram = repository.GetDiagramByGuid(node.InnerText);
                if (diagram != null)
                {
                    SearchResultItem result = new SearchResultItem();
                    result.Element = diagram;
                    result.Name = diagram.Name;
                    result.Type = typeof(EA.Diagram);
                    result.MatchType = "type";
                    result.Path = GetPath(repository, diagram);
                    results.Add(result);
                }
            }

            return results;
        }
    }
}
