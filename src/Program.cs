/*
 * Runs the BelsaNex window as the application's main form, with visual styles.
 */
using System;
using System.Windows.Forms;

namespace BelsaNex
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new BelsaNex());
		}
	}
}
