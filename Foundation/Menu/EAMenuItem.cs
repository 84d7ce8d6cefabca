using System;
using System.Collections.Generic;

namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu
{
    /// <summary>
    /// A menu item of a plug-in; the host shows it where its Location says and raises Click.
    /// </summary>
    public class EAMenuItem
    {
        public EAMenuItem(IntegrationArchitectHost host, string name, MenuLocation location)
        {
            Name = name;
            Location = location;
            SubItems = new List<EAMenuItem>();
        }

        public EAMenuItem(EAMenuItem parent, string name, MenuLocation location)
            : this((IntegrationArchitectHost)null, name, location)
        {
        }

        public string Name { get; private set; }

        public MenuLocation Location { get; private set; }

        /// <summary>
        /// Menu items are ordered by this text.
        /// </summary>
        public string ItemIndex { get; set; }

        public List<EAMenuItem> SubItems { get; private set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
