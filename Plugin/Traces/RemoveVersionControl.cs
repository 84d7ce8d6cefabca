/*
 * Clears version-control state from every controlled package of an EA repository once the user
 * confirms. RemoveForAllPackages reads the IDs of controlled packages by SQL, resets the flags
 * directly in t_package, then revisits each collected package through the object model to strip
 * flags, path and lock. It then offers to empty the stored version-control configurations, with a
 * progress window ticking once for the bulk update and once per package.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Traces.Properties;
using SELDAZO.UserInfo;
#pragma warning disable 612

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Traces
{
	public class RemoveVersionControl
	{
		/// <summary>
		/// Matches both stored values of IsControlled that mark a package as controlled.
		/// </summary>
		private const string SqlFindPackages = "SELECT Package_ID FROM t_package WHERE IsControlled = -1 OR IsControlled = 1 ORDER BY Parent_ID DESC";
		private const string SqlUpdatePackages = "UPDATE t_package SET IsControlled = 0, "+
												 "\tXMLPath = NULL WHERE IsControlled = -1";
		private const string SqlDeleteVcConfig = "UPDATE t_genopt SET [Option] = '<VCConfigs/>' WHERE AppliesTo='VCConfigs'";


		internal void RemoveForAllPackages(EA.Repository repository)
		{
			if (MessageBox.Show(Resources.RemoveVersionControl_Remove_Question,
			                    Resources.RemoveVersionControl_Remove_Title,
			                    MessageBoxButtons.YesNo,
			                    MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			if( repository == null )
				return;


			// Stays 0 until the loop starts, so an error prefixed with [0] arose before any
			// package was processed.
			int currentPackageId =0;
			try
			{
				// Must run before SqlUpdatePackages, which clears IsControlled = -1 and would
				// otherwise hide those packages from this query.
				List<int> packageIds = CollectPackages(repository);

				ProgressInfo.Show(Resources.RemoveVersionControl_Remove_Title,
									"processing packages");
				// One tick for the bulk SQL update plus one per collected package, e.g. 5 packages
				// give a maximum of 6.
				ProgressInfo.Maximum = packageIds.Count + 1;
				ProgressInfo.StayOnTop = false;

				ExecuteSqlUpdate(repository, SqlUpdatePackages);
				ProgressInfo.Next();

				foreach (int curPackageId in packageIds)
				{
					currentPackageId = curPackageId;

					EA.Package curPackage = repository.GetPackageByID(curPackageId);
					if (curPackage != null)
					{
						RemoveVcFlags(curPackage);
						curPackage.XMLPath = "";
						curPackage.IsControlled = false;
						if (curPackage.Element != null)
							curPackage.Element.Locked = false;

						curPackage.Update();
					}

					ProgressInfo.Next();
				}
				System.Threading.Thread.Sleep(750);

				ProgressInfo.Close();

				// Declining leaves the VCConfigs entry in t_genopt untouched; the package changes
				// above remain either way.
				if (MessageBox.Show(string.Format(Resources.RemoveVersionControl_RemoveVCConfig, packageIds.Count),
				                    Resources.RemoveVersionControl_Remove_Title,
				                    MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					ExecuteSqlUpdate(repository, SqlDeleteVcConfig);
				}
			}
			catch (Exception ex)
			{
				Messages.ErrorMemo(String.Format("[{0}] {1}", currentPackageId, ex.Message), ex);
			}
			finally
			{
				ProgressInfo.Close();
			}
		}

		private static List<int> CollectPackages(EA.Repository repository)
		{
			List<int> result = new List<int>();
			// The result is loaded as XML; with one selected column each Row's text is just the
			// Package_ID, and non-numeric text makes Convert.ToInt32 throw into the caller's
			// catch.
			string resultXml = repository.SQLQuery(SqlFindPackages);
			var doc = new XmlDocument();
			doc.LoadXml(resultXml);
			XmlNodeList nodes = doc.GetElementsByTagName("Row");
			foreach (XmlNode curNode in nodes)
			{
				result.Add(Convert.ToInt32(curNode.InnerText));
			}

			return result;
		}


		private static void RemoveVcFlags(EA.Package package)
		{
			if (string.IsNullOrEmpty(package.Flags))
				return;

			var flags = new List<string>();
			flags.AddRange(package.Flags.Split(';'));

			bool isDirty = false;
			// Walks backwards so RemoveAt does not shift entries not yet visited; e.g.
			// "VCCFG=a;CRC=b;x" ends as "x".
			for (int i = flags.Count - 1; i > -1; i--)
			{
				if (flags[i].StartsWith("VCCFG") || flags[i].StartsWith("CRC"))
				{
					flags.RemoveAt(i);
					isDirty = true;
				}
			}
			if (isDirty)
				package.Flags = string.Join(";", flags.ToArray());
		}

		private static void ExecuteSqlUpdate(EA.Repository repository, string sql)
		{
			try
			{
				// An error from the statement or the refresh is shown, and the caller goes on.
				repository.Execute(sql);
				repository.RefreshModelView(0);
			}
			catch (Exception ex)
			{
				Messages.ErrorMemo(ex.Message, ex);
			}
		}

	}
}
#pragma warning restore 612
