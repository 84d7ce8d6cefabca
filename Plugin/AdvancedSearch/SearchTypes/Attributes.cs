/*
 * Looks up EA attributes in a repository by numeric ID, GUID, exact name or exact type, and wraps
 * each hit in a SearchResultItem tagged with the kind of match. ID and GUID lookups first run a
 * SQL query against t_attribute to confirm the row exists, and only then call the repository's
 * typed getter; a miss at either step yields null. Name and type lookups select matching ea_guid
 * values, resolve each through GetAttributeByGuid and skip any that come back null, so an empty
 * list means no match. Every result carries a path built by GetPath from the attribute's owning
 * element.
 */
using System;
using System.Collections.Generic;
using EA;
using System.Xml;
using Attribute = EA.Attribute;
using List = System.Collections.Generic.List<string>;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes
{
    static class Attributes
    {
    #region Id Search

        public static SearchResultItem ById(Repository repository, string id)
        {
            if (AttributeIdExists(repository, id))
            {
                // AttributeIdExists has already parsed this same string successfully, so this
                // conversion does not fail on format here.
                var attribute = repository.GetAttributeByID(Convert.ToInt32(id));
                if (attribute != null)
                {
                    return new SearchResultItem() { 
                        Element = attribute,
                        Name = attribute.Name,
                        Type = typeof(Attribute),
                        MatchType = "id",
                        Path = GetPath(repository, attribute)
                    };
                }
            }

            return null;
        }

        public static bool AttributeIdExists(Repository repository, string attributeId)
        {
            int parsedId;
            // Non-numeric input, including null, returns false before any query runs; only the
            // parsed integer is placed into the SQL text.
            if (!int.TryParse(attributeId, out parsedId))
                return false;
            var xmlresults =
                repository.SQLQuery("select ID from t_attribute where ID" + " = " + parsedId);
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            // SQLQuery returns XML text in which each matching row appears as a Row element, so
            // one or more Rows means the ID exists; an ID with no record gives zero Rows and
            // false.
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            if (nodelist.Count > 0)
                return true;
            return false;
        }
    #endregion

    #region Guid Search

        public static SearchResultItem ByGuid(Repository repository, string guid)
        {
            if (AttributeGuidExists(repository, guid))
            {
                var attribute = repository.GetAttributeByGuid(guid);
                if (attribute != null)
                {
                    return new SearchResultItem()
                               {
                                   Element = attribute, 
                                   Name = attribute.Name, 
                                   Type = typeof(Attribute), 
                                   MatchType = "guid",
                                   Path = GetPath(repository, attribute)
                               };
                }
            }

            return null;
        }

        public static bool AttributeGuidExists(Repository repository, string attributeGuid)
        {
            // Null becomes an empty string, and each single quote is doubled so the value stays
            // inside the SQL string literal; for example O'Neil is sent as 'O''Neil'.
            var xmlresults =
                repository.SQLQuery("select ID from t_attribute where ea_guid" + " = '" + (attributeGuid ?? string.Empty).Replace("'", "''") + "'");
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
            var attributes = new System.Collections.Generic.List<SearchResultItem>();
            
            // Name and type lookups use the same null and quote handling as the GUID check, and
            // match by equality on the column.
            var xmlresults = repository.SQLQuery("select ea_guid from t_attribute where name = '" + (name ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            foreach (XmlNode node in nodelist)
            {
                // Each Row holds only the selected ea_guid column, so its InnerText is the GUID to
                // resolve.
                var attribute = repository.GetAttributeByGuid(node.InnerText);
                if (attribute != null)
                {
                    var item = new SearchResultItem()
                                   {
                        Element = attribute,
                        Name = attribute.Name,
                        Type = typeof(Attribute),
                        MatchType = "name",
                        Path = GetPath(repository, attribute)
                    };

                    attributes.Add(item);
                }
            }
            return attributes;

        }
    #endregion

        #region Path

        static List GetPath(Repository repository, Attribute attribute)
        {
            var attributePath = new List();

            // The same "###" delimiter is used to build the full path and to split it below, so
            // the list holds one entry per path segment.
            var pathReverse = new SpyUtilities.EaPath(repository) { PathDelimiter = "###" };
            Element owningElement = repository.GetElementByID(attribute.ParentID);

            // If no owning element is found for ParentID, the result gets an empty path list
            // rather than null.
            if (owningElement != null)
            {
                string sPath = pathReverse.GetElementFullPath(owningElement);
                attributePath.AddRange(sPath.Split(new[] {"###"}, StringSplitOptions.None));
            }

            return attributePath;
        }

        #endregion

        #region Type Search

        public static System.Collections.Generic.List<SearchResultItem> ByType(Repository repository, string type)
        {
            var attributes = new System.Collections.Generic.List<SearchResultItem>();
            // Matches the attribute's type column, so results are grouped by declared type rather
            // than by name.
            var xmlresults = repository.SQLQuery("select ea_guid from t_attribute where type = '" + (type ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            foreach (XmlNode node in nodelist)
            {
                var attribute = repository.GetAttributeByGuid(node.InnerText);
                if (attribute != null)
                {
                    var item = new SearchResultItem()
                    {
                        Element = attribute,
                        Name = attribute.Name,
                        Type = typeof(Attribute),
                        MatchType = "type",
                        Path = GetPath(repository, attribute)
                    };
                    attributes.Add(item);
                }
            }
            return attributes;

        }
        #endregion
    }
}
