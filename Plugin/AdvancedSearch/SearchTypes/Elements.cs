using System;
using System.Windows.Forms;
using EA;
using System.Xml;
using SELDAZO.EAAddin.Foundation.Types;
using SELDAZO.EAAddin.SpyUtilities;
using List = System.Collections.Generic.List<string>;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes
{
    /// <summary>
    /// Static lookups over t_object. Each hit carries the element, its name, its kind, how it
    /// matched, and the path of its parents.
    /// </summary>
    static class Elements
    {

    #region Id Search

        public static SearchResultItem ById(Repository repository, string id)
        {
            // The existence check runs first because it also rejects non-numeric input.
            // Convert.ToInt32 below therefore only sees a string that int.TryParse accepted.
            if (ElementIdExists(repository, id))
            {
                var element = repository.GetElementByID(Convert.ToInt32(id));
                // Rows whose Type equals the Connector name from ElementTypes are dropped, so an
                // id that points at a connector returns null like an unknown id.
                if (element != null && !element.Type.Equals(ElementTypes.Connector.ToString()))
                {
                    return new SearchResultItem()
                    {
                        Element = element,
                        Name = element.Name,
                        Type = typeof(Element),
                        MatchType = "id",
                        Path = GetPath(repository, element)
                    };
                }
            }

            // Null means no match: the id was not a number, had no row, could not be loaded, or
            // was a connector.
            return null;
        }

        /// <summary>
        /// This function checks that the element ID is valid for the repository that was passed to it.
        /// </summary>
        /// <param name="repository">The Enterprise Architect Repository to work with.</param>
        /// <param name="elementId">The string variable that betrays the target of the validation.</param>
        /// <returns>TRUE if the element ID passed in exists, otherwise false...</returns>
        /// <remarks>
        /// This was included as Enterprise Architect, at this time, does not provide a method within the SDK
        /// to do this kind of validation for meta-data elements. Once the 'GetElement_By_ID' method is called
        /// Enterprise Architect errors in an unforgiving manner. Using this method first saves that from
        /// occurring...
        /// </remarks>
        public static bool ElementIdExists(Repository repository, string elementId)
        {
            int parsedId;
            // Null, empty, non-numeric or out-of-Int32-range ids return false without a query.
            // Because parsedId is an int, only digits and an optional sign reach the SQL text.
            if (!int.TryParse(elementId, out parsedId))
                return false;
            var xmlresults =
                repository.SQLQuery("select Object_ID from t_object where Object_ID" + " = " + parsedId);
            var xmldocresults = new XmlDocument();
            // SQLQuery returns the result set as XML with one Row element per record, so any Row
            // means the id exists.
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            if (nodelist.Count > 0)
                return true;
            return false;
        }
    #endregion

    #region Guid Search

        public static SearchResultItem ByGuid(Repository repository, string guid)
        {
            // The GUID is checked with a query before GetElementByGuid is called, for the same
            // reason as the id check.
            if (ElementGuidExists(repository, guid))
            {
                var element = repository.GetElementByGuid(guid);
                if (element != null)
                {
                    return new SearchResultItem()
                    {
                        Element = element,
                        Name = element.Name,
                        Type = typeof(Element),
                        MatchType = "guid",
                        Path = GetPath(repository, element)
                    };
                }
            }

            return null;
        }

        ///<summary>
        ///    This function checks that the element GUID is valid for the repository that was passed to
        ///     it.
        ///</summary>
        ///<param name="repository">
        ///    The Enterprise Architect Repository to work with.
        ///</param>
        /// <param name="elementGuid">
        ///    The string variable that betrays the target of the validation.
        /// </param>
        /// <returns>
        ///    TRUE if the element GUID passed in exists, otherwise false...
        /// </returns>
        /// <remarks>
        ///<para>
        ///    This was included as Enterprise Architect, at this time, does not provide a method
        ///     within the SDK to do this kind of validation for meta-data elements. Once the
        ///     'GetElement_By_ID' method is called Enterprise Architect errors in an unforgiving
        ///     manner. Using this method first saves that from occuring...
        ///</para>
        ///</remarks>
        public static bool ElementGuidExists(Repository repository, string elementGuid)
        {
            // Single quotes are doubled so a quote inside the GUID stays part of the literal. A
            // null GUID is queried as an empty string.
            var xmlresults =
                repository.SQLQuery("select Object_ID from t_object where ea_guid" + " = '" + (elementGuid ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            if (nodelist.Count > 0)
                return true;
            return false;
        }
    #endregion

    #region Name Search

        public static System.Collections.Generic.List<SearchResultItem> ByName(Repository repository, string name)
        {
            var elements = new System.Collections.Generic.List<SearchResultItem>();
            
            // Names are compared exactly as the database compares them. Duplicate names give one
            // item each, and no match gives an empty list.
            var xmlresults = repository.SQLQuery("select ea_guid from t_object where name = '" + (name ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            foreach (XmlNode node in nodelist)
            {
                // Each row is resolved through its GUID. Rows the API cannot load are skipped, so
                // the list can be shorter than the row count.
                var element = repository.GetElementByGuid(node.InnerText);
                if (element != null)
                {
                    var item = new SearchResultItem()
                                   {
                        Element = element,
                        Name = element.Name,
                        Type = typeof(Element),
                        MatchType = "name",
                        Path = GetPath(repository, element)
                    };

                    elements.Add(item);
                }
            }
            return elements;

        }

    #endregion

    #region Generate path
        /// <summary>
        /// Builds the parent path from ParentID and PackageID, split on "###". For example,
        /// "Model###Pkg###Class" becomes ["Model","Pkg","Class"]. A null element gives an empty
        /// list.
        /// </summary>
        internal static List GetPath(Repository repository, Element element)
        {
            var elementPath = new List();
            // The delimiter set here must match the one used in the Split below.
            var pathReverse = new EaPath(repository) {PathDelimiter = "###"};

            if (element != null)
            {
                var sPath = pathReverse.GetElementFullPath(element.ParentID, element.PackageID);
                // There is no length check, so an empty path string yields a list with one empty
                // entry.
                elementPath.AddRange(sPath.Split(new[] {"###"}, StringSplitOptions.None));
            }
            return elementPath;
        } 
    #endregion


    #region Type Search
        public static System.Collections.Generic.List<SearchResultItem> ByType(Repository repository, string type)
        {
            var elements = new System.Collections.Generic.List<SearchResultItem>();

            // object_type is matched exactly against the given type string, with quotes doubled.
            var xmlresults = repository.SQLQuery("select ea_guid from t_object where object_type = '" + (type ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            foreach (XmlNode node in nodelist)
            {
                var element = repository.GetElementByGuid(node.InnerText);
                if (element != null)
                {
                    var item = new SearchResultItem()
                                   {
                        Element = element,
                        Name = element.Name,
                        Type = typeof(Element),
                        MatchType = "type",
                        Path = GetPath(repository, element)
                    };

                    elements.Add(item);
                }
            }
            return elements;

        }
        #endregion
    }
}
