// Stand-in for the CAD host program, which can't be had here. It plays the host's part and no
// more: it holds documents (a document is a file path, its title the file name; a title without an extension is a document never saved),
// answers the plug-in's calls on them, loads the plug-in's add-in class and runs the message loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using sw_fa_prod_selector_online.UI;

namespace CadHost
{
    public class HostApp : ISldWorks, SldWorks
    {
        public List<Document> Documents { get; } = new List<Document>();
        public Document Active { get; private set; }
        public Dictionary<int, string> Preferences { get; } = new Dictionary<int, string>();

        public object ActiveDoc => Active;

        /// <summary>
        /// Opens the file at path as a document and makes it the active one.
        /// </summary>
        public Document Open(string path)
        {
            Document doc = Documents.FirstOrDefault(x => x.Path == path);
            if (doc == null)
            {
                doc = new Document(path);
                Documents.Add(doc);
            }
            Active = doc;
            return doc;
        }

        public object NewDocument(string TemplateName, int PaperSize, double Width, double Height)
        {
            return Open(TemplateName);
        }

        public object ActivateDoc(string Name)
        {
            Document doc = Documents.FirstOrDefault(x => x.GetTitle() == Name);
            if (doc != null)
            {
                Active = doc;
            }
            return doc;
        }

        public object ActivateDoc3(string Name, bool UseUserPreferences, int Option, ref int Errors)
        {
            object doc = ActivateDoc(Name);
            Errors = doc == null ? 1 : 0;
            return doc;
        }

        public void CloseDoc(string Name)
        {
            Documents.RemoveAll(x => x.GetTitle() == Name || x.Path == Name);
            if (Active != null && !Documents.Contains(Active))
            {
                Active = Documents.LastOrDefault();
            }
        }

        public string GetUserPreferenceStringValue(int UserPreference)
        {
            return Preferences.TryGetValue(UserPreference, out string value) ? value : string.Empty;
        }

        public bool SetUserPreferenceStringValue(int UserPreference, string Value)
        {
            Preferences[UserPreference] = Value;
            return true;
        }
    }

    /// <summary>
    /// A document on a file. An assembly records its components as "component=PATH" lines, written
    /// to its file by Save.
    /// </summary>
    public class Document : ModelDoc2, AssemblyDoc, ModelDocExtension
    {
        public Document(string path)
        {
            Path = path;
        }

        public string Path { get; }
        public List<string> Components { get; } = new List<string>();

        public string GetTitle() => System.IO.Path.GetFileName(Path);

        public string GetPathName() => Path;

        public ModelDocExtension Extension => this;

        public bool Save()
        {
            var lines = File.Exists(Path) ? File.ReadAllLines(Path).Where(x => !x.StartsWith("component=")).ToList() : new List<string>();
            lines.AddRange(Components.Select(x => "component=" + x));
            File.WriteAllLines(Path, lines);
            return true;
        }

        public int SaveAs3(string NewName, int SaveAsVersion, int Options)
        {
            File.Copy(Path, NewName, true);
            return 0;
        }

        public bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings)
        {
            SaveAs3(Name, Version, Options);
            return true;
        }

        public object AddComponent5(string CompName, int ConfigOption, string NewConfigName, bool UseConfigForPartReferences, string ExistingConfigName, double X, double Y, double Z)
        {
            Components.Add(CompName);
            return CompName;
        }
    }

    public static class Program
    {
        /// <summary>
        /// CadHost [--assembly PATH]: starts with that assembly open, loads the plug-in.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var host = new HostApp();
            int at = Array.IndexOf(args, "--assembly");
            if (at >= 0 && at + 1 < args.Length)
            {
                host.Open(System.IO.Path.GetFullPath(args[at + 1]));
            }
            var window = new Form { Text = "CAD host stand-in", StartPosition = FormStartPosition.Manual, Left = 600, Top = 0, Width = 400, Height = 300 };
            var docs = new ListBox { Dock = DockStyle.Fill };
            window.Controls.Add(docs);
            var timer = new Timer { Interval = 1000, Enabled = true };
            timer.Tick += (s, e) =>
            {
                docs.DataSource = host.Documents.Select(x => (x == host.Active ? "* " : "  ") + x.Path).ToList();
            };
            // A double-click on a document makes it the active one, as switching windows does.
            docs.MouseDoubleClick += (s, e) =>
            {
                int index = docs.IndexFromPoint(e.Location);
                if (index >= 0 && index < host.Documents.Count)
                {
                    host.Open(host.Documents[index].Path);
                }
            };
            var addin = new SwAddin();
            addin.ConnectToSW(host, 0);
            window.FormClosed += (s, e) => addin.DisconnectFromSW();
            Application.Run(window);
        }
    }
}
