/*
 * Reads a tab-separated report file on Load and fills a list view with one row per usable line.
 * From the third field of each row it builds the average weekly hours and finds the week with the
 * most hours, and shows both in two status labels. If the file cannot be opened or read, the form
 * shows a message and closes itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace TimeTracker
{
	public class Reporting : System.Windows.Forms.Form
	{
		private string _report_file;

		private System.Windows.Forms.ListView report;
		private System.Windows.Forms.ColumnHeader columnDateBegin;
		private System.Windows.Forms.ColumnHeader columnDateEnd;
		private System.Windows.Forms.ColumnHeader columnTotalHours;
		private System.Windows.Forms.ColumnHeader columnTask1;
		private System.Windows.Forms.ColumnHeader columnTask1Pst;
		private System.Windows.Forms.ColumnHeader columnTask2;
		private System.Windows.Forms.ColumnHeader columnTask2Pst;
		private System.Windows.Forms.ColumnHeader columnTask3;
		private System.Windows.Forms.ColumnHeader columnTask3Pst;
		private System.Windows.Forms.ColumnHeader columnTask4;
		private System.Windows.Forms.ColumnHeader columnTask4Pst;
		private System.Windows.Forms.Label status1;
		private System.Windows.Forms.Label status2;
		private System.ComponentModel.Container components = null;

		public Reporting( string report_file )
		{
			_report_file = report_file;
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Reporting));
			this.report = new System.Windows.Forms.ListView();
			this.columnDateBegin = new System.Windows.Forms.ColumnHeader();
			this.columnDateEnd = new System.Windows.Forms.ColumnHeader();
			this.columnTotalHours = new System.Windows.Forms.ColumnHeader();
			this.columnTask1 = new System.Windows.Forms.ColumnHeader();
			this.columnTask1Pst = new System.Windows.Forms.ColumnHeader();
			this.columnTask2 = new System.Windows.Forms.ColumnHeader();
			this.columnTask2Pst = new System.Windows.Forms.ColumnHeader();
			this.columnTask3 = new System.Windows.Forms.ColumnHeader();
			this.columnTask3Pst = new System.Windows.Forms.ColumnHeader();
			this.columnTask4 = new System.Windows.Forms.ColumnHeader();
			this.columnTask4Pst = new System.Windows.Forms.ColumnHeader();
			this.status1 = new System.Windows.Forms.Label();
			this.status2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// report
			// 
			this.report.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnDateBegin,
																					  this.columnDateEnd,
																					  this.columnTotalHours,
																					  this.columnTask1,
																					  this.columnTask1Pst,
																					  this.columnTask2,
																					  this.columnTask2Pst,
																					  this.columnTask3,
																					  this.columnTask3Pst,
																					  this.columnTask4,
																					  this.columnTask4Pst});
			this.report.Location = new System.Drawing.Point(8, 8);
			this.report.MultiSelect = false;
			this.report.Name = "report";
			this.report.Size = new System.Drawing.Size(952, 400);
			this.report.TabIndex = 0;
			this.report.View = System.Windows.Forms.View.Details;
			// 
			// columnDateBegin
			// 
			this.columnDateBegin.Text = "Start Date";
			this.columnDateBegin.Width = 93;
			// 
			// columnDateEnd
			// 
			this.columnDateEnd.Text = "Date End";
			this.columnDateEnd.Width = 89;
			// 
			// columnTotalHours
			// 
			this.columnTotalHours.Text = "Total Hours";
			this.columnTotalHours.Width = 74;
			// 
			// columnTask1
			// 
			this.columnTask1.Text = "Task 1 Name";
			this.columnTask1.Width = 117;
			// 
			// columnTask1Pst
			// 
			this.columnTask1Pst.Text = "% Time";
			this.columnTask1Pst.Width = 48;
			// 
			// columnTask2
			// 
			this.columnTask2.Text = "Task 2 Name";
			this.columnTask2.Width = 119;
			// 
			// columnTask2Pst
			// 
			this.columnTask2Pst.Text = "% Time";
			this.columnTask2Pst.Width = 48;
			// 
			// columnTask3
			// 
			this.columnTask3.Text = "Task 3 Name";
			this.columnTask3.Width = 122;
			// 
			// columnTask3Pst
			// 
			this.columnTask3Pst.Text = "% Time";
			this.columnTask3Pst.Width = 48;
			// 
			// columnTask4
			// 
			this.columnTask4.Text = "Task 4 Name";
			this.columnTask4.Width = 131;
			// 
			// columnTask4Pst
			// 
			this.columnTask4Pst.Text = "% Time";
			this.columnTask4Pst.Width = 56;
			// 
			// status1
			// 
			this.status1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.status1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.status1.Location = new System.Drawing.Point(8, 416);
			this.status1.Name = "status1";
			this.status1.Size = new System.Drawing.Size(840, 23);
			this.status1.TabIndex = 1;
			this.status1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// status2
			// 
			this.status2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.status2.ForeColor = System.Drawing.SystemColors.Highlight;
			this.status2.Location = new System.Drawing.Point(8, 440);
			this.status2.Name = "status2";
			this.status2.Size = new System.Drawing.Size(840, 23);
			this.status2.TabIndex = 2;
			// 
			// Reporting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(966, 476);
			this.Controls.Add(this.status2);
			this.Controls.Add(this.status1);
			this.Controls.Add(this.report);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Reporting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reporting";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Reporting_Load);
			this.ResumeLayout(false);

		}

		private void Reporting_Load(object sender, System.EventArgs e)
		{
			refresh_view();
		}

		private void refresh_view()
		{
			bool report_read = true;
			
			double avg_working_hours = 0;
			int averaged_weeks = 0;

			DateTime longest_week = DateTime.Now;
			DateTime longest_week_end = DateTime.Now;
			double longest_week_hours = 0;

			// Loading up previous report
			try
			{
				using(StreamReader reader = File.OpenText( _report_file))
				{
					string input = null;
					while (( input = reader.ReadLine()) != null)
					{
						string[] fields = null;
						try
						{
							// A line is split into at most 16 fields, so any tabs past the
							// fifteenth stay inside the last field. Lines with fewer than 12
							// fields are skipped.
							fields = input.Split(new char[] {'\t'}, 16); 

							if (fields.Length >= 12)
							{
								// The row is added before its hours are parsed. A row whose total
								// does not parse still shows, but it counts toward neither the
								// average nor the longest week.
								ListViewItem curr_item = new ListViewItem(fields);
								report.Items.Add( curr_item );

								// Caclculate stuff
								try
								{
									double total_hours = double.Parse(fields[2]);
									avg_working_hours += total_hours;
									averaged_weeks++;

									// Find the longest week
									if (total_hours > longest_week_hours)
									{
										// Because the test is strict, the first of several
										// equal-highest weeks is kept. Since the comparison starts
										// at 0, weeks with zero or negative totals are never
										// chosen.
										longest_week_hours = total_hours;
										string date_start = fields[0];
										string date_end = fields[1];

										char[] dates_chars = new char[] {'/'};
										// Each date is read as year/month/day split on slashes.
										// With fewer than three parts, the previous date is kept,
										// which starts as DateTime.Now.
										string[] date_parts = date_start.Split(dates_chars, 3);
										
										if (date_parts.Length >= 3)
										{
											longest_week = new DateTime(int.Parse(date_parts[0]), int.Parse(date_parts[1]), int.Parse(date_parts[2]));
										}

										date_parts = date_end.Split(dates_chars, 3);
										
										if (date_parts.Length >= 3)
										{
											longest_week_end = new DateTime(int.Parse(date_parts[0]), int.Parse(date_parts[1]), int.Parse(date_parts[2]));
										}
									}
								}
								catch
								{
									// No do nothings
								}
							}
						}
						catch
						{
							// No do nothings
						}
					}
					reader.Close();
				}
			} 
			catch
			{
				// Any failure to open or read the file, such as a missing file, ends up here.
				report_read = false;
			}

			if (!report_read)
			{
				MessageBox.Show(this, "No reports found.");
				
				// Close window
				this.Close();
				return;
			}

			// This check avoids dividing by zero. When no line had a parsable total, both status
			// labels stay empty.
			if (averaged_weeks > 0)
			{
				// For example, totals of 40 and 45.5 over 2 weeks give an average of 42.75.
				avg_working_hours = avg_working_hours / averaged_weeks;

				avg_working_hours = Math.Round( avg_working_hours, 2 );
				longest_week_hours = Math.Round( longest_week_hours, 2 );

				status1.Text = "Average work hours per week so far is " + avg_working_hours + " hours.";

				// ToLongDateString formats each date using the current culture.
				string result_week = longest_week.ToLongDateString();
				string result_week_end = longest_week_end.ToLongDateString();
				status2.Text = "Hardest week so far was " + result_week + "-" + result_week_end + " of "+ longest_week_hours + " hours!";
			}
		}
	}
}
