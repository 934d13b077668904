/*
 * Tests the MarkBar control shown on a form, with each bar set up by ShowBar. Data values map onto
 * the 200-pixel data area: with point positioning DataStart falls on pixel 0 and DataEnd on pixel
 * 200, otherwise each value owns an equal cell. Marks are added and moved by value or by pixel,
 * and mouse input is raised by calling the protected Control handlers through reflection. The
 * tests check hairline positions, visibility, clamping at the window ends, the events raised, the
 * link between a master bar and its overview bar, and the drawing of hairlines into a display
 * bitmap.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Marks;
using Xunit;

namespace Marks.Tests
{
	/// <summary>
	/// The bars are shown on a form: a mark is visible only while its bar is.
	/// </summary>
	public class MarkBarTests
	{
		// A horizontal bar 220 pixels long; its data area starts at pixel 10 and is 200 long.
		private static MarkBar ShowBar(Form p_cForm, ulong p_ulStart, ulong p_ulEnd, bool p_bPoints)
		{
			// 220 pixels less the 20-pixel skip region leaves the 200-pixel data area.
			MarkBar l_cBar = new MarkBar();
			l_cBar.Size = new Size(220, 22);
			l_cBar.DataAreaOffset = 10;
			l_cBar.SkipRegionWidth = 20;
			l_cBar.DataPointPositioning = p_bPoints;
			l_cBar.DataStart = p_ulStart;
			l_cBar.DataEnd = p_ulEnd;
			p_cForm.Controls.Add(l_cBar);
			p_cForm.Show();
			return l_cBar;
		}

		private static void Raise(Control p_cControl, string p_sMethod, MouseEventArgs e)
		{
			// The protected handler is called directly, as a real mouse event would reach it, so
			// the bar's own event logic runs.
			typeof(Control).GetMethod(p_sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_cControl, new object[] { e });
		}

		private static int IndexOf(MarkBar p_cBar, int p_nID)
		{
			// Marks are looked up by ID but read by index, so this linear scan converts between
			// them; -1 means no mark has the ID.
			for (int i = 0; i < p_cBar.MarksCount; i++)
			{
				if (p_cBar.GetMarkIDByIndex(i) == p_nID)
					return i;
			}
			return -1;
		}

		[Fact]
		public void AddedMarksKeepTheirValuesAndMoveWithTheDataWindow()
		{
			using (Form l_cForm = new Form())
			{
				MarkBar l_cBar = ShowBar(l_cForm, 0, 100, true);
				// With point positioning over 0 to 100, value 50 maps to 50 × 200 / 100 = pixel
				// 100.
				int l_nCursor = l_cBar.AddMark("Cursor 1", MarkTypes.Cursor, (ulong)50, Color.Cyan, true);
				int l_nMark = l_cBar.AddMark("Mark 1", MarkTypes.Mark, (ulong)100, Color.Magenta, true);
				// An int position is a pixel of the data area: 40 of 200 pixels is value 20.
				int l_nPixelMark = l_cBar.AddMark("Mark 2", MarkTypes.Mark, 40, Color.Magenta, true);
				// Each AddMark returns a new ID.
				Assert.Equal(3, new[] { l_nCursor, l_nMark, l_nPixelMark }.Distinct().Count());
				Assert.Equal(100, l_cBar.GetHairlinePositionForIdx(IndexOf(l_cBar, l_nCursor)));
				// DataEnd itself maps to the last pixel, 200.
				Assert.Equal(200, l_cBar.GetHairlinePositionForIdx(IndexOf(l_cBar, l_nMark)));
				ulong l_ulValue = 0;
				Assert.True(l_cBar.GetMarkDataValue(l_nPixelMark, ref l_ulValue));
				Assert.Equal(20UL, l_ulValue);

				l_cBar.DataStart = 50;
				l_cBar.DataEnd = 150;
				// UpdateMarkPositions recomputes the pixels after the window changes; the values
				// stay.
				l_cBar.UpdateMarkPositions();

				// Over 50 to 150 the cursor's value 50 is at the start, pixel 0, and value 100 is
				// at (100 - 50) × 2 = 100.
				Assert.Equal(0, l_cBar.GetHairlinePositionForIdx(IndexOf(l_cBar, l_nCursor)));
				Assert.Equal(100, l_cBar.GetHairlinePositionForIdx(IndexOf(l_cBar, l_nMark)));
				// The pointer of the cursor now sits on the data area's first pixel.
				Assert.Equal(10, ((Mark)l_cBar.Marks[IndexOf(l_cBar, l_nCursor)]).Position);
				Assert.True(l_cBar.GetMarkDataValue(l_nCursor, ref l_ulValue));
				Assert.Equal(50UL, l_ulValue);
			}
		}

		[Fact]
		public void DraggingAMarkRaisesMarkDragWithTheNewValueAndScrollsPastTheEnd()
		{
			using (Form l_cForm = new Form())
			{
				// Cursor 2 at value 50 sits at pixel 100, 2 pixels per value.
				MarkBar l_cBar = ShowBar(l_cForm, 0, 100, true);
				l_cBar.AddMark("Cursor 1", MarkTypes.Cursor, (ulong)10, Color.Cyan, true);
				int l_nID = l_cBar.AddMark("Cursor 2", MarkTypes.Cursor, (ulong)50, Color.LightGreen, true);
				Mark l_cMark = (Mark)l_cBar.Marks[IndexOf(l_cBar, l_nID)];
				MarkEventHandlerArgs l_objSelect = null, l_objDrag = null;
				int l_nUpScrolls = 0;
				l_cBar.MarkSelect += (s, e) => l_objSelect = e;
				l_cBar.MarkDrag += (s, e) => l_objDrag = e;
				l_cBar.MarkBarUpScroll += (s, e) => l_nUpScrolls++;

				// Press in the mark's head, then move 60 pixels right: from pixel 100 to 160.
				Raise(l_cMark, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
				Raise(l_cMark, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 65, 5, 0));

				Assert.Equal(l_nID, l_objSelect.ID);
				Assert.Equal(l_nID, l_cBar.GetActiveCursor());
				Assert.Equal(l_nID, l_objDrag.ID);
				// A 60-pixel move ends at pixel 160, and 160 / 2 gives value 80.
				Assert.Equal(80UL, l_objDrag.MarkValue);
				ulong l_ulValue = 0;
				l_cBar.GetMarkDataValue(l_nID, ref l_ulValue);
				Assert.Equal(80UL, l_ulValue);
				Assert.Equal(0, l_nUpScrolls);

				// Past the right end of the data area the mark stops at DataEnd and the bar asks to scroll.
				Raise(l_cMark, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 150, 5, 0));
				Assert.Equal(1, l_nUpScrolls);
				Assert.Equal(100UL, l_objDrag.MarkValue);
			}
		}

		[Fact]
		public void ClicksOnAMarkRaiseRightClickAndDoubleClick()
		{
			using (Form l_cForm = new Form())
			{
				MarkBar l_cBar = ShowBar(l_cForm, 0, 100, true);
				int l_nID = l_cBar.AddMark("Mark 1", MarkTypes.Mark, (ulong)50, Color.Magenta, true);
				Mark l_cMark = (Mark)l_cBar.Marks[0];
				MarkEventHandlerArgs l_objRight = null, l_objDouble = null;
				l_cBar.MarkRightClick += (s, e) => l_objRight = e;
				l_cBar.MarkDoubleClick += (s, e) => l_objDouble = e;

				// A right-button press raises MarkRightClick with the mark's current value.
				Raise(l_cMark, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l_cMark, new object[] { EventArgs.Empty });

				Assert.Equal(l_nID, l_objRight.ID);
				Assert.Equal(50UL, l_objRight.MarkValue);
				Assert.Equal(l_nID, l_objDouble.ID);
			}
		}

		[Fact]
		public void TheOverviewBarHoldsTheMasterMarksAndAClickOnItGivesItsValue()
		{
			using (Form l_cForm = new Form())
			{
				// Both bars use cell positioning; the overview starts with an empty window, 0 to
				// 0.
				MarkBar l_cMaster = ShowBar(l_cForm, 0, 100, false);
				MarkBar l_cOverview = ShowBar(l_cForm, 0, 0, false);
				l_cOverview.Top = 30;
				// The bars are linked in both directions, so marks added to or deleted from the
				// master appear on or vanish from the overview.
				l_cMaster.SetOverviewBar(ref l_cOverview);
				l_cOverview.SetMasterBar(ref l_cMaster);
				l_cMaster.DataRange = 1000;
				MarkEventHandlerArgs l_objClick = null;
				l_cOverview.MarkBarClick += (s, e) => l_objClick = e;

				int l_nID = l_cMaster.AddMark("Mark 1", MarkTypes.Mark, (ulong)500, Color.Magenta, true);
				// 700 lies outside the master's window of 0 to 100, so the mark is hidden there
				// but shown on the overview.
				l_cMaster.SetMarkDataValue(l_nID, 700);

				ulong l_ulValue = 0;
				Assert.True(l_cOverview.GetMarkDataValue(l_nID, ref l_ulValue));
				Assert.Equal(700UL, l_ulValue);
				Assert.False(l_cMaster.GetMarkVisibleByIndex(0));
				Assert.True(l_cOverview.GetMarkVisibleByIndex(0));

				// Pixel 50 of the overview's 200 spans a quarter of the 1000 values.
				Raise(l_cOverview, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, 5, 0));
				Assert.Equal(250UL, l_objClick.MarkValue);

				l_cMaster.DeleteMark(l_nID);
				Assert.Equal(0, l_cOverview.MarksCount);
			}
		}

		[Fact]
		public void HairlinesAreDrawnIntoTheDisplayBitmap()
		{
			using (Form l_cForm = new Form())
			{
				MarkBar l_cBar = ShowBar(l_cForm, 0, 100, true);
				Panel l_cDisplay = new Panel();
				l_cDisplay.Size = new Size(220, 50);
				l_cForm.Controls.Add(l_cDisplay);
				// The bar draws its hairlines into a bitmap the size of the display control and
				// hands it out through OnUpdateDisplayCtrl.
				l_cBar.DisplayCtrl = l_cDisplay;
				// The 1 × 1 bitmap is replaced by one of the display's 220 × 50 size.
				l_cBar.DisplayCtrlMarkBitmap = new Bitmap(1, 1);
				l_cBar.HairlineAlignment = HairlineAlign.Top;
				Bitmap l_objBitmap = null;
				l_cBar.OnUpdateDisplayCtrl += (s, e) => l_objBitmap = ((MarkBarEventHandlerArgs)e).MarkBitmap;

				l_cBar.AddMark("Cursor 1", MarkTypes.Cursor, (ulong)50, Color.Red, true);

				Assert.Equal(l_cDisplay.Size, l_objBitmap.Size);
				// Value 50 lies at data-area pixel 100, which is column 110 of the bitmap once the
				// 10-pixel offset is added; row 25 is mid-height.
				Assert.Equal(Color.Red.ToArgb(), l_objBitmap.GetPixel(110, 25).ToArgb());
				// Columns without a hairline stay fully transparent.
				Assert.Equal(0, l_objBitmap.GetPixel(100, 25).A);
			}
		}

		[Fact]
		public void ValuesAtTheWindowEndsMapToTheDataAreaEndsAndPixelsBeyondAreClamped()
		{
			using (Form l_cForm = new Form())
			{
				MarkBar l_cBar = ShowBar(l_cForm, 100, 300, true);
				int l_nID = l_cBar.AddMark("Mark 1", MarkTypes.Mark, (ulong)100, Color.Magenta, true);
				// Over 100 to 300 with point positioning, DataStart maps to pixel 0 and DataEnd to
				// pixel 200.
				Assert.Equal(0, l_cBar.GetHairlinePositionForIdx(0));
				l_cBar.SetMarkDataValue(l_nID, 300);
				Assert.Equal(200, l_cBar.GetHairlinePositionForIdx(0));

				ulong l_ulValue = 0;
				l_cBar.SetMarkPosition(l_nID, 0);
				l_cBar.GetMarkDataValue(l_nID, ref l_ulValue);
				Assert.Equal(100UL, l_ulValue);
				// 260 is past the area's 200 pixels and clamps to DataEnd, 300.
				l_cBar.SetMarkPosition(l_nID, 260);
				l_cBar.GetMarkDataValue(l_nID, ref l_ulValue);
				Assert.Equal(300UL, l_ulValue);
				// A negative pixel clamps to DataStart, 100.
				l_cBar.SetMarkPosition(l_nID, -30);
				l_cBar.GetMarkDataValue(l_nID, ref l_ulValue);
				Assert.Equal(100UL, l_ulValue);
			}
		}

		[Fact]
		public void AValueOwnsACellWhenNotPointPositioned()
		{
			using (Form l_cForm = new Form())
			{
				// Ten values over 200 pixels: each owns 20 pixels.
				MarkBar l_cBar = ShowBar(l_cForm, 0, 10, false);
				l_cBar.MarkPointerAlignment = MarkPointerAlign.Default;
				int l_nID = l_cBar.AddMark("Mark 1", MarkTypes.Mark, (ulong)3, Color.Magenta, true);
				// Value 3's cell starts at 3 × 20 = 60; with the default pointer alignment the
				// mark sits there, plus the 10-pixel offset.
				Assert.Equal(10 + 60, ((Mark)l_cBar.Marks[0]).Position);
				l_cBar.HairlineAlignment = HairlineAlign.Top;
				// Top, Center and Bottom put the hairline at the cell's start, middle and end: 60,
				// 70 and 80.
				Assert.Equal(60, l_cBar.GetHairlinePositionForIdx(0));
				l_cBar.HairlineAlignment = HairlineAlign.Center;
				Assert.Equal(70, l_cBar.GetHairlinePositionForIdx(0));
				l_cBar.HairlineAlignment = HairlineAlign.Bottom;
				Assert.Equal(80, l_cBar.GetHairlinePositionForIdx(0));

				ulong l_ulValue = 0;
				// 79 / 20 rounds down to 3, so the cell's last pixel still gives value 3.
				l_cBar.SetMarkPosition(l_nID, 79);
				l_cBar.GetMarkDataValue(l_nID, ref l_ulValue);
				Assert.Equal(3UL, l_ulValue);
				// The last cell of the window is DataEnd - 1, or the last value of a shorter data range.
				l_cBar.SetMarkPosition(l_nID, 200);
				l_cBar.GetMarkDataValue(l_nID, ref l_ulValue);
				Assert.Equal(9UL, l_ulValue);
				// With only 5 values of data, the last cell is value 4.
				l_cBar.DataRange = 5;
				l_cBar.SetMarkPosition(l_nID, 200);
				l_cBar.GetMarkDataValue(l_nID, ref l_ulValue);
				Assert.Equal(4UL, l_ulValue);
			}
		}

		[Fact]
		public void AMarkOutsideTheDataWindowIsHidden()
		{
			using (Form l_cForm = new Form())
			{
				MarkBar l_cPoints = ShowBar(l_cForm, 100, 200, true);
				int l_nID = l_cPoints.AddMark("Mark 1", MarkTypes.Mark, (ulong)50, Color.Magenta, true);
				// Value 50 is before DataStart, so the mark is hidden.
				Assert.False(l_cPoints.GetMarkVisibleByIndex(0));
				l_cPoints.SetMarkDataValue(l_nID, 200);
				// With point positioning DataEnd is inside the window, so a mark at 200 is shown.
				Assert.True(l_cPoints.GetMarkVisibleByIndex(0));

				// A cell window ends before DataEnd.
				MarkBar l_cCells = ShowBar(l_cForm, 100, 200, false);
				// With cells the window holds 100 to 199, so 200 is outside it.
				l_cCells.AddMark("Mark 1", MarkTypes.Mark, (ulong)200, Color.Magenta, true);
				Assert.False(l_cCells.GetMarkVisibleByIndex(0));
			}
		}

		[Fact]
		public void IsMarkFoundGivesMinusOneForAMissingNameOrAnotherType()
		{
			using (Form l_cForm = new Form())
			{
				MarkBar l_cBar = ShowBar(l_cForm, 0, 100, true);
				int l_nID = l_cBar.AddMark("Cursor 1", MarkTypes.Cursor, (ulong)10, Color.Cyan, true);
				// The name alone finds nothing when no mark has that name.
				Assert.Equal(-1, l_cBar.IsMarkFound("Cursor 2"));
				// The name matches but the type does not, so -1 is returned.
				Assert.Equal(-1, l_cBar.IsMarkFound("Cursor 1", MarkTypes.Mark));
				Assert.Equal(l_nID, l_cBar.IsMarkFound("Cursor 1", MarkTypes.Cursor));
			}
		}

		[Fact]
		public void DeletingSystemMarksKeepsCursorsAndUserMarks()
		{
			using (Form l_cForm = new Form())
			{
				MarkBar l_cBar = ShowBar(l_cForm, 0, 100, true);
				l_cBar.AddMark("Cursor 1", MarkTypes.Cursor, (ulong)10, Color.Cyan, true);
				l_cBar.AddMark("Mark 1", MarkTypes.Mark, (ulong)20, Color.Magenta, true);
				l_cBar.AddMark("LA 1:Trigger", MarkTypes.Module_Trigger, (ulong)30, Color.Red, false);
				l_cBar.AddMark("System Trigger", MarkTypes.System_Trigger, (ulong)40, Color.Red, false);

				// The module and system triggers are removed, leaving the cursor and the user
				// mark.
				l_cBar.DeleteAllSystemMarks();
				Assert.Equal(2, l_cBar.MarksCount);
				// User marks go, while the cursor stays.
				l_cBar.DeleteAllUserMarks();
				Assert.Equal(-1, l_cBar.IsMarkFound("Mark 1"));
				Assert.NotEqual(-1, l_cBar.IsMarkFound("Cursor 1"));
			}
		}
	}
}
