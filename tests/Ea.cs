using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// EA's part in a test: a model made from the sample model script, the add-in connected to it as
    /// EA connects it, and what the EA stand-in printed.
    /// </summary>
    internal sealed class Ea : IDisposable
    {
        public readonly Repository Repository = new Repository();
        public readonly IntegrationArchitectHost Addin = new IntegrationArchitectHost();
        private readonly StringWriter printed = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly Timer answering = new Timer { Interval = 50 };
        private readonly Queue<string> answers = new Queue<string>();

        public Ea()
        {
            string folder = Path.GetDirectoryName(typeof(Ea).Assembly.Location);
            Repository.OpenFile(Path.GetTempFileName());
            Repository.Execute(File.ReadAllText(Path.Combine(folder, "SampleModel.sql")));
            Console.SetOut(printed);
            Addin.EA_Connect(Repository);
            answering.Tick += AnswerDialog;
        }

        /// <summary>What the stand-in printed since the last call.</summary>
        public string Printed()
        {
            string text = printed.ToString();
            printed.GetStringBuilder().Clear();
            return text;
        }

        /// <summary>The texts of the dialogs answered so far, each as "caption: text".</summary>
        public readonly List<string> Dialogs = new List<string>();

        /// <summary>The next dialogs are answered with these buttons, in turn.</summary>
        public Ea Answer(params string[] buttons)
        {
            foreach (string button in buttons)
                answers.Enqueue(button);
            answering.Start();
            return this;
        }

        public void Click(string location, string menuName, string itemName)
        {
            Addin.EA_MenuClick(Repository, location, menuName, itemName);
        }

        /// <summary>The first column of each row a query returns.</summary>
        public List<string> Query(string sql)
        {
            var document = new XmlDocument();
            document.LoadXml(Repository.SQLQuery(sql));
            return document.GetElementsByTagName("Row").Cast<XmlNode>().Select(row => row.FirstChild.InnerText).ToList();
        }

        private void AnswerDialog(object sender, EventArgs e)
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
            if (box == null || answers.Count == 0)
                return;
            // Mono's message box draws its text itself and keeps it in this field.
            object text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Dialogs.Add(box.Text + ": " + text);
            string answer = answers.Dequeue();
            box.Controls.OfType<Button>().First(button => button.Text == answer).PerformClick();
        }

        public void Dispose()
        {
            answering.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            Console.SetOut(console);
        }
    }
}
