using System;
using System.IO;
using System.Windows.Forms;

namespace QuadeRio
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(CreateMainForm(args));
		}
		
		/// <summary>
		/// The main window as the program starts it: this version holds no licence check, so it
		/// runs as the demo edition. A folder given as the first argument becomes the source, with
		/// every file under it, all with '\' separators as the form expects.
		/// </summary>
		public static frmMainControl CreateMainForm(string[] args)
		{
			frmMainControl frmMain = new frmMainControl();
			frmMain.blDemo = true;
			if (args.Length > 0 && Directory.Exists(args[0])) {
				string strSource = Path.GetFullPath(args[0]).TrimEnd(Path.DirectorySeparatorChar);
				frmMain.strSourceDirectory = strSource.Replace('/', '\\');
				foreach (string strFile in Directory.GetFiles(strSource, "*", SearchOption.AllDirectories))
					frmMain.srcMboxFiles.Add(strFile.Replace('/', '\\'));
			}
			return frmMain;
		}
	}
}
