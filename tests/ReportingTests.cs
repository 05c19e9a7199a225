/*
 * Writes report files to the temp folder, opens Reporting dialogs on them, and checks the rows
 * listed and the two status texts. A modal message box is closed by a timer, so the test that uses
 * one can finish.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TimeTracker
{
	public class ReportingTests
	{
		private static string Week( string start, string end, string hours )
		{
			// Builds one tab-separated row: start date, end date, total hours, then four name and
			// value pairs, ending with an empty field after the last tab.
			return string.Join("\t", start, end, hours, "Design", "40", "Code", "30", "Tests", "20", "Meetings", "10", "");
		}

		// Writes the report to a temp file and shows it as a caller would.
		private static Reporting Show( params string[] lines )
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			File.WriteAllLines(path, lines);
			Reporting dialog = new Reporting(path);
			dialog.Show();
			// The file is deleted as soon as Show returns, so the dialog must have read it by
			// then.
			File.Delete(path);
			return dialog;
		}

		[Fact]
		public void Lists_the_weeks_with_their_average_and_the_first_hardest_week()
		{
			// Five lines give four rows, because the four-field line is dropped. The average is
			// (40+50+46+50)/4 = 46.5. Both the second and the last week have 50 hours, and the
			// earlier one is reported.
			using (Reporting dialog = Show(
				Week("2026/11/2", "2026/11/6", "40"),
				Week("2026/11/9", "2026/11/13", "50"),
				"2026/11/16\t2026/11/20\t45\ttoo short",
				Week("2026/11/23", "2026/11/27", "46"),
				Week("2026/11/30", "2026/12/4", "50")))
			{
				Assert.Equal(4, ((ListView)dialog.Controls["report"]).Items.Count);
				Assert.Equal("Average work hours per week so far is 46.5 hours.", dialog.Controls["status1"].Text);
				Assert.Equal("Hardest week so far was " + new DateTime(2026, 11, 9).ToLongDateString() + "-"
					+ new DateTime(2026, 11, 13).ToLongDateString() + " of 50 hours!", dialog.Controls["status2"].Text);
			}
		}

		[Fact]
		public void A_row_whose_hours_cannot_be_read_is_listed_but_not_averaged()
		{
			using (Reporting dialog = Show(
				Week("Start Date", "Date End", "Total Hours"),
				Week("2026/11/2", "2026/11/6", "40"),
				Week("2026/11/9", "2026/11/13", "50")))
			{
				Assert.Equal(3, ((ListView)dialog.Controls["report"]).Items.Count);
				// The header row is listed, but its hours are left out, so the average is
				// (40+50)/2 = 45.
				Assert.Equal("Average work hours per week so far is 45 hours.", dialog.Controls["status1"].Text);
			}
		}

		[Fact]
		public void A_missing_report_file_shows_a_message_and_closes_the_dialog()
		{
			Reporting dialog = new Reporting(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
			bool message_shown = false;
			using (Timer timer = new Timer())
			{
				// The message box is modal: close it from its own message loop.
				timer.Interval = 100;
				// The message box runs its own message loop, which fires this Tick while
				// dialog.Show is still blocked. Any open form other than the dialog is taken to be
				// the message box.
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form != dialog)
						{
							message_shown = true;
							form.Close();
							return;
						}
					}
				};
				timer.Start();
				dialog.Show();
			}
			Assert.True(message_shown);
			Assert.True(dialog.IsDisposed);
		}
	}
}
