using System;
using System.Collections.Generic;
using EA;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes
{
    /// <summary>
    /// Searches for the given path. The current delimiter for EA is the safest here.
    /// </summary>
    [Obsolete("use PathAlternate instead")]
    class Path
    {
        public static SearchResultItem ByPath(Repository repository, string path, char[] delimiter)
        {
            // The first segment must equal a root model name exactly.
            string[] sPath = path.Split(delimiter);
            //Model search
            foreach(Package package in repository.Models)
            {
                if (package.Name.Equals(sPath[0]))
                {
                    if (sPath.Length == 1)
                    {
                        return new SearchResultItem()
                        {
                            Element = package,
                            Type = typeof(Package),
                            Name = package.Name,
                            MatchType = "path, exact",
                            Path = new List<string>()
                        };
                    }

                    // Walks down from the second segment, with the matched model as the starting
                    // package.
                    return ParseModel(repository, sPath, 1, package);
                }
            }
            return null;
        }

        /// <summary>
        /// This will process the results structurally by inspecting from the top
        /// of the path backwards.
        /// </summary>
        private static SearchResultItem ParseModel(Repository repository, string[] path, int level, Package package)
        {
            // The package matched the last segment.
            if (level >= path.Length)
                return new SearchResultItem() { Element = package, Type = typeof(Package), Name = package.Name, MatchType = "path, exact", Path = Packages.GetPath(repository, package) };

            //Package search
            for (short i = 0; i < package.Packages.Count; i++)
            {
                Package iPackage = package.Packages.GetAt(i) as Package;
                // Packages are tried before elements and diagrams, and the first name match
                // descends.
                if (iPackage != null && iPackage.Name.Equals(path[level]))
                {
                    return ParseModel(repository, path, level + 1, iPackage);
                }
            }

            //Element Search
            for (short i = 0; i < package.Elements.Count; i++)
            {
                Element element = package.Elements.GetAt(i) as Element;
                if (element != null && element.Name.Equals(path[level]))
                {
                    return new SearchResultItem() { Element = element, Type = typeof(Element), Name = element.Name, MatchType = MatchType(level, path.Length), Path = Elements.GetPath(repository, element) };
                }
            }

            //Diagram Search
            for (short i = 0; i < package.Diagrams.Count; i++)
            {
                Diagram diagram = package.Diagrams.GetAt(i) as Diagram;
                if (diagram != null && diagram.Name.Equals(path[level]))
                {
                    return new SearchResultItem() { Element = diagram, Type = typeof(Diagram), Name = diagram.Name, MatchType = MatchType(level, path.Length), Path = Diagrams.GetPath(repository, diagram) };
                }
            }

            //Return the package at the bottom of the hierarchy, which matched the segment before level
            return new SearchResultItem() { Element = package, Type = typeof(Package), Name = package.Name, MatchType = MatchType(level - 1, path.Length), Path = Packages.GetPath(repository, package) };
        }

        /// <summary>
        /// Gives "path, exact" when level is the last index. Otherwise it appends level - pathLength + 1;
        /// for example, level 1 with 4 segments gives "path, level -2".
        /// </summary>
        private static string MatchType(int level, int pathLength)
        {
            if (level == pathLength - 1)
                return "path, exact";
            return "path, level " + (level - pathLength + 1);
        }
    }

    /// <summary>
    /// Resolves a path by searching for its last segment by name and keeping the first hit whose
    /// full path equals the input.
    /// </summary>
    class PathAlternate
    {
        /// <summary>
        /// Iterates through the given string to resolve a path for a set of search results.
        /// </summary>
        public static SearchResultItem ByPath(Repository repository, string path, char[] delimiter)
        {
            string[] apath = path.Split(delimiter);

            //Handle the case of a model search
            foreach (Package package in repository.Models)
            {
                if (package.Name.Equals(apath[0]))
                {
                    // A single segment that names a model returns that model directly; a root
                    // model's path is empty.
                    if (apath.Length == 1)
                    {
                        return new SearchResultItem()
                        {
                            Element = package,
                            Type = typeof(Package),
                            Name = package.Name,
                            MatchType = "path",
                            Path = new List<string>()
                        };
                    }

                    // Splitting uses the delimiter argument, but the comparison uses the
                    // configured PathDelimiter. Both must describe the same separator for a match.
                    return ParseModel(repository, apath, path, Properties.Settings.Default.PathDelimiter);
                }
            }
            return null;
        }

        public static SearchResultItem ParseModel(Repository repository, string[] apath, string path, string delimiter)
        {
            // Only the last segment is searched by name; the rest of the path is checked through
            // PathEquals.
            string name = apath[apath.Length - 1];
            //Don't allow an empty string to hit the search.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            //Package Search
            List<SearchResultItem> packages = SearchTypes.Packages.ByName(repository, name);
            foreach (SearchResultItem result in packages)
            {
                if (result.PathEquals(path, delimiter))
                {
                    result.MatchType = "path";
                    return result;
                }
            }

            //Element Search
            List<SearchResultItem> elements = SearchTypes.Elements.ByName(repository, name);
            foreach (SearchResultItem result in elements)
            {
                if (result.PathEquals(path, delimiter))
                {
                    result.MatchType = "path";
                    return result;
                }
            }

            //Diagram Search
            List<SearchResultItem> diagrams = SearchTypes.Diagrams.ByName(repository, name);
            foreach (SearchResultItem result in diagrams)
            {
                if (result.PathEquals(path, delimiter))
                {
                    result.MatchType = "path";
                    return result;
                }
            }

            //Method Search
            List<SearchResultItem> methods = SearchTypes.Methods.ByName(repository, name);
            foreach (SearchResultItem result in methods)
            {
                if (result.PathEquals(path, delimiter))
                {
                    result.MatchType = "path";
                    return result;
                }
            }

            //Attribute Search
            List<SearchResultItem> attributes = SearchTypes.Attributes.ByName(repository, name);
            foreach (SearchResultItem result in attributes)
            {
                if (result.PathEquals(path, delimiter))
                {
                    result.MatchType = "path";
                    return result;
                }
            }
            return null;
        }
    }
}
