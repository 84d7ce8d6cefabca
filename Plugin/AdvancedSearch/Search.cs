/*
 * Runs one search across several model kinds and appends every hit, as a SearchResultItem, to the
 * given ListBox. The ListBox is the only shared state, and it is never cleared here, so the caller
 * must clear it if results should not pile up. Each method queries the kinds in a fixed order
 * (attributes, connectors, diagrams, elements, methods, packages), so the list shows hits grouped
 * by kind in that order. Unless the list box is set otherwise, each item appears as its ToString
 * text, for example "Order (EA.Diagram) -> match: name".
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch
{
    /// <summary>
    /// Holds no fields, so calls on one instance do not depend on each other.
    /// </summary>
    internal class Search
    {
        /// <summary>
        /// IDs are numbers that each kind numbers on its own, so one call can add several items.
        /// For example, id "5" adds both connector 5 and diagram 5 when both exist. A non-numeric
        /// id makes the shown Connectors and Diagrams checks fail their int parse and add nothing.
        /// </summary>
        public void SearchById(EA.Repository repository, ListBox listBox, string id)
        {
            // attribute
            SearchResultItem attribute = Attributes.ById(repository, id);
            if (attribute != null)
                listBox.Items.Add(attribute);

            // connector
            SearchResultItem connector = Connectors.ById(repository, id);
            if (connector != null)
                listBox.Items.Add(connector);

            // diagram
            SearchResultItem diagram = Diagrams.ById(repository, id);
            if (diagram != null)
                listBox.Items.Add(diagram);

            // element
            SearchResultItem element = Elements.ById(repository, id);
            if (element != null)
                listBox.Items.Add(element);

            // method
            SearchResultItem method = Methods.ById(repository, id);
            if (method != null)
                listBox.Items.Add(method);

            // package
            SearchResultItem package = Packages.ById(repository, id);
            if (package != null)
                listBox.Items.Add(package);
        }

        /// <summary>
        /// For connectors and diagrams, ByGuid first runs an SQL existence check and returns null
        /// when the GUID has no row, so missing GUIDs add nothing.
        /// </summary>
        public void SearchByGuid(EA.Repository repository, ListBox listBox, string guid)
        {
            // attribute
            SearchResultItem attribute = Attributes.ByGuid(repository, guid);
            if (attribute != null)
                listBox.Items.Add(attribute);

            // connector
            SearchResultItem connector = Connectors.ByGuid(repository, guid);
            if (connector != null)
                listBox.Items.Add(connector);

            // diagram
            SearchResultItem diagram = Diagrams.ByGuid(repository, guid);
            if (diagram != null)
                listBox.Items.Add(diagram);

            // element
            SearchResultItem element = Elements.ByGuid(repository, guid);
            if (element != null)
                listBox.Items.Add(element);

            // method
            SearchResultItem method = Methods.ByGuid(repository, guid);
            if (method != null)
                listBox.Items.Add(method);

            // package
            SearchResultItem package = Packages.ByGuid(repository, guid);
            if (package != null)
                listBox.Items.Add(package);
        }

        /// <summary>
        /// ToCharArray passes each character of the PathDelimiter setting as a separate char, so a
        /// setting of "./" supplies both '.' and '/'. At most one item is added.
        /// </summary>
        public void SearchByPath(EA.Repository repository, ListBox listBox, string path)
        {
            // path
            SearchResultItem element = PathAlternate.ByPath(repository, 
                path, Properties.Settings.Default.PathDelimiter.ToCharArray());
            if (element != null)
                listBox.Items.Add(element);
        }

        /// <summary>
        /// Connectors and Diagrams match the name exactly through SQL equality after doubling
        /// single quotes, and they always return a list, possibly empty.
        /// </summary>
        public void SearchByName(EA.Repository repository, ListBox listBox, string name)
        {
            // attribute
            List<SearchResultItem> attributes = Attributes.ByName(repository, name);
            // The Count check only skips the AddRange call when nothing was found.
            if (attributes.Count > 0)
                listBox.Items.AddRange(attributes.ToArray());

            // connector
            List<SearchResultItem> connectors = Connectors.ByName(repository, name);
            if (connectors.Count > 0)
                listBox.Items.AddRange(connectors.ToArray());

            // diagram
            List<SearchResultItem> diagrams = Diagrams.ByName(repository, name);
            if (diagrams.Count > 0)
                listBox.Items.AddRange(diagrams.ToArray());

            // element
            List<SearchResultItem> elements = Elements.ByName(repository, name);
            if (elements.Count > 0)
                listBox.Items.AddRange(elements.ToArray());

            // method
            List<SearchResultItem> methods = Methods.ByName(repository, name);
            if (methods.Count > 0)
                listBox.Items.AddRange(methods.ToArray());

            // package
            List<SearchResultItem> packages = Packages.ByName(repository, name);
            if (packages.Count > 0)
                listBox.Items.AddRange(packages.ToArray());
        }

        /// <summary>
        /// Unlike the other multi-kind searches, this one has no package step, so packages never
        /// appear in type results.
        /// </summary>
        public void SearchByType(EA.Repository repository, ListBox listBox, string type)
        {
            // attribute
            List<SearchResultItem> attributes = Attributes.ByType(repository, type);
            if (attributes.Count > 0)
                listBox.Items.AddRange(attributes.ToArray());

            // connector
            List<SearchResultItem> connectors = Connectors.ByType(repository, type);
            if (connectors.Count > 0)
                listBox.Items.AddRange(connectors.ToArray());

            // diagram
            List<SearchResultItem> diagrams = Diagrams.ByType(repository, type);
            if (diagrams.Count > 0)
                listBox.Items.AddRange(diagrams.ToArray());

            // element
            List<SearchResultItem> elements = Elements.ByType(repository, type);
            if (elements.Count > 0)
                listBox.Items.AddRange(elements.ToArray());

            // method
            List<SearchResultItem> methods = Methods.ByType(repository, type);
            if (methods.Count > 0)
                listBox.Items.AddRange(methods.ToArray());
        }
    }
}
