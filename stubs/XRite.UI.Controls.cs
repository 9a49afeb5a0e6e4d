// Stand-in for the maker's scalable controls library (XRite.UI): plain WinForms controls
// with the members that the dialogs call.
using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Enums;

namespace XRite.UI
{
	public enum EFontSize { Small = 1, Medium = 4, Normal = 7, Large = 11 }
	public enum EFontStyle { Regular = 0, Bold = 1, Italic = 2 }
	public enum EFontType { SansSerif = 0 }

	public static class XRiteFont
	{
		public static Font Create(EFontType type, EFontSize size, EFontStyle style)
		{
			return new Font(FontFamily.GenericSansSerif, 7f + (int)size * 0.5f, (FontStyle)style);
		}
	}
}

namespace XRite.UI.Enums
{
	public enum EListBoxItemType { TEXTONLY }
}

namespace XRite.UI.Scalable.Control
{
	public class ScalableLabel : Label
	{
		private EFontSize m_fontSize = EFontSize.Normal;
		private EFontType m_fontType;

		public Color BorderColor { get; set; }
		public bool PaintBorder { get; set; }
		public EFontSize XRiteFontSize { get { return m_fontSize; } set { m_fontSize = value; Font = XRiteFont.Create(m_fontType, value, EFontStyle.Regular); } }
		public EFontType XRiteFontType { get { return m_fontType; } set { m_fontType = value; Font = XRiteFont.Create(value, m_fontSize, EFontStyle.Regular); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (PaintBorder)
			{
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
			}
		}
	}

	// The buttons: Selected shows as a highlight.
	public class BtnMediumWidth : Button
	{
		private bool m_bSelected;
		private EFontSize m_fontSize = EFontSize.Normal;
		private EFontStyle m_fontStyle;
		private EFontType m_fontType;

		public BtnMediumWidth()
		{
			FlatStyle = FlatStyle.Flat;
		}

		public Image Icon { get { return Image; } set { Image = value; } }
		public Point IconLocation { get; set; }
		public Size IconSize { get; set; }
		public bool InActive { get { return !Enabled; } set { Enabled = !value; } }
		public bool TextVerticalCentered { get; set; }
		public Color TransparentColor { get; set; }
		public EFontSize XRiteFontSize { get { return m_fontSize; } set { m_fontSize = value; UpdateFont(); } }
		public EFontStyle XRiteFontStyle { get { return m_fontStyle; } set { m_fontStyle = value; UpdateFont(); } }
		public EFontType XRiteFontType { get { return m_fontType; } set { m_fontType = value; UpdateFont(); } }

		public bool Selected
		{
			get { return m_bSelected; }
			set
			{
				m_bSelected = value;
				BackColor = value ? Color.LightSkyBlue : Color.Transparent;
				FlatAppearance.BorderSize = value ? 3 : 1;
			}
		}

		private void UpdateFont()
		{
			Font = XRiteFont.Create(m_fontType, m_fontSize, m_fontStyle);
		}
	}

	public class BtnRadio : BtnMediumWidth
	{
	}

	// A number that the user edits, held within its minimum and maximum.
	public class BtnNumericEditable : BtnMediumWidth
	{
		public delegate void ValueChangedDelegate(float fValue);

		public event ValueChangedDelegate eValueChanged;

		private readonly NumericUpDown m_numeric = new NumericUpDown { Dock = DockStyle.Fill, Name = "m_numeric" };

		public BtnNumericEditable()
		{
			Controls.Add(m_numeric);
			m_numeric.ValueChanged += delegate { eValueChanged?.Invoke(GetValue()); };
		}

		public Color BorderColor { get; set; }
		public bool PaintBorder { get; set; }
		public bool NegativeMode { get; set; }
		public bool DisplayValueAsInteger { get { return m_numeric.DecimalPlaces == 0; } set { m_numeric.DecimalPlaces = value ? 0 : 1; } }
		public bool Editable { get { return !m_numeric.ReadOnly; } set { m_numeric.ReadOnly = !value; } }

		public float GetValue()
		{
			return (float)m_numeric.Value;
		}

		public void SetValue(float fValue)
		{
			m_numeric.Value = Math.Max(m_numeric.Minimum, Math.Min(m_numeric.Maximum, (decimal)fValue));
		}

		public void SetMinValue(float fValue)
		{
			m_numeric.Minimum = (decimal)fValue;
		}

		public void SetMaxValue(float fValue)
		{
			m_numeric.Maximum = (decimal)fValue;
		}
	}

	public class CtrlScalableListBox : UserControl
	{
		public delegate void ListBoxItemSelectedDelegate(object sender, EventArgs e);

		public event ListBoxItemSelectedDelegate ListBoxItemSelected;

		private readonly Label m_lblTitle = new Label { Dock = DockStyle.Top };
		private readonly ListBox m_listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Name = "m_listBox" };
		private bool m_bSelectingInCode;

		public CtrlScalableListBox()
		{
			Controls.Add(m_listBox);
			Controls.Add(m_lblTitle);
			m_listBox.SelectedIndexChanged += delegate
			{
				if (!m_bSelectingInCode)
				{
					ListBoxItemSelected?.Invoke(this, EventArgs.Empty);
				}
			};
		}

		public Image BackGroundImageSelected { get; set; }
		public Image BackGroundImageUnSelected { get; set; }
		public Point FindComponentsLocation { get; set; }
		public Point PageComponentsLocation { get; set; }
		public bool Selected { get; set; }
		public string ListBoxTitle { get { return m_lblTitle.Text; } set { m_lblTitle.Text = value; } }

		public void AddItem(object item, EListBoxItemType itemType)
		{
			m_listBox.Items.Add(new ScalableListBoxItem(item));
		}

		public void RemoveAllItems()
		{
			m_listBox.Items.Clear();
		}

		public object GetSelectedItem()
		{
			return m_listBox.SelectedItem;
		}

		public int GetSelectedIndex()
		{
			return m_listBox.SelectedIndex;
		}

		public void SelectListBoxObject(object item)
		{
			int index = m_listBox.Items.Count - 1;
			while (index >= 0 && !Equals(((ScalableListBoxItem)m_listBox.Items[index]).GetListBoxObject(), item))
			{
				index--;
			}
			SelectListBoxIndex(index);
		}

		public void SelectListBoxIndex(int index)
		{
			m_bSelectingInCode = true;
			m_listBox.SelectedIndex = index;
			m_bSelectingInCode = false;
		}
	}

	public class ScalableListBoxItem
	{
		private readonly object m_object;

		public ScalableListBoxItem(object item)
		{
			m_object = item;
		}

		public object GetListBoxObject()
		{
			return m_object;
		}

		public override string ToString()
		{
			return m_object.ToString();
		}
	}
}
