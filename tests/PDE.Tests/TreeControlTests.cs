// The tree grid control as the plug-ins reach it through AxMultiColTreeCtrl: set up by designer
// code (BusDeskew's setup dialog, the Protocol window), filled as BdSetupDlg fills it, clicked as
// PwMainWindowForm handles it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxMultiColTreeCtrlLib;
using Xunit;

namespace PDE.Tests
{
	public class TreeControlTests
	{
		[Fact]
		public void KeepsCellsAndChecksAndReportsClicks()
		{
			using (Form l_cForm = new Form())
			{
				AxMultiColTreeCtrl l_cTree = new AxMultiColTreeCtrl();
				((ISupportInitialize)l_cTree).BeginInit();
				l_cTree.ContainingControl = l_cForm;
				l_cTree.Location = new Point(0, 0);
				l_cTree.Size = new Size(354, 200);
				l_cForm.Controls.Add(l_cTree);
				((ISupportInitialize)l_cTree).EndInit();

				l_cTree.ClearGridContents();
				l_cTree.SetParentCount(2);
				l_cTree.ShowCheckBoxColumn(true);
				l_cTree.CreateTreeGrid();
				l_cTree.HideRowHeader();
				l_cTree.SetCellText(1, 4, "CK0");
				l_cTree.SetCellText(2, 4, "CK1");
				l_cTree.EnableCheckBox(1, 1, 1);
				l_cTree.SetCellCheck(1, 1, 1);
				l_cTree.EnableCheckBox(2, 1, 1);
				l_cForm.Show();
				PdeSession.Pump();

				Assert.Equal(2, l_cTree.GetRowCount());
				Assert.Equal("CK1", l_cTree.GetCellText(2, 4));
				Assert.True(l_cTree.GetCellCheck(1, 1));
				Assert.False(l_cTree.GetCellCheck(2, 1));

				int l_nRow = 0;
				int l_nCol = 0;
				l_cTree.OnCellClick += (p_objSender, p_objEvent) => { l_nRow = p_objEvent.p_nRow; l_nCol = p_objEvent.p_nCol; };
				Control l_cGrid = (Control)l_cTree.GetOcx();
				// Header 18 high, rows 18 high; column 1 a 22 wide check box column, columns 2 to 4
				// sharing the rest: (354 - 22) / 3 = 110 each.
				PdeSession.Invoke(l_cGrid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 45, 0));
				Assert.Equal(2, l_nRow);
				Assert.Equal(4, l_nCol);
				PdeSession.Invoke(l_cGrid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 8, 45, 0));
				Assert.True(l_cTree.GetCellCheck(2, 1));

				l_cTree.Hide();
				Assert.False(l_cTree.Visible);
			}
		}
	}
}
