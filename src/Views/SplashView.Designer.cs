using System;

namespace CydaVik.Views
{
  using System.Drawing;
  using System.Windows.Forms;

  public class SplashView : DevExpress.XtraSplashScreen.SplashScreen
  {
    #region Fields

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl lblCopyright;
    private DevExpress.XtraEditors.LabelControl lblLoading;
    private DevExpress.XtraEditors.PictureEdit imgLogo;
    private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
    private System.Windows.Forms.PictureBox backgroundPicture;
    private DevExpress.XtraEditors.LabelControl lblHeader;
    private DevExpress.XtraEditors.LabelControl lblVersion;
    private DevExpress.XtraWaitForm.ProgressPanel progressBar;

    #endregion

    #region Constructors

    public SplashView()
    {
      InitializeComponent();
      //background transparents.
      lblHeader.Parent = backgroundPicture;
      lblHeader.BackColor = Color.Transparent;

      lblVersion.Parent = backgroundPicture;
      lblVersion.BackColor = Color.Transparent;


      AddVersionToLabel();
    }
    #endregion

    #region Methods

    private void AddVersionToLabel()
    {
      var appVersion = new Version(Application.ProductVersion);
      lblVersion.Text += String.Format(" {0}.{1}.{2}", appVersion.Major, appVersion.Minor, appVersion.Build);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashView));
      this.lblCopyright = new DevExpress.XtraEditors.LabelControl();
      this.lblLoading = new DevExpress.XtraEditors.LabelControl();
      this.imgLogo = new DevExpress.XtraEditors.PictureEdit();
      this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
      this.backgroundPicture = new System.Windows.Forms.PictureBox();
      this.lblHeader = new DevExpress.XtraEditors.LabelControl();
      this.lblVersion = new DevExpress.XtraEditors.LabelControl();
      this.progressBar = new DevExpress.XtraWaitForm.ProgressPanel();
      ((System.ComponentModel.ISupportInitialize)(this.imgLogo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.backgroundPicture)).BeginInit();
      this.SuspendLayout();
      // 
      // lblCopyright
      // 
      this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblCopyright.Appearance.Font = new System.Drawing.Font("Calibri", 9F);
      this.lblCopyright.Appearance.ForeColor = System.Drawing.Color.DimGray;
      this.lblCopyright.Appearance.Options.UseFont = true;
      this.lblCopyright.Appearance.Options.UseForeColor = true;
      this.lblCopyright.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.lblCopyright.Location = new System.Drawing.Point(12, 268);
      this.lblCopyright.Name = "lblCopyright";
      this.lblCopyright.Size = new System.Drawing.Size(311, 14);
      this.lblCopyright.TabIndex = 6;
      this.lblCopyright.Text = "@2017 NORTHWIND CONTROLS. All rights reserved.";
      // 
      // lblLoading
      // 
      this.lblLoading.Appearance.Font = new System.Drawing.Font("Calibri", 10F);
      this.lblLoading.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.lblLoading.Appearance.Options.UseFont = true;
      this.lblLoading.Appearance.Options.UseForeColor = true;
      this.lblLoading.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblLoading.Location = new System.Drawing.Point(12, 199);
      this.lblLoading.Name = "lblLoading";
      this.lblLoading.Size = new System.Drawing.Size(515, 17);
      this.lblLoading.TabIndex = 7;
      this.lblLoading.Text = "Starting...";
      // 
      // imgLogo
      // 
      this.imgLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.imgLogo.Cursor = System.Windows.Forms.Cursors.Default;
      this.imgLogo.EditValue = resources.GetObject("imgLogo.EditValue");
      this.imgLogo.Location = new System.Drawing.Point(340, 219);
      this.imgLogo.Margin = new System.Windows.Forms.Padding(0);
      this.imgLogo.Name = "imgLogo";
      this.imgLogo.Properties.AllowFocused = false;
      this.imgLogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.imgLogo.Properties.Appearance.Options.UseBackColor = true;
      this.imgLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.imgLogo.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomRight;
      this.imgLogo.Properties.ShowMenu = false;
      this.imgLogo.Properties.ZoomAccelerationFactor = 1D;
      this.imgLogo.Properties.ZoomPercent = 75D;
      this.imgLogo.Size = new System.Drawing.Size(187, 80);
      this.imgLogo.TabIndex = 9;
      // 
      // backgroundPicture
      // 
      this.backgroundPicture.Dock = System.Windows.Forms.DockStyle.Top;
      this.backgroundPicture.Image = ((System.Drawing.Image)(resources.GetObject("backgroundPicture.Image")));
      this.backgroundPicture.Location = new System.Drawing.Point(0, 0);
      this.backgroundPicture.Name = "backgroundPicture";
      this.backgroundPicture.Size = new System.Drawing.Size(536, 193);
      this.backgroundPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.backgroundPicture.TabIndex = 18;
      this.backgroundPicture.TabStop = false;
      // 
      // lblHeader
      // 
      this.lblHeader.Appearance.BackColor = System.Drawing.Color.Black;
      this.lblHeader.Appearance.Font = new System.Drawing.Font("Calibri", 26F);
      this.lblHeader.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblHeader.Appearance.Options.UseBackColor = true;
      this.lblHeader.Appearance.Options.UseFont = true;
      this.lblHeader.Appearance.Options.UseForeColor = true;
      this.lblHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.lblHeader.Location = new System.Drawing.Point(10, 7);
      this.lblHeader.Name = "lblHeader";
      this.lblHeader.Size = new System.Drawing.Size(208, 42);
      this.lblHeader.TabIndex = 19;
      this.lblHeader.Text = "CydaVik";
      // 
      // lblVersion
      // 
      this.lblVersion.Appearance.BackColor = System.Drawing.Color.Black;
      this.lblVersion.Appearance.Font = new System.Drawing.Font("Calibri", 14F);
      this.lblVersion.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblVersion.Appearance.Options.UseBackColor = true;
      this.lblVersion.Appearance.Options.UseFont = true;
      this.lblVersion.Appearance.Options.UseForeColor = true;
      this.lblVersion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblVersion.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.lblVersion.Location = new System.Drawing.Point(12, 53);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(59, 23);
      this.lblVersion.TabIndex = 20;
      this.lblVersion.Text = "Version";
      // 
      // progressBar
      // 
      this.progressBar.AnimationAcceleration = 4F;
      this.progressBar.AnimationSpeed = 4F;
      this.progressBar.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.progressBar.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(67)))), ((int)(((byte)(90)))));
      this.progressBar.Appearance.Options.UseBackColor = true;
      this.progressBar.Appearance.Options.UseForeColor = true;
      this.progressBar.BarAnimationElementThickness = 2;
      this.progressBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.progressBar.LineAnimationElementHeight = 8;
      this.progressBar.Location = new System.Drawing.Point(10, 218);
      this.progressBar.Name = "progressBar";
      this.progressBar.ShowCaption = false;
      this.progressBar.ShowDescription = false;
      this.progressBar.ShowToolTips = false;
      this.progressBar.Size = new System.Drawing.Size(514, 17);
      this.progressBar.TabIndex = 21;
      this.progressBar.TabStop = false;
      this.progressBar.Text = "progressBar";
      this.progressBar.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
      // 
      // SplashView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(536, 308);
      this.Controls.Add(this.progressBar);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.lblHeader);
      this.Controls.Add(this.lblLoading);
      this.Controls.Add(this.lblCopyright);
      this.Controls.Add(this.imgLogo);
      this.Controls.Add(this.backgroundPicture);
      this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "SplashView";
      this.ShowIcon = false;
      this.Text = "Loading";
      this.TopMost = true;
      ((System.ComponentModel.ISupportInitialize)(this.imgLogo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.backgroundPicture)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  }
}
