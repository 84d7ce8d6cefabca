/*
 * Looks up Enterprise Architect packages by numeric id, by GUID or by exact name, and wraps each
 * hit in a SearchResultItem that carries the package, its name, a match type and its parent path.
 * Each lookup first queries t_package through repository.SQLQuery and reads the returned XML for
 * Row elements. Only then does it load the package object through the repository API. GetPath
 * builds the path list for these results and for the path search that also uses it.
 */
using System;
using System.Collections.Generic;
using EA;
using System.Xml;
using List = System.Collections.Generic.List<string>;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes
{
    /// <summary>
    /// Static lookups over t_package. There is no type search for packages.
    /// </summary>
    static class Packages
    {

    #region Id Search

        /// <summary>
        /// Returns null when the id is not numeric, when no row matches, or when the repository
        /// gives no package. Otherwise the item is marked with match type "id".
        /// </summary>
        public static SearchResultItem ById(Repository repository, string id)
        {
            // The id is validated and parsed before GetPackageByID is called.
            if (PackageIdExists(repository, id))
            {
                // Convert.ToInt32 cannot throw here, because PackageIdExists returned true only
                // after int.TryParse succeeded on this same string.
                var package = repository.GetPackageByID(Convert.ToInt32(id));
                if (package != null)
                {
                    return new SearchResultItem() {
                        Element = package,
                        Name = package.Name,
                        Type = typeof(Package),
                        MatchType = "id",
                        Path = GetPath(repository, package)
                    };
                }
            }

            // Null means no match, so callers must check for it before using the item.
            return null;
        }

        public static bool PackageIdExists(Repository repository, string packageId)
        {
            int parsedId;
            // Non-numeric or out-of-range ids return false without a query.
            if (!int.TryParse(packageId, out parsedId))
                return false;
            // Because parsedId is an int, only its decimal digits and an optional minus sign are
            // concatenated into the SQL text.
            var xmlresults =
                repository.SQLQuery("select Package_ID from t_package where Package_ID" + " = " + parsedId);
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            // SQLQuery returns an XML string in which each matching record is a Row element, so
            // one or more rows means the id exists.
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            if (nodelist.Count > 0)
                return true;
            return false;
        }
    #endregion

    #region Guid Search

        /// <summary>
        /// The GUID must equal ea_guid exactly. A hit is marked with match type "guid", and any
        /// failure returns null.
        /// </summary>
        public static SearchResultItem ByGuid(Repository repository, string guid)
        {
            if (PackageGuidExists(repository, guid))
            {
                var package = repository.GetPackageByGuid(guid);
                if (package != null)
                {
                    return new SearchResultItem()
                                               {
                        Element = package,
                        Name = package.Name,
                        Type = typeof(Package),
                        MatchType = "guid",
                        Path = GetPath(repository, package)
                    };
                }
            }

            return null;
        }

        public static bool PackageGuidExists(Repository repository, string packageGuid)
        {
            // A null GUID is queried as an empty string. Single quotes are doubled, so a'b becomes
            // 'a''b' inside the SQL literal.
            var xmlresults =
                repository.SQLQuery("select Package_ID from t_package where ea_guid" + " = '" + (packageGuid ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            if (nodelist.Count > 0)
                return true;
            return false;
        }
    #endregion

    #region Name Search

        /// <summary>
        /// Returns an empty list, never null, when nothing matches.
        /// </summary>
        public static System.Collections.Generic.List<SearchResultItem> ByName(Repository repository, string name)
        {
            var packages = new System.Collections.Generic.List<SearchResultItem>();
            
            // Exact name match. Packages that share a name each produce an item.
            var xmlresults = repository.SQLQuery("select ea_guid from t_package where name = '" + (name ?? string.Empty).Replace("'", "''") + "'");
            var xmldocresults = new XmlDocument();
            xmldocresults.LoadXml(xmlresults);
            var nodelist = xmldocresults.GetElementsByTagName("Row");
            foreach (XmlNode node in nodelist)
            {
                // ea_guid is the only selected column, so a Row's InnerText is the GUID. Rows
                // whose package cannot be loaded are skipped.
                var package = repository.GetPackageByGuid(node.InnerText);
                if (package != null)
                {
                    var item = new SearchResultItem()
                                   {
                        Element = package,
                        Name = package.Name,
                        Type = typeof(Package),
                        MatchType = "name",
                        Path = GetPath(repository, package)
                    };

                    packages.Add(item);
                }
            }
            return packages;
        }
    #endregion

        #region Path Search


        internal static List GetPath(Repository repository, Package package)
        {
            var packagePath = new List();

            // The delimiter set here must match the separator used in the Split below.
            var pathReverse = new SpyUtilities.EaPath(repository) { PathDelimiter = "###" };

            if (package != null)
            {
                // The path is the path of the parent package, split on "###".
                var sPath = pathReverse.GetElementFullPath(0, package.ParentID);
                // An empty path, as for a root model, leaves the list empty.
                if (sPath.Length > 0)
                    packagePath.AddRange(sPath.Split(new[] {"###"}, StringSplitOptions.None));
            }
            // A null package also returns an empty list.
            return packagePath;
        }
    #endregion


    }
}
