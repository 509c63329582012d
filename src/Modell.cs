using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace AsmIDE
{
    /// <summary>
    /// The file behind a source tab: its name, whether it was changed, saving it, and Start
    /// (assemble, link and debug with Turbo Assembler's TASM, TLINK and TD).
    /// </summary>
    public class Modell
    {
        private MyTabItem item;
        private string filename;
        private bool modified;

        public Modell(MyTabItem item, string filename)
        {
            this.item = item;
            this.filename = filename;
        }

        /// <summary>
        /// A new name (Save As) is shown in the tab too.
        /// </summary>
        public string Filename
        {
            get { return filename; }
            set
            {
                filename = value;
                item.Title = Basis.getFilename(filename);
            }
        }

        public bool Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        public void saveFile()
        {
            var editor = (MyTextBox)item.Content;
            File.WriteAllText(filename, editor.Text, Encoding.Default);
            Modified = false;
        }

        /// <summary>
        /// The tools lie in the folder tasm beside Assembler.exe and work in the source's folder.
        /// On 32-bit Windows they run directly and their output is returned; on 64-bit Windows
        /// DOSBox (folder DOSBox beside Assembler.exe) runs all three.
        /// </summary>
        public string startDebugger()
        {
            string programFolder = AppDomain.CurrentDomain.BaseDirectory;
            string tools = programFolder + "tasm";
            string folder = Basis.getPath(Path.GetFullPath(filename));
            string name = Path.GetFileNameWithoutExtension(filename);

            if (SingVar.getInstance().Win64)
            {
                string dosbox = programFolder + "DOSBox\\DOSBox.exe";
                if (!File.Exists(dosbox)) return notFound(dosbox);
                var proc = new Process();
                proc.StartInfo.FileName = dosbox;
                proc.StartInfo.WorkingDirectory = programFolder + "DOSBox";
                proc.StartInfo.Arguments = "-c \"mount c \\\"" + folder + "\\\"\" -c \"mount d \\\"" + tools + "\\\"\" -c \"C:\"" +
                                           " -c \"D:\\TASM /zi " + name + "\" -c \"D:\\TLINK /v " + name + "\" -c \"D:\\TD " + name + "\"";
                proc.Start();
                return "DOSBox wurde für die Datei " + filename + " gestartet.";
            }

            string tasm = tools + "\\TASM.EXE";
            string tlink = tools + "\\TLINK.EXE";
            string td = tools + "\\TD.EXE";
            foreach (string tool in new string[] { tasm, tlink, td })
            {
                if (!File.Exists(tool)) return notFound(tool);
            }

            var output = new StringBuilder();
            if (runTool(tasm, "/zi " + name, folder, output) == 0 && runTool(tlink, "/v " + name, folder, output) == 0)
            {
                var debugger = new Process();
                debugger.StartInfo.FileName = td;
                debugger.StartInfo.Arguments = name;
                debugger.StartInfo.WorkingDirectory = folder;
                debugger.Start();
            }
            return output.ToString();
        }

        private static string notFound(string file)
        {
            return "Die Datei " + file + " wurde nicht gefunden.";
        }

        /// <summary>
        /// Runs a tool in the given folder, appends its output and returns its exit code.
        /// </summary>
        private static int runTool(string tool, string arguments, string folder, StringBuilder output)
        {
            var proc = new Process();
            proc.StartInfo.FileName = tool;
            proc.StartInfo.Arguments = arguments;
            proc.StartInfo.WorkingDirectory = folder;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.CreateNoWindow = true;
            proc.Start();
            output.Append(proc.StandardOutput.ReadToEnd());
            proc.WaitForExit();
            return proc.ExitCode;
        }
    }
}
