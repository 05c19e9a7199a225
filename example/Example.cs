using System;
using System.Windows.Forms;

namespace TimeTracker
{
	/// <summary>
	/// The dialogs' caller: Example.exe minutes report_file
	/// </summary>
	public class Example
	{
		[STAThread]
		static void Main( string[] args )
		{
			ModifyTask modify = new ModifyTask(int.Parse(args[0]));
			modify.ShowDialog();
			Console.WriteLine(modify._minutes + " minutes spent on task.");

			Application.Run(new Reporting(args[1]));
		}
	}
}
