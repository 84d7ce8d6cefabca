using System;
using System.Collections.Generic;
using System.Xml;
using EA;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes
{
    /// <summary>
    /// Static lookups over t_operation. The path of a method is the full path of the element that
    /// owns it.
    /// </summary>
    static class Methods
    {
        #region Id Search

        public static SearchResultItem ById(Repository repository, string id)
        {
            // The existence check parses the id first, so Convert.ToInt32 below cannot throw on
            // bad input.
            if (MethodIdExists(repository, id))
            {
                var method = repository.GetMethodByID(Convert.ToInt32(id));
                if (method != null)
                {
                    return new SearchResultItem()
                    {
                        Element = method,
                        Name = method.Name,
                        Type = typeof (Method),
                        MatchType = "id",
                        Path = GetPath(repository, method)
                    };
                }
            }

            // Null means the id was not a number, had no row, or the API returned no method.
            return null;
        }

        /// <summary>
        /// This function checks that the method ID is valid for the repository that was passed to it.
        /// </summary>
        /// <param name="repository">The Enterprise Architect Repository to work with.</param>
        /// <param name="methodId">The string variable that betrays the target of the validation.</param>
        /// <returns>TRUE if the method ID passed in exists, otherwise false...</returns>
        /// <remarks>
        /// This was included as Enterprise Architect, at this time, does not provide a method within the SDK
        /// to do this kind of validation for meta-data methods. Once the 'GetMethod_By_ID' method is called
        /// Enterprise Architect errors in an unforgiving manner. Using this method first saves that from
        /// occurring...
        /// </remarks>
        public static bool MethodIdExists(Repository repository, string methodId)
        {
            int parsedId;
            // Non-numeric or out-of-range ids return false before any query. Only the parsed int
            // is put into the SQL.
            if (!int.TryParse(methodId, out parsedId))
                return false;
            var xmlresults =
                repository.SQLQuery("select OperationID from t_operation where OperationID" + " = " + parsedId);
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            // Any Row element in the XML result means the operation id exists.
            XmlNodeList nodelist = xmldocresults.GetElementsByTagName("Row");
            if (nodelist.Count > 0)
                return true;
            return false;
        }
    #endregion

        #region Guid Search

        public static SearchResultItem ByGuid(Repository repository, string guid)
        {
            if (MethodGuidExists(repository, guid))
            {
                var method = repository.GetMethodByGuid(guid);
                if (method != null)
                {
                    return new SearchResultItem()
                    {
                        Element = method,
                        Name = method.Name,
                        Type = typeof(Method),
                        MatchType = "guid",
                        Path = GetPath(repository, method)
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// This function checks that the method GUID is valid for the repository that was passed to it.
        /// </summary>
        /// <param name="repository">The Enterprise Architect Repository to work with.</param>
        /// <param name="methodGuid">The string variable that betrays the target of the validation.</param>
        /// <returns>TRUE if the method GUID passed in exists, otherwise false...</returns>
        /// <remarks>
        /// This was included as Enterprise Architect, at this time, does not provide a method within the SDK
        /// to do this kind of validation for meta-data methods. Once the 'GetMethod_By_ID' method is called
        /// Enterprise Architect errors in an unforgiving manner. Using this method first saves that from
        /// occurring...
        /// </remarks>
        public static bool MethodGuidExists(Repository repository, string methodGuid)
        {
            var xmlresults =
                repository.SQLQuery("select OperationID from t_operation where ea_guid" + " = '" + (methodGuid ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            if (nodelist.Count > 0)
                return true;
            return false;
        }
    #endregion

        #region Name Search

        public static List<SearchResultItem> ByName(Repository repository, string name)
        {
            var methods = new List<SearchResultItem>();
            // Exact name match. Every overload with that name is returned as a separate item.
            var xmlresults = repository.SQLQuery("select ea_guid from t_operation where name = '" + (name ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            XmlNodeList nodelist = xmldocresults.GetElementsByTagName("Row");
            foreach (XmlNode node in nodelist)
            {
                Method method = repository.GetMethodByGuid(node.InnerText);
                if (method != null)
                {
                    var item = new SearchResultItem()
                                   {
                                       Element = method, 
                                       Name = method.Name, 
                                       Type = typeof(Method),
                                       MatchType = "name",
                                       Path = GetPath(repository, method)
                                   };

                    methods.Add(item);
                }
            }
            return methods;
        }
        #endregion

        #region Type Search

        /// <summary>
        /// The path comes from the owning element; a method with no loadable owner gets an empty
        /// path.
        /// </summary>
        static List<string> GetPath(Repository repository, Method method)
        {
            var methodPath = new List<string>();

            var pathReverse = new SELDAZO.EAAddin.SpyUtilities.EaPath(repository) { PathDelimiter = "###" };
            // For a method, ParentID is the Object_ID of the owning element.
            var owningElement = repository.GetElementByID(method.ParentID);

            if (owningElement != null)
            {
                string sPath = pathReverse.GetElementFullPath(owningElement);
                // An empty path gives an empty list rather than a list holding one empty string.
                if (sPath.Length > 0)
                    methodPath.AddRange(sPath.Split(new[] { "###" }, StringSplitOptions.None));
            }
            return methodPath;
        }

        public static List<SearchResultItem> ByType(Repository repository, string type)
        {
            var methods = new List<SearchResultItem>();
            // Matches the operation's type text exactly, with quotes doubled.
            var xmlresults = repository.SQLQuery("select ea_guid from t_operation where type = '" + (type ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            foreach (XmlNode node in nodelist)
            {
                Method method = repository.GetMethodByGuid(node.InnerText);
                if (method != null)
                {
                    var item = new SearchResultItem()
                    {
                        Element = method,
                        Name = method.Name,
                        Type = typeof (Method),
                        MatchType = "type",
                        Path = GetPath(repository, method)
                    };

                    methods.Add(item);
                }
            }
            return methods;
        }
    #endregion
    }
}
