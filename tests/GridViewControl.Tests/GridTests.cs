/*
 * Checks the Grid control on its own: in owner-data mode it asks for the text of visible cells
 * through OnGetDispInfo, VScrollPos moves one row per scroll call, and a mouse-down below the last
 * row leaves the selection alone. Each test sizes the grid and calls Initialize before adding
 * columns and rows.
 */
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GridViewControl;
using Xunit;

namespace GridViewControl.Tests
{
	public class GridTests
	{
		[Fact]
		public void OwnerDataGridAsksForTheTextOfEachVisibleCell()
		{
			Grid objGrid = new Grid();
			objGrid.Size = new Size(300, 200);
			objGrid.Initialize();
			// With OwnerData the grid is given no text of its own and raises OnGetDispInfo for the
			// cells it paints.
			objGrid.OwnerData = true;
			objGrid.InsertColumn(0, "Packet", 80);
			objGrid.InsertColumn(1, "Time", 80);
			objGrid.SetRowCount(3);
			ArrayList aAsked = new ArrayList();
			objGrid.OnGetDispInfo += delegate(object sender, System.EventArgs e)
			{
				GcDispInfoEventArgs objArgs = (GcDispInfoEventArgs)e;
				aAsked.Add(objArgs.RowIndex + ":" + objArgs.ColumnIndex);
				objArgs.GridText = "x";
			};
			Form objForm = new Form();
			objForm.Controls.Add(objGrid);
			objForm.Show();
			// Showing the form and pumping messages makes the grid paint, which raises the
			// requests.
			Application.DoEvents();
			objForm.Close();

			Assert.True(aAsked.Contains("2:1"));
			// With three rows, row 3 does not exist and must not be asked for.
			Assert.False(aAsked.Contains("3:0"));
		}

		[Fact]
		public void ScrollingUpOneRowAtATimeReachesTheTopRow()
		{
			Grid objGrid = new Grid();
			objGrid.Size = new Size(300, 200);
			objGrid.Initialize();
			objGrid.InsertColumn(0, "Packet", 80);
			objGrid.SetRowCount(50);
			objGrid.OnGridDownScroll();
			objGrid.OnGridDownScroll();
			Assert.Equal(2ul, objGrid.VScrollPos);
			objGrid.OnGridUpScroll();
			objGrid.OnGridUpScroll();
			Assert.Equal(0ul, objGrid.VScrollPos);
		}

		[Fact]
		public void AClickBelowTheLastRowKeepsTheSelection()
		{
			Grid objGrid = new Grid();
			objGrid.Size = new Size(300, 200);
			objGrid.Initialize();
			objGrid.InsertColumn(0, "Packet", 80);
			objGrid.SetRowCount(3);
			objGrid.SetSelectedIndex = 1;
			Control cRows = (Control)typeof(Grid).GetField("m_cGridControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objGrid);
			// Y 190 of a 200-pixel grid lies far below three rows; the protected OnMouseDown is
			// reached by reflection on the inner rows control.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cRows, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 190, 0) });
			Assert.Equal(1ul, objGrid.GetSelectedIndex());
		}
	}
}
