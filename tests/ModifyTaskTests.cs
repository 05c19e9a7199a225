/*
 * Shows ModifyTask dialogs with a given number of minutes, clicks their buttons through controls
 * looked up by name, and checks both the _minutes field and the hours label. Tests run one at a
 * time because of the assembly attribute.
 */
using System.Windows.Forms;
using Xunit;

// libgdiplus and its fonts crash when forms are drawn on two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TimeTracker
{
	public class ModifyTaskTests
	{
		[Fact]
		public void Hours_are_added_and_subtracted_and_never_go_below_zero()
		{
			using (ModifyTask dialog = new ModifyTask(100))
			{
				dialog.Show();
				// The label shows minutes as hours to two decimals: 100 / 60 = 1.666… is shown as
				// 1.67.
				Assert.Equal("1.67 hours spent on task.", dialog.Controls["label1"].Text);

				((Button)dialog.Controls["buttonAdd"]).PerformClick();
				Assert.Equal(160, dialog._minutes);
				Assert.Equal("2.67 hours spent on task.", dialog.Controls["label1"].Text);
			}

			using (ModifyTask dialog = new ModifyTask(30))
			{
				dialog.Show();
				((Button)dialog.Controls["buttonSubtract"]).PerformClick();
				Assert.Equal(0, dialog._minutes);
				Assert.Equal("0 hours spent on task.", dialog.Controls["label1"].Text);
			}
		}
	}
}
