using System;
using System.Linq;
using System.IO;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Traces
{
	internal class EaSql
	{
		internal static string GetOleConnectionString(string eaConnectionString)
		{
			// Wenn als Datei angegeben und die Datei bekannt ist, diesen Weg gehen
			if (eaConnectionString.ToLower().Contains(".eap") && File.Exists(eaConnectionString))
				return String.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}", eaConnectionString);

			// Everything after the "Connect=" marker is taken as the connection string; 8 is the
			// marker's length. Without the marker the whole string is returned.
			int pos = eaConnectionString.IndexOf("Connect=");
			return eaConnectionString.Substring(pos < 0 ? 0 : pos+8);
		}

		internal static string GetOdbcConnectionString(string eaConnectionString)
		{
			string result = string.Empty;

			// z.B. : "Provider=CIMPP.OLEDB.1;Persist Security Info=False;User ID=EA;Data Source=dbserver.example;"
			int pos = eaConnectionString.IndexOf("Connect=");
			// Same "Connect=" cut as the OLE variant, so the same rule applies when the marker is
			// absent.
			string oleConStr = eaConnectionString.Substring(pos < 0 ? 0 : pos + 8);

			foreach (string curPart in oleConStr.Split(';'))
			{
				// Only data source, password and user are carried over, mapped to DSN, PWD and
				// UID; other parts are dropped. "Data Source=x;User ID=y" yields "DSN=x;UID=y;".
				if (curPart.StartsWith("Data Source="))
					result += "DSN=" + curPart.Substring(12) + ";";
				else if (curPart.StartsWith("Password="))
					result += "PWD=" + curPart.Substring(9) + ";";
				else if (curPart.StartsWith("User ID="))
					result += "UID=" + curPart.Substring(8) + ";";
			}

			return result;
		}
	}
}
