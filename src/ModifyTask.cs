/*
 * Shows a fixed-size dialog that lets the user move a minute count, given to the constructor, up
 * or down in whole hours. Both buttons change the public _minutes field and then call refresh_view
 * to rewrite the label. The label is also filled once on Load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TimeTracker
{
	public class ModifyTask : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonSubtract;
		private System.Windows.Forms.Button buttonAdd;
		public int _minutes = 0;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		public ModifyTask( int minutes )
		{
			_minutes = minutes;
			// _minutes is set before the controls exist, so the label is first filled on Load, not
			// here.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyTask));
			this.buttonSubtract = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonSubtract
			// 
			this.buttonSubtract.Location = new System.Drawing.Point(8, 8);
			this.buttonSubtract.Name = "buttonSubtract";
			this.buttonSubtract.Size = new System.Drawing.Size(136, 64);
			this.buttonSubtract.TabIndex = 0;
			this.buttonSubtract.Text = "Subtract 1 Hour";
			this.buttonSubtract.Click += new System.EventHandler(this.buttonSubtract_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(152, 8);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(136, 64);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add 1 Hour";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Location = new System.Drawing.Point(16, 88);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 32);
			this.label1.TabIndex = 2;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ModifyTask
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(294, 132);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonSubtract);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModifyTask";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modifying task";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ModifyTask_Closing);
			this.Load += new System.EventHandler(this.ModifyTask_Load);
			this.ResumeLayout(false);

		}

		private void buttonSubtract_Click(object sender, System.EventArgs e)
		{
			_minutes -= 60;
			// The count is clamped at zero. For example, 30 minutes minus 60 gives -30, which is
			// stored as 0.
			if ( _minutes < 0 )
			{
				_minutes = 0;
			}
			refresh_view();
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			_minutes += 60;
			refresh_view();
		}

		private void ModifyTask_Load(object sender, System.EventArgs e)
		{
			refresh_view();
		}

		private void refresh_view()
		{
			// Dividing by 60.0 keeps the fraction. For example, 90 minutes shows as 1.5 hours and
			// 100 minutes as 1.67.
			double hours = Math.Round(_minutes / 60.0, 2);
			label1.Text = hours + " hours spent on task.";
		}

		private void ModifyTask_Closing(object sender, CancelEventArgs e)
		{
		}
	}
}
