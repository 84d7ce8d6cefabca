/*
 * Empties the Style string of each object on a diagram, or of a single diagram object, and saves
 * each through Update; null arguments are skipped.
 */
namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Traces
{
	internal class ResetStyles
	{
		public void RemoveStyleInfo(EA.Diagram diagram)
		{
			if (diagram != null)
			{
				for (short i = 0; i < diagram.DiagramObjects.Count; i++)
				{
					EA.DiagramObject diagramObject = diagram.DiagramObjects.GetAt(i) as EA.DiagramObject;
					RemoveStyleInfo(diagramObject);
				}
			}
		}

		public void RemoveStyleInfo(EA.DiagramObject diagramObject)
		{
			if (diagramObject != null)
			{
				diagramObject.Style = string.Empty;
				diagramObject.Update();
			}
		}
	}
}
