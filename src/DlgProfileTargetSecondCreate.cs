/*
 * A dialog that serves as the view for the second step of creating a profile target. It shows the
 * aperture choice, the output target length, the pre-ink limit, a quality list of patch counts and
 * a custom patch width and height, and exposes each of them as a property. Clicks, value edits and
 * list selections are passed on only to the handlers registered through the Add methods. The owner
 * should register those handlers, then fill the list with SetAndDisplayNumberOfPatches and set
 * ranges and aperture labels, before it reads or writes the values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using XRite.UI;
using XRite.UI.Scalable.Form;
using XRite.UI.Scalable.Control;
using XRite.UI.Enums;
using ProfileTargetEditor.Create;
using ATSIICore.Help;
using ATSIICore.Profiling;

namespace ProfileTargetEditor
{
	/// <summary>
	/// Summary description for DlgProfileTargetSecondCreate.
	/// </summary>
	public class DlgProfileTargetSecondCreate : XRite.UI.Scalable.Form.DlgTemplate, IProfileTargetSecondCreateView
	{
		/// <summary>
		/// The first three aperture buttons work as a radio group by hand: each click handler sets
		/// its own Selected flag and clears the others.
		/// </summary>
		private ScalableLabel m_lblApertureSize;
		private BtnRadio m_btnSmallAperture;
		private BtnRadio m_btnMediumAperture;
		private ScalableLabel m_lblMediumAperture;
		private ScalableLabel m_lblSmallAperture;
		private ScalableLabel m_lblOutputTargetLength;
		private BtnNumericEditable m_btnOutputTargetLength;
		private ScalableLabel m_lblPercentSymbol;
		private BtnNumericEditable m_btnPreInkLimiting;
		private ScalableLabel m_lblPreInkLimit;
		private CtrlScalableListBox m_listBoxQuality;
		private ScalableLabel m_lblDPAperture;
		private BtnRadio m_btnDPAperture;
		private ScalableLabel m_lblCustomAperture;
		private BtnRadio m_btnCustomAperture;
		private BtnNumericEditable m_btnCustomWidth;
		private BtnNumericEditable m_btnCustomHeight;
		private ScalableLabel m_lblMultiplySymbol;
		private BtnMediumWidth m_btnSaveTarget;

		/// <summary>
		/// These events stay null until the matching Add method is called; every raise site except
		/// the NumberOfPatches setter checks for null first.
		/// </summary>
		public event SaveClickButtonDelegate eSaveClickButtonDelegate;

		public event ApertureSizeButtonDelegate eApertureSizeButtonDelegate;

		public event PreInkLimitValueChangeDelegate ePreInkLimitValueChangeDelegate;
    
		public event NumberOfPatchesChangeDelegate eNumberOfPatchesChangeDelegate;

		/// <summary>
		/// Designer layout. Each SetChildIndex(…, 0) moves a control to the front of the z-order,
		/// so the control listed last ends up on top.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgProfileTargetSecondCreate));
			this.m_btnSaveTarget = new XRite.UI.Scalable.Control.BtnMediumWidth();
			this.m_lblOutputTargetLength = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_lblApertureSize = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_btnSmallAperture = new XRite.UI.Scalable.Control.BtnRadio();
			this.m_btnMediumAperture = new XRite.UI.Scalable.Control.BtnRadio();
			this.m_lblMediumAperture = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_lblSmallAperture = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_btnOutputTargetLength = new XRite.UI.Scalable.Control.BtnNumericEditable();
			this.m_lblPercentSymbol = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_btnPreInkLimiting = new XRite.UI.Scalable.Control.BtnNumericEditable();
			this.m_lblPreInkLimit = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_listBoxQuality = new XRite.UI.Scalable.Control.CtrlScalableListBox();
			this.m_lblDPAperture = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_btnDPAperture = new XRite.UI.Scalable.Control.BtnRadio();
			this.m_lblCustomAperture = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_btnCustomAperture = new XRite.UI.Scalable.Control.BtnRadio();
			this.m_btnCustomWidth = new XRite.UI.Scalable.Control.BtnNumericEditable();
			this.m_btnCustomHeight = new XRite.UI.Scalable.Control.BtnNumericEditable();
			this.m_lblMultiplySymbol = new XRite.UI.Scalable.Control.ScalableLabel();
			this.SuspendLayout();
			// 
			// m_lblClose
			// 
			resources.ApplyResources(this.m_lblClose, "m_lblClose");
			// 
			// m_lblAdmin
			// 
			resources.ApplyResources(this.m_lblAdmin, "m_lblAdmin");
			// 
			// m_btnClose
			// 
			resources.ApplyResources(this.m_btnClose, "m_btnClose");
			// 
			// m_btnCancel
			// 
			resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
			// 
			// m_lblCancel
			// 
			resources.ApplyResources(this.m_lblCancel, "m_lblCancel");
			// 
			// m_lblHelp
			// 
			resources.ApplyResources(this.m_lblHelp, "m_lblHelp");
			// 
			// m_lblInfo
			// 
			resources.ApplyResources(this.m_lblInfo, "m_lblInfo");
			// 
			// m_btnSaveTarget
			// 
			resources.ApplyResources(this.m_btnSaveTarget, "m_btnSaveTarget");
			this.m_btnSaveTarget.BackColor = System.Drawing.Color.Transparent;
			this.m_btnSaveTarget.Icon = null;
			this.m_btnSaveTarget.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnSaveTarget.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnSaveTarget.InActive = false;
			this.m_btnSaveTarget.Name = "m_btnSaveTarget";
			this.m_btnSaveTarget.Selected = false;
			this.m_btnSaveTarget.TextVerticalCentered = true;
			this.m_btnSaveTarget.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnSaveTarget.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_btnSaveTarget.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_btnSaveTarget.XRiteFontType = XRite.UI.EFontType.SansSerif;
			this.m_btnSaveTarget.Click += new System.EventHandler(this.m_btnSaveTarget_Click);
			// 
			// m_lblOutputTargetLength
			// 
			this.m_lblOutputTargetLength.BackColor = System.Drawing.Color.Transparent;
			this.m_lblOutputTargetLength.BorderColor = System.Drawing.Color.Red;
			this.m_lblOutputTargetLength.CausesValidation = false;
			resources.ApplyResources(this.m_lblOutputTargetLength, "m_lblOutputTargetLength");
			this.m_lblOutputTargetLength.ForeColor = System.Drawing.Color.Black;
			this.m_lblOutputTargetLength.Name = "m_lblOutputTargetLength";
			this.m_lblOutputTargetLength.PaintBorder = false;
			this.m_lblOutputTargetLength.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblOutputTargetLength.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_lblApertureSize
			// 
			this.m_lblApertureSize.BackColor = System.Drawing.Color.Transparent;
			this.m_lblApertureSize.BorderColor = System.Drawing.Color.Red;
			this.m_lblApertureSize.CausesValidation = false;
			resources.ApplyResources(this.m_lblApertureSize, "m_lblApertureSize");
			this.m_lblApertureSize.ForeColor = System.Drawing.Color.Black;
			this.m_lblApertureSize.Name = "m_lblApertureSize";
			this.m_lblApertureSize.PaintBorder = false;
			this.m_lblApertureSize.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblApertureSize.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_btnSmallAperture
			// 
			resources.ApplyResources(this.m_btnSmallAperture, "m_btnSmallAperture");
			this.m_btnSmallAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_btnSmallAperture.Icon = null;
			this.m_btnSmallAperture.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnSmallAperture.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnSmallAperture.InActive = false;
			this.m_btnSmallAperture.Name = "m_btnSmallAperture";
			this.m_btnSmallAperture.Selected = false;
			this.m_btnSmallAperture.TextVerticalCentered = true;
			this.m_btnSmallAperture.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnSmallAperture.XRiteFontSize = XRite.UI.EFontSize.Small;
			this.m_btnSmallAperture.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_btnSmallAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			this.m_btnSmallAperture.Click += new System.EventHandler(this.m_btnSmallAperture_Click);
			// 
			// m_btnMediumAperture
			// 
			resources.ApplyResources(this.m_btnMediumAperture, "m_btnMediumAperture");
			this.m_btnMediumAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_btnMediumAperture.Icon = null;
			this.m_btnMediumAperture.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnMediumAperture.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnMediumAperture.InActive = false;
			this.m_btnMediumAperture.Name = "m_btnMediumAperture";
			this.m_btnMediumAperture.Selected = false;
			this.m_btnMediumAperture.TextVerticalCentered = true;
			this.m_btnMediumAperture.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnMediumAperture.XRiteFontSize = XRite.UI.EFontSize.Small;
			this.m_btnMediumAperture.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_btnMediumAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			this.m_btnMediumAperture.Click += new System.EventHandler(this.m_btnMediumAperture_Click);
			// 
			// m_lblMediumAperture
			// 
			this.m_lblMediumAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_lblMediumAperture.BorderColor = System.Drawing.Color.Red;
			this.m_lblMediumAperture.CausesValidation = false;
			resources.ApplyResources(this.m_lblMediumAperture, "m_lblMediumAperture");
			this.m_lblMediumAperture.ForeColor = System.Drawing.Color.Black;
			this.m_lblMediumAperture.Name = "m_lblMediumAperture";
			this.m_lblMediumAperture.PaintBorder = false;
			this.m_lblMediumAperture.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblMediumAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_lblSmallAperture
			// 
			this.m_lblSmallAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_lblSmallAperture.BorderColor = System.Drawing.Color.Red;
			this.m_lblSmallAperture.CausesValidation = false;
			resources.ApplyResources(this.m_lblSmallAperture, "m_lblSmallAperture");
			this.m_lblSmallAperture.ForeColor = System.Drawing.Color.Black;
			this.m_lblSmallAperture.Name = "m_lblSmallAperture";
			this.m_lblSmallAperture.PaintBorder = false;
			this.m_lblSmallAperture.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblSmallAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_btnOutputTargetLength
			// 
			resources.ApplyResources(this.m_btnOutputTargetLength, "m_btnOutputTargetLength");
			this.m_btnOutputTargetLength.BackColor = System.Drawing.Color.Transparent;
			this.m_btnOutputTargetLength.BorderColor = System.Drawing.Color.Red;
			this.m_btnOutputTargetLength.DisplayValueAsInteger = false;
			this.m_btnOutputTargetLength.Editable = true;
			this.m_btnOutputTargetLength.ForeColor = System.Drawing.Color.Black;
			this.m_btnOutputTargetLength.Icon = null;
			this.m_btnOutputTargetLength.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnOutputTargetLength.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnOutputTargetLength.InActive = false;
			this.m_btnOutputTargetLength.Name = "m_btnOutputTargetLength";
			this.m_btnOutputTargetLength.NegativeMode = false;
			this.m_btnOutputTargetLength.PaintBorder = false;
			this.m_btnOutputTargetLength.Selected = false;
			this.m_btnOutputTargetLength.TextVerticalCentered = true;
			this.m_btnOutputTargetLength.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnOutputTargetLength.XRiteFontSize = XRite.UI.EFontSize.Medium;
			this.m_btnOutputTargetLength.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
			this.m_btnOutputTargetLength.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_lblPercentSymbol
			// 
			this.m_lblPercentSymbol.BackColor = System.Drawing.Color.Transparent;
			this.m_lblPercentSymbol.BorderColor = System.Drawing.Color.Red;
			this.m_lblPercentSymbol.CausesValidation = false;
			resources.ApplyResources(this.m_lblPercentSymbol, "m_lblPercentSymbol");
			this.m_lblPercentSymbol.ForeColor = System.Drawing.Color.Black;
			this.m_lblPercentSymbol.Name = "m_lblPercentSymbol";
			this.m_lblPercentSymbol.PaintBorder = false;
			this.m_lblPercentSymbol.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblPercentSymbol.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_btnPreInkLimiting
			// 
			resources.ApplyResources(this.m_btnPreInkLimiting, "m_btnPreInkLimiting");
			this.m_btnPreInkLimiting.BackColor = System.Drawing.Color.Transparent;
			this.m_btnPreInkLimiting.BorderColor = System.Drawing.Color.Red;
			this.m_btnPreInkLimiting.DisplayValueAsInteger = true;
			this.m_btnPreInkLimiting.Editable = true;
			this.m_btnPreInkLimiting.ForeColor = System.Drawing.Color.Black;
			this.m_btnPreInkLimiting.Icon = null;
			this.m_btnPreInkLimiting.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnPreInkLimiting.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnPreInkLimiting.InActive = false;
			this.m_btnPreInkLimiting.Name = "m_btnPreInkLimiting";
			this.m_btnPreInkLimiting.NegativeMode = false;
			this.m_btnPreInkLimiting.PaintBorder = false;
			this.m_btnPreInkLimiting.Selected = false;
			this.m_btnPreInkLimiting.TextVerticalCentered = true;
			this.m_btnPreInkLimiting.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnPreInkLimiting.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_btnPreInkLimiting.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
			this.m_btnPreInkLimiting.XRiteFontType = XRite.UI.EFontType.SansSerif;
			this.m_btnPreInkLimiting.eValueChanged += new XRite.UI.Scalable.Control.BtnNumericEditable.ValueChangedDelegate(this.m_btnPreInkLimiting_eValueChanged);
			// 
			// m_lblPreInkLimit
			// 
			this.m_lblPreInkLimit.BackColor = System.Drawing.Color.Transparent;
			this.m_lblPreInkLimit.BorderColor = System.Drawing.Color.Red;
			this.m_lblPreInkLimit.CausesValidation = false;
			resources.ApplyResources(this.m_lblPreInkLimit, "m_lblPreInkLimit");
			this.m_lblPreInkLimit.ForeColor = System.Drawing.Color.Black;
			this.m_lblPreInkLimit.Name = "m_lblPreInkLimit";
			this.m_lblPreInkLimit.PaintBorder = false;
			this.m_lblPreInkLimit.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblPreInkLimit.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_listBoxQuality
			// 
			resources.ApplyResources(this.m_listBoxQuality, "m_listBoxQuality");
			this.m_listBoxQuality.BackColor = System.Drawing.Color.Transparent;
			this.m_listBoxQuality.BackGroundImageSelected = null;
			this.m_listBoxQuality.BackGroundImageUnSelected = null;
			this.m_listBoxQuality.FindComponentsLocation = new System.Drawing.Point(352, 40);
			this.m_listBoxQuality.ListBoxTitle = "Quality";
			this.m_listBoxQuality.Name = "m_listBoxQuality";
			this.m_listBoxQuality.PageComponentsLocation = new System.Drawing.Point(352, 150);
			this.m_listBoxQuality.Selected = false;
			this.m_listBoxQuality.ListBoxItemSelected += new XRite.UI.Scalable.Control.CtrlScalableListBox.ListBoxItemSelectedDelegate(this.m_listBoxQuality_ListBoxItemSelected);
			// 
			// m_lblDPAperture
			// 
			this.m_lblDPAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_lblDPAperture.BorderColor = System.Drawing.Color.Red;
			this.m_lblDPAperture.CausesValidation = false;
			resources.ApplyResources(this.m_lblDPAperture, "m_lblDPAperture");
			this.m_lblDPAperture.ForeColor = System.Drawing.Color.Black;
			this.m_lblDPAperture.Name = "m_lblDPAperture";
			this.m_lblDPAperture.PaintBorder = false;
			this.m_lblDPAperture.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblDPAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_btnDPAperture
			// 
			resources.ApplyResources(this.m_btnDPAperture, "m_btnDPAperture");
			this.m_btnDPAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_btnDPAperture.Icon = null;
			this.m_btnDPAperture.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnDPAperture.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnDPAperture.InActive = false;
			this.m_btnDPAperture.Name = "m_btnDPAperture";
			this.m_btnDPAperture.Selected = false;
			this.m_btnDPAperture.TextVerticalCentered = true;
			this.m_btnDPAperture.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnDPAperture.XRiteFontSize = XRite.UI.EFontSize.Small;
			this.m_btnDPAperture.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_btnDPAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			this.m_btnDPAperture.Click += new System.EventHandler(this.m_btnDPAperture_Click);
			// 
			// m_lblCustomAperture
			// 
			this.m_lblCustomAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_lblCustomAperture.BorderColor = System.Drawing.Color.Red;
			this.m_lblCustomAperture.CausesValidation = false;
			resources.ApplyResources(this.m_lblCustomAperture, "m_lblCustomAperture");
			this.m_lblCustomAperture.ForeColor = System.Drawing.Color.Black;
			this.m_lblCustomAperture.Name = "m_lblCustomAperture";
			this.m_lblCustomAperture.PaintBorder = false;
			this.m_lblCustomAperture.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_lblCustomAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_btnCustomAperture
			// 
			resources.ApplyResources(this.m_btnCustomAperture, "m_btnCustomAperture");
			this.m_btnCustomAperture.BackColor = System.Drawing.Color.Transparent;
			this.m_btnCustomAperture.Icon = null;
			this.m_btnCustomAperture.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnCustomAperture.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnCustomAperture.InActive = false;
			this.m_btnCustomAperture.Name = "m_btnCustomAperture";
			this.m_btnCustomAperture.Selected = false;
			this.m_btnCustomAperture.TextVerticalCentered = true;
			this.m_btnCustomAperture.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnCustomAperture.XRiteFontSize = XRite.UI.EFontSize.Small;
			this.m_btnCustomAperture.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_btnCustomAperture.XRiteFontType = XRite.UI.EFontType.SansSerif;
			this.m_btnCustomAperture.Click += new System.EventHandler(this.m_btnCustomAperture_Click);
			// 
			// m_btnCustomWidth
			// 
			resources.ApplyResources(this.m_btnCustomWidth, "m_btnCustomWidth");
			this.m_btnCustomWidth.BackColor = System.Drawing.Color.Transparent;
			this.m_btnCustomWidth.BorderColor = System.Drawing.Color.Red;
			this.m_btnCustomWidth.DisplayValueAsInteger = false;
			this.m_btnCustomWidth.Editable = true;
			this.m_btnCustomWidth.ForeColor = System.Drawing.Color.Black;
			this.m_btnCustomWidth.Icon = null;
			this.m_btnCustomWidth.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnCustomWidth.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnCustomWidth.InActive = false;
			this.m_btnCustomWidth.Name = "m_btnCustomWidth";
			this.m_btnCustomWidth.NegativeMode = false;
			this.m_btnCustomWidth.PaintBorder = false;
			this.m_btnCustomWidth.Selected = false;
			this.m_btnCustomWidth.TextVerticalCentered = true;
			this.m_btnCustomWidth.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnCustomWidth.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_btnCustomWidth.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
			this.m_btnCustomWidth.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_btnCustomHeight
			// 
			resources.ApplyResources(this.m_btnCustomHeight, "m_btnCustomHeight");
			this.m_btnCustomHeight.BackColor = System.Drawing.Color.Transparent;
			this.m_btnCustomHeight.BorderColor = System.Drawing.Color.Red;
			this.m_btnCustomHeight.DisplayValueAsInteger = false;
			this.m_btnCustomHeight.Editable = true;
			this.m_btnCustomHeight.ForeColor = System.Drawing.Color.Black;
			this.m_btnCustomHeight.Icon = null;
			this.m_btnCustomHeight.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnCustomHeight.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnCustomHeight.InActive = false;
			this.m_btnCustomHeight.Name = "m_btnCustomHeight";
			this.m_btnCustomHeight.NegativeMode = false;
			this.m_btnCustomHeight.PaintBorder = false;
			this.m_btnCustomHeight.Selected = false;
			this.m_btnCustomHeight.TextVerticalCentered = true;
			this.m_btnCustomHeight.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnCustomHeight.XRiteFontSize = XRite.UI.EFontSize.Normal;
			this.m_btnCustomHeight.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
			this.m_btnCustomHeight.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// m_lblMultiplySymbol
			// 
			this.m_lblMultiplySymbol.BackColor = System.Drawing.Color.Transparent;
			this.m_lblMultiplySymbol.BorderColor = System.Drawing.Color.Red;
			this.m_lblMultiplySymbol.CausesValidation = false;
			resources.ApplyResources(this.m_lblMultiplySymbol, "m_lblMultiplySymbol");
			this.m_lblMultiplySymbol.ForeColor = System.Drawing.Color.Black;
			this.m_lblMultiplySymbol.Name = "m_lblMultiplySymbol";
			this.m_lblMultiplySymbol.PaintBorder = false;
			this.m_lblMultiplySymbol.XRiteFontSize = XRite.UI.EFontSize.Large;
			this.m_lblMultiplySymbol.XRiteFontType = XRite.UI.EFontType.SansSerif;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblMultiplySymbol);
			this.Controls.Add(this.m_btnCustomHeight);
			this.Controls.Add(this.m_btnCustomWidth);
			this.Controls.Add(this.m_lblCustomAperture);
			this.Controls.Add(this.m_btnCustomAperture);
			this.Controls.Add(this.m_lblDPAperture);
			this.Controls.Add(this.m_btnDPAperture);
			this.Controls.Add(this.m_lblSmallAperture);
			this.Controls.Add(this.m_listBoxQuality);
			this.Controls.Add(this.m_btnPreInkLimiting);
			this.Controls.Add(this.m_lblPreInkLimit);
			this.Controls.Add(this.m_lblPercentSymbol);
			this.Controls.Add(this.m_btnOutputTargetLength);
			this.Controls.Add(this.m_lblMediumAperture);
			this.Controls.Add(this.m_btnMediumAperture);
			this.Controls.Add(this.m_btnSmallAperture);
			this.Controls.Add(this.m_lblApertureSize);
			this.Controls.Add(this.m_lblOutputTargetLength);
			this.Controls.Add(this.m_btnSaveTarget);
			this.HelpButton = true;
			this.Name = "DlgProfileTargetSecondCreate";
			this.ShowHelpButton = true;
			this.SizeOfDialog = new System.Drawing.Size(656, 960);
			this.Controls.SetChildIndex(this.m_lblAdmin, 0);
			this.Controls.SetChildIndex(this.m_lblHelp, 0);
			this.Controls.SetChildIndex(this.m_lblInfo, 0);
			this.Controls.SetChildIndex(this.m_btnCancel, 0);
			this.Controls.SetChildIndex(this.m_lblCancel, 0);
			this.Controls.SetChildIndex(this.m_btnSaveTarget, 0);
			this.Controls.SetChildIndex(this.m_lblOutputTargetLength, 0);
			this.Controls.SetChildIndex(this.m_btnClose, 0);
			this.Controls.SetChildIndex(this.m_lblClose, 0);
			this.Controls.SetChildIndex(this.m_lblApertureSize, 0);
			this.Controls.SetChildIndex(this.m_btnSmallAperture, 0);
			this.Controls.SetChildIndex(this.m_btnMediumAperture, 0);
			this.Controls.SetChildIndex(this.m_lblMediumAperture, 0);
			this.Controls.SetChildIndex(this.m_btnOutputTargetLength, 0);
			this.Controls.SetChildIndex(this.m_lblPercentSymbol, 0);
			this.Controls.SetChildIndex(this.m_lblPreInkLimit, 0);
			this.Controls.SetChildIndex(this.m_btnPreInkLimiting, 0);
			this.Controls.SetChildIndex(this.m_listBoxQuality, 0);
			this.Controls.SetChildIndex(this.m_lblSmallAperture, 0);
			this.Controls.SetChildIndex(this.m_btnDPAperture, 0);
			this.Controls.SetChildIndex(this.m_lblDPAperture, 0);
			this.Controls.SetChildIndex(this.m_btnCustomAperture, 0);
			this.Controls.SetChildIndex(this.m_lblCustomAperture, 0);
			this.Controls.SetChildIndex(this.m_btnCustomWidth, 0);
			this.Controls.SetChildIndex(this.m_btnCustomHeight, 0);
			this.Controls.SetChildIndex(this.m_lblMultiplySymbol, 0);
			this.ResumeLayout(false);

		}

		public DlgProfileTargetSecondCreate()
		{
			InitializeComponent();
			// Replaces the fixed designer title "Quality" with the localized string.
			m_listBoxQuality.ListBoxTitle = ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("QUALITY");
			AdjustFormToUsersResolution();
			// Links this dialog's help request to the topic page for this setup step.
			XRite.Help.UI.HelpEvent evHelp = ATSIICore.Help.HelpHelper.CreateHelpEvent(this.GetType(), this, "PTE_TargetSetup2.htm");
			eOnHelpEvent += new OnHelpEvent(evHelp.DisplayHelpDialog);
		}

		private void m_btnSaveTarget_Click(object sender, System.EventArgs e)
		{
			if (eSaveClickButtonDelegate != null)
			{
				eSaveClickButtonDelegate();
			}
		}

		public void AddSaveClickButtonListener(SaveClickButtonDelegate del)
		{
			eSaveClickButtonDelegate += del;
		}
    
		public void AddApertureSizeButtonDelegate(ApertureSizeButtonDelegate del)
		{
			eApertureSizeButtonDelegate += del;
		}
    
		public void AddPreInkLimitValueChangeDelegate(PreInkLimitValueChangeDelegate del)
		{
			ePreInkLimitValueChangeDelegate += del;
		}

		public void AddNumberOfPatchesChangeDelegate(NumberOfPatchesChangeDelegate del)
		{
			eNumberOfPatchesChangeDelegate += del;
		}

		/// <summary>
		/// The control stores a float, so a double written here loses precision when it is read
		/// back.
		/// </summary>
		public double OutputTargetLength
		{
			get
			{
				return m_btnOutputTargetLength.GetValue();
			}
			set
			{
				m_btnOutputTargetLength.SetValue((float) value);
			}
		}
    
		public float PreInkLimiting
		{
			get
			{
				return m_btnPreInkLimiting.GetValue();
			}
			set
			{
				m_btnPreInkLimiting.SetValue(value);
			}
		}
    
		/// <summary>
		/// The getter expects a selected item; with no selection, GetSelectedItem's result is
		/// dereferenced without a check.
		/// </summary>
		public ProfileLibraryMPL.AItemNumberOfPatch NumberOfPatches
		{
			get
			{
				ScalableListBoxItem item = m_listBoxQuality.GetSelectedItem() as ScalableListBoxItem;
				return item.GetListBoxObject() as ProfileLibraryMPL.AItemNumberOfPatch;
			}
			set
			{
				m_listBoxQuality.SelectListBoxObject(value);
				// Raises the change event without a null check, so a NumberOfPatches listener must
				// be registered before this setter is used.
				eNumberOfPatchesChangeDelegate();
			}
		}
    
		public eApertureType Aperture
		{
			// The checks run in order small, medium, dual-processor. If none of those three is
			// selected, the result is CUSTOM, even when the custom button itself is not selected.
			get
			{
				if (m_btnSmallAperture.Selected)
				{
					return eApertureType.SMALL;
				}
				else if (m_btnMediumAperture.Selected)
				{
					return eApertureType.MEDIUM;
				}
				else if (m_btnDPAperture.Selected)
				{
					return eApertureType.DUALPROCESSOR;
				}
				else
				{
					return eApertureType.CUSTOM;
				}
			}
			// This setter is the only place that shows or hides the custom width and height
			// fields. It does so through DisplayCustomPatchWidthAndHeight, so the fields are
			// visible only when CUSTOM is chosen.
			set
			{
				if (value == eApertureType.SMALL)
				{
					m_btnSmallAperture.Selected = true;
					m_btnMediumAperture.Selected = false;
					m_btnDPAperture.Selected = false;
					m_btnCustomAperture.Selected = false;
					DisplayCustomPatchWidthAndHeight(false);
				}
				else if	(value == eApertureType.MEDIUM)
				{
					m_btnSmallAperture.Selected = false;
					m_btnMediumAperture.Selected = true;
					m_btnDPAperture.Selected = false;
					m_btnCustomAperture.Selected = false;
					DisplayCustomPatchWidthAndHeight(false);
				}
				else if (value == eApertureType.DUALPROCESSOR)
				{
					m_btnSmallAperture.Selected = false;
					m_btnMediumAperture.Selected = false;
					m_btnDPAperture.Selected = true;
					m_btnCustomAperture.Selected = false;
					DisplayCustomPatchWidthAndHeight(false);
				}
				else
				{
					m_btnSmallAperture.Selected = false;
					m_btnMediumAperture.Selected = false;
					m_btnDPAperture.Selected = false;
					m_btnCustomAperture.Selected = true;
					DisplayCustomPatchWidthAndHeight(true);
				}
			}
		}
    
		public void CloseDialog()
		{
			this.Close();
		}

		public void SetTitle(string strTitle)
		{
			TitleText = strTitle;
		}

		/// <summary>
		/// Clears the list before adding, so calling this again replaces the entries rather than
		/// adding to them. Each item is shown as text and keeps the patch object for the
		/// NumberOfPatches getter.
		/// </summary>
		public void SetAndDisplayNumberOfPatches(ArrayList patchArray)
		{
			m_listBoxQuality.RemoveAllItems();
			foreach (ProfileLibraryMPL.AItemNumberOfPatch numberOfPatch in patchArray)
			{
				m_listBoxQuality.AddItem(numberOfPatch, EListBoxItemType.TEXTONLY);
			}
		}
    
		public int NumberOfPatchesSelectedIndex
		{
			get
			{
				return m_listBoxQuality.GetSelectedIndex();
			}
			set
			{
				m_listBoxQuality.SelectListBoxIndex(value);
			}
		}

		/// <summary>
		/// The maximum comes first in the argument list, then the minimum; the same order applies
		/// to SetMinMaxOutputTargetLength.
		/// </summary>
		public void SetMinMaxPreInkLimiting(int iMaxPreInkLimit, int iMinPreInkLimit)
		{
			m_btnPreInkLimiting.SetMaxValue(iMaxPreInkLimit);
			m_btnPreInkLimiting.SetMinValue(iMinPreInkLimit);
		}

		public void SetMinMaxOutputTargetLength(int iMaxLength, int iMinLength)
		{
			m_btnOutputTargetLength.SetMaxValue(iMaxLength);
			m_btnOutputTargetLength.SetMinValue(iMinLength);
		}
    
		public bool SaveButtonSelected
		{
			get
			{
				return m_btnSaveTarget.Selected;
			}
			set
			{
				m_btnSaveTarget.Selected = value;
			}
		}
    
		/// <summary>
		/// Each label's current text is used as the format template. For example, a template "{0} x
		/// {1}" with 6 and 3 becomes "6 x 3". The placeholders are gone after the first call, so
		/// later calls leave the labels unchanged. It also sets the custom height minimum to 2 and
		/// the custom width minimum to 3.
		/// </summary>
		public void SetApertureSizes(double dWidthSmall, double dHeightSmall, double dWidthMedium, double dHeightMedium, double dWidthDP, double dHeightDP)
		{
			m_lblSmallAperture.Text = string.Format(m_lblSmallAperture.Text, dWidthSmall, dHeightSmall);
			m_lblMediumAperture.Text = string.Format(m_lblMediumAperture.Text, dWidthMedium, dHeightMedium);
			m_lblDPAperture.Text = string.Format(m_lblDPAperture.Text, dWidthDP, dHeightDP);
			this.m_btnCustomHeight.SetMinValue(2f);
			this.m_btnCustomWidth.SetMinValue(3f);
		}

		public double CustomPatchWidth
		{
			get
			{
				return m_btnCustomWidth.GetValue();
			}
			set
			{
				m_btnCustomWidth.SetValue((float) value);
			}
		}

		public double CustomPatchHeight
		{
			get
			{
				return m_btnCustomHeight.GetValue();
			}
			set
			{
				m_btnCustomHeight.SetValue((float) value);
			}
		}

		public bool PreInkLimitEnabled
		{
			set
			{
				m_btnPreInkLimiting.Enabled = value;
			}
		}

		/// <summary>
		/// This handler updates the radio state, then reports SMALL. The medium and dual-processor
		/// handlers follow the same pattern with their own types.
		/// </summary>
		private void m_btnSmallAperture_Click(object sender, System.EventArgs e)
		{
			m_btnSmallAperture.Selected = true;
			m_btnMediumAperture.Selected = false;
			m_btnDPAperture.Selected = false;
			if (eApertureSizeButtonDelegate != null)
			{
				eApertureSizeButtonDelegate(eApertureType.SMALL);
			}
		}

		private void m_btnMediumAperture_Click(object sender, System.EventArgs e)
		{
			m_btnMediumAperture.Selected = true;
			m_btnSmallAperture.Selected = false;
			m_btnDPAperture.Selected = false;
			if (eApertureSizeButtonDelegate != null)
			{
				eApertureSizeButtonDelegate(eApertureType.MEDIUM);
			}
		}

		private void m_btnDPAperture_Click(object sender, System.EventArgs e)
		{
			m_btnDPAperture.Selected = true;
			m_btnSmallAperture.Selected = false;
			m_btnMediumAperture.Selected = false;
			if (eApertureSizeButtonDelegate != null)
			{
				eApertureSizeButtonDelegate(eApertureType.DUALPROCESSOR);
			}
		}

		/// <summary>
		/// Clears all three fixed-size buttons and selects the custom one before reporting CUSTOM.
		/// </summary>
		private void m_btnCustomAperture_Click(object sender, System.EventArgs e)
		{
			m_btnDPAperture.Selected = false;
			m_btnSmallAperture.Selected = false;
			m_btnMediumAperture.Selected = false;
			m_btnCustomAperture.Selected = true;
			if (eApertureSizeButtonDelegate != null)
			{
				eApertureSizeButtonDelegate(eApertureType.CUSTOM);
			}
		}

		private void DisplayCustomPatchWidthAndHeight(bool bDisplay)
		{
			m_btnCustomHeight.Visible = bDisplay;
			m_btnCustomWidth.Visible = bDisplay;
			m_lblMultiplySymbol.Visible = bDisplay;
		}

		/// <summary>
		/// Passes the edited value on unchanged to the pre-ink-limit listener.
		/// </summary>
		private void m_btnPreInkLimiting_eValueChanged(float fValue)
		{
			if (ePreInkLimitValueChangeDelegate != null)
			{
				ePreInkLimitValueChangeDelegate(fValue);
			}
		}

		/// <summary>
		/// Only reports that the selection changed; a listener reads the new choice through
		/// NumberOfPatches or NumberOfPatchesSelectedIndex.
		/// </summary>
		private void m_listBoxQuality_ListBoxItemSelected(object sender, System.EventArgs e)
		{
			if (eNumberOfPatchesChangeDelegate != null)
			{
				eNumberOfPatchesChangeDelegate();
			}
		}

		#region IProfileTargetSecondCreateView Members

		/// <summary>
		/// Explicit interface implementation that opens the dialog modally over the given parent
		/// window and returns the result from the base form.
		/// </summary>
		System.Windows.Forms.DialogResult IProfileTargetSecondCreateView.ShowDialog(System.Windows.Forms.IWin32Window parent)
		{
			return base.ShowDialog(parent);
		}

		#endregion
	}
}
