/*
 * Tests the colour picker control by calling its protected OnClick through reflection while a
 * timer answers the colour dialog the click may open. ClickAndPick sets the wanted colour into the
 * picker's own ColorDialog and presses OK in the newest open form, searching its child controls
 * recursively for the button; the picked colour and the ColorChange event are then checked, and a
 * read-only picker must open nothing.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ColorControl;
using Xunit;

namespace Marks.Tests
{
	public class ColorPickCtrlTests
	{
		/// <summary>
		/// Depth-first over the child controls; the first button whose text, without '&amp;'
		/// mnemonics, is "OK" is clicked.
		/// </summary>
		private static bool ClickOk(Control p_cControl)
		{
			foreach (Control l_cChild in p_cControl.Controls)
			{
				if (l_cChild is Button && l_cChild.Text.Replace("&", "") == "OK")
				{
					((Button)l_cChild).PerformClick();
					return true;
				}
				if (ClickOk(l_cChild))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Clicks the picker; a timer picks p_objColor in the colour dialog if one opens and
		/// presses OK. Returns whether a dialog opened; a dialog still open after ten seconds is
		/// closed and the test fails.
		/// </summary>
		private static bool ClickAndPick(ColorPickCtrl p_cPicker, Color p_objColor)
		{
			bool l_bOpened = false;
			bool l_bGaveUp = false;
			DateTime l_dtGiveUp = DateTime.Now.AddSeconds(10);
			Timer l_objTimer = new Timer();
			l_objTimer.Interval = 100;
			l_objTimer.Tick += (s, e) =>
			{
				// The newest open form is taken as the dialog; with no dialog open it is the
				// test's own form.
				Form l_cDialog = Application.OpenForms[Application.OpenForms.Count - 1];
				if (DateTime.Now > l_dtGiveUp)
				{
					l_objTimer.Stop();
					l_bGaveUp = true;
					l_cDialog.Close();
					return;
				}
				// A dialog opened only if the newest form is not the form holding the picker.
				l_bOpened = l_cDialog.FindForm() != p_cPicker.FindForm();
				// The colour is set on the picker's own dialog object, so the picker reads
				// p_objColor back when OK closes it.
				ColorDialog l_objDialog = (ColorDialog)typeof(ColorPickCtrl).GetField("m_objColorDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_cPicker);
				l_objDialog.Color = p_objColor;
				if (ClickOk(l_cDialog))
					l_objTimer.Stop();
			};
			l_objTimer.Start();
			// If the click opens no dialog, OnClick returns before any message loop runs the
			// timer, so l_bOpened stays false.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_cPicker, new object[] { EventArgs.Empty });
			l_objTimer.Stop();
			Assert.False(l_bGaveUp, "the colour dialog was still open after ten seconds");
			return l_bOpened;
		}

		[Fact]
		public void APickedColourIsShownAndRaisesColorChange()
		{
			using (Form l_cForm = new Form())
			{
				ColorPickCtrl l_cPicker = new ColorPickCtrl();
				l_cPicker.InnerRectColor = Color.Black;
				l_cForm.Controls.Add(l_cPicker);
				l_cForm.Show();
				Color l_objSelColor = Color.Empty;
				Color l_objShownInHandler = Color.Empty;
				// The shown colour is recorded inside the handler to prove the picker updates it
				// before raising ColorChange.
				l_cPicker.ColorChange += (s, e) => { l_objSelColor = e.SelColor; l_objShownInHandler = l_cPicker.InnerRectColor; };

				Assert.True(ClickAndPick(l_cPicker, Color.FromArgb(12, 34, 56)));

				Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), l_objSelColor.ToArgb());
				Assert.Equal(l_objSelColor.ToArgb(), l_objShownInHandler.ToArgb());
			}
		}

		[Fact]
		public void AReadonlyPickerOpensNoDialog()
		{
			using (Form l_cForm = new Form())
			{
				ColorPickCtrl l_cPicker = new ColorPickCtrl();
				l_cPicker.Readonly = true;
				l_cForm.Controls.Add(l_cPicker);
				l_cForm.Show();
				bool l_bChanged = false;
				l_cPicker.ColorChange += (s, e) => l_bChanged = true;

				Assert.False(ClickAndPick(l_cPicker, Color.Red));
				Assert.False(l_bChanged);
				// The read-only picker keeps its initial colour, black.
				Assert.Equal(Color.Black.ToArgb(), l_cPicker.InnerRectColor.ToArgb());
			}
		}
	}
}
