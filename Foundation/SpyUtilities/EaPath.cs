using System.Collections.Generic;
using EA;

namespace SELDAZO.EAAddin.SpyUtilities
{
    /// <summary>
    /// Builds the path of a model item from the root model down, its names joined by PathDelimiter.
    /// </summary>
    public class EaPath
    {
        private readonly Repository repository;

        public EaPath(Repository repository)
        {
            this.repository = repository;
        }

        public string PathDelimiter { get; set; }

        /// <summary>
        /// The names from the root model down to package packageId, then the parent elements down to
        /// element parentId when it is not 0; empty for package 0.
        /// </summary>
        public string GetElementFullPath(int parentId, int packageId)
        {
            var names = new List<string>();
            for (Element parent = parentId == 0 ? null : repository.GetElementByID(parentId);
                 parent != null;
                 parent = parent.ParentID == 0 ? null : repository.GetElementByID(parent.ParentID))
            {
                names.Insert(0, parent.Name);
            }
            for (Package package = packageId == 0 ? null : repository.GetPackageByID(packageId);
                 package != null;
                 package = package.ParentID == 0 ? null : repository.GetPackageByID(package.ParentID))
            {
                names.Insert(0, package.Name);
            }
            return string.Join(PathDelimiter, names.ToArray());
        }

        /// <summary>
        /// The path of what holds the element, followed by the element's own name.
        /// </summary>
        public string GetElementFullPath(Element element)
        {
            string path = GetElementFullPath(element.ParentID, element.PackageID);
            return path.Length == 0 ? element.Name : path + PathDelimiter + element.Name;
        }
    }
}
