/*
 * Lets the user give each inkwell an ink picked from a colour library. InkChooserForm shows one
 * button an inkwell above a ColorChooser; InkColorChangerConstructor hooks a
 * ColorLibraryController to that chooser. On each picked colour, InkColorChangerPresenter stores
 * an Ink in the 1-based InkColorChangerModel, paints the selected inkwell's button and selects it
 * again. The selected inkwell starts at 1 and changes when a button is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Targets;
using ColorBar;
using ColorLibrary.UI;

namespace ATSIICore.Inks
{
	public class Ink
	{
		private readonly TargetColor m_targetColor;

		public Ink(TargetColor targetColor)
		{
			m_targetColor = targetColor;
		}

		public string GetColorGroupName()
		{
			// Goes through the colour's group, so Group must be set, as CreateSolid does.
			return m_targetColor.Group.Name;
		}

		public string GetColorName()
		{
			return m_targetColor.ColorName;
		}
	}
}

namespace ColorBar
{
	// The inks of the inkwells, which count from 1; an empty inkwell gives null.
	public class InkColorChangerModel
	{
		private Ink[] m_inks = new Ink[0];

		public int InkWellSize
		{
			get { return m_inks.Length; }
			// Replaces the array, so every ink set before is dropped and all wells read null
			// again.
			set { m_inks = new Ink[value]; }
		}

		public void SetInk(int inkWell, Ink ink)
		{
			// Well 1 is slot 0; well 0 or a well above InkWellSize throws
			// IndexOutOfRangeException.
			m_inks[inkWell - 1] = ink;
		}

		public Ink GetInk(int inkWell)
		{
			return m_inks[inkWell - 1];
		}
	}
}

namespace ATSIICore.UI
{
	public interface IInkChooserView
	{
		event Action SaveInkColorChanger;
		event Action<int> InkwellSelected;

		ColorChooser ColorChooser { get; }
		bool InkPickerSaveButtonEnable { set; }

		void SetNumberOfInkWells(int count);
		void SelectInkwellAndFireEvent(int inkWell);
		void SetInkWellColor(int inkWell, Color color);
	}

	// The ink chooser: an inkwell button an ink, and a colour chooser.
	public class InkChooserForm : Form, IInkChooserView
	{
		private readonly ColorChooser m_colorChooser = new ColorChooser { Dock = DockStyle.Fill };
		private readonly FlowLayoutPanel m_panelInkWells = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
		/// <summary>
		/// Clicking it closes the form with DialogResult.OK, so ShowDialog returns OK.
		/// </summary>
		private readonly Button m_btnSave = new Button { Text = "Save", Name = "m_btnSave", DialogResult = DialogResult.OK };

		public event Action SaveInkColorChanger;
		public event Action<int> InkwellSelected;

		public InkChooserForm()
		{
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { cancel, m_btnSave });
			Controls.AddRange(new Control[] { m_colorChooser, m_panelInkWells, buttons });
			CancelButton = cancel;
			Text = "Choose the inks";
			ClientSize = new Size(420, 360);
			StartPosition = FormStartPosition.CenterParent;
			m_btnSave.Click += delegate { SaveInkColorChanger?.Invoke(); };
		}

		public ColorChooser ColorChooser { get { return m_colorChooser; } }
		public bool InkPickerSaveButtonEnable { set { m_btnSave.Enabled = value; } }

		public void SetNumberOfInkWells(int count)
		{
			// Adds without removing old buttons, and SetInkWellColor finds a well's button by its
			// position, so this should run once on the empty panel.
			for (int inkWell = 1; inkWell <= count; inkWell++)
			{
				// Copied on each pass so each handler keeps its own number; the for variable
				// itself is shared by all passes.
				int selected = inkWell;
				Button button = new Button { Text = inkWell.ToString(), Name = "m_btnInkWell" + inkWell, Size = new Size(48, 48), FlatStyle = FlatStyle.Flat };
				button.Click += delegate { SelectInkwellAndFireEvent(selected); };
				m_panelInkWells.Controls.Add(button);
			}
		}

		public void SelectInkwellAndFireEvent(int inkWell)
		{
			foreach (Button button in m_panelInkWells.Controls)
			{
				// Buttons are matched by their text "1" to "N"; the selected one gets a 4-pixel
				// border, the rest 1.
				button.FlatAppearance.BorderSize = button.Text == inkWell.ToString() ? 4 : 1;
			}
			InkwellSelected?.Invoke(inkWell);
		}

		public void SetInkWellColor(int inkWell, Color color)
		{
			// Well N's button is control N-1 because the wells were added in order from 1.
			m_panelInkWells.Controls[inkWell - 1].BackColor = color;
		}
	}

	public class InkColorChangerConstructor
	{
		public InkColorChangerPresenter GetInkColorChangerPresenter(IInkChooserView view, InkColorChangerModel model, ColorDataSourceFactory colorDataSourceFactory, ColorLibraryControllerConstructor colorLibraryControllerConstructor, ATS2IniFile ats2IniFile)
		{
			ColorLibraryController colorLibraryController = colorLibraryControllerConstructor.GetColorLibraryController(view.ColorChooser, new ColorLibraryModel(colorDataSourceFactory));
			return new InkColorChangerPresenter(view, model, colorLibraryController);
		}
	}

	// Puts the colour picked in the chooser into the selected inkwell.
	public class InkColorChangerPresenter
	{
		private int m_iSelectedInkWell = 1;

		public InkColorChangerPresenter(IInkChooserView view, InkColorChangerModel model, ColorLibraryController colorLibraryController)
		{
			// The buttons come from the model's size, so InkWellSize must be set before the
			// presenter is built.
			view.SetNumberOfInkWells(model.InkWellSize);
			view.InkwellSelected += inkWell => m_iSelectedInkWell = inkWell;
			colorLibraryController.TargetColorSelected += targetColor =>
			{
				model.SetInk(m_iSelectedInkWell, new Ink(targetColor));
				view.SetInkWellColor(m_iSelectedInkWell, targetColor.GetColor());
				// Highlights the well just coloured; the event this fires sets m_iSelectedInkWell
				// to the value it already has.
				view.SelectInkwellAndFireEvent(m_iSelectedInkWell);
			};
		}
	}
}
