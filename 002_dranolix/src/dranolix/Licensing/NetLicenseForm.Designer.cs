using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace dranolix.Licensing
{
    public partial class NetLicenseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the dialog; control names and captions come from App.StringTable, and
        /// ThirdGroupBox starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new
                System.ComponentModel.ComponentResourceManager(typeof(NetLicenseForm));
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.KeyTextBox = new System.Windows.Forms.TextBox();
            this.KeyLabel = new System.Windows.Forms.Label();
            this.ActivateButton = new System.Windows.Forms.Button();
            this.RegisterButton = new System.Windows.Forms.Button();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.CodeTextBox = new System.Windows.Forms.TextBox();
            this.CodeLabel = new System.Windows.Forms.Label();
            this.ExitButton = new System.Windows.Forms.Button();
            this.ActivateLeftButton = new System.Windows.Forms.Button();
            this.InternetUrlTextBox = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.ContinueButton = new System.Windows.Forms.Button();
            this.ActivateRightButton = new System.Windows.Forms.Button();
            this.PasteButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.ExitTopButton = new System.Windows.Forms.Button();
            this.ActivateTopButton = new System.Windows.Forms.Button();
            this.FirstGroupBox = new System.Windows.Forms.GroupBox();
            this.FileButton = new System.Windows.Forms.Button();
            this.ThirdGroupBox = new System.Windows.Forms.GroupBox();
            this.FourthGroupBox = new System.Windows.Forms.GroupBox();
            this.AppIdTextBox = new System.Windows.Forms.TextBox();
            this.ServerLabel = new System.Windows.Forms.Label();
            this.FifthGroupBox = new System.Windows.Forms.GroupBox();
            this.SecondGroupBox = new System.Windows.Forms.GroupBox();
            this.SerialButton = new System.Windows.Forms.Button();
            this.SerialTextBox = new System.Windows.Forms.TextBox();
            this.MachineCodeTextBox = new System.Windows.Forms.TextBox();
            this.ContactLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.SixthGroupBox = new System.Windows.Forms.GroupBox();
            this.ServerButton = new System.Windows.Forms.Button();
            this.DetailsButton = new System.Windows.Forms.Button();
            this.ProductNameTextBox = new System.Windows.Forms.TextBox();
            this.ProductLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.FirstComboBox = new System.Windows.Forms.ComboBox();
            this.SecondComboBox = new System.Windows.Forms.ComboBox();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.ModeTextBox = new System.Windows.Forms.TextBox();
            this.ModeComboBox = new System.Windows.Forms.ComboBox();
            this.SeventhGroupBox = new System.Windows.Forms.GroupBox();
            this.EighthGroupBox = new System.Windows.Forms.GroupBox();
            this.HelpButton = new System.Windows.Forms.Button();
            this.TrialButton = new System.Windows.Forms.Button();
            this.NinthGroupBox = new System.Windows.Forms.GroupBox();
            this.ValidityLabel = new System.Windows.Forms.Label();
            this.ValidityTextBox = new System.Windows.Forms.TextBox();
            this.PrintButton = new System.Windows.Forms.Button();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.FirstGroupBox.SuspendLayout();
            this.ThirdGroupBox.SuspendLayout();
            this.FourthGroupBox.SuspendLayout();
            this.FifthGroupBox.SuspendLayout();
            this.SecondGroupBox.SuspendLayout();
            this.SixthGroupBox.SuspendLayout();
            this.SeventhGroupBox.SuspendLayout();
            this.EighthGroupBox.SuspendLayout();
            this.NinthGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(18, 19);
            this.OkButton.Name = App.StringTable.Get(2119);
            this.OkButton.Size = new System.Drawing.Size(170, 28);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = App.StringTable.Get(2174);
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnValidateFloatingClick);
            // 
            // CancelButton
            // 
            this.CancelButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelButton.Location = new System.Drawing.Point(0, 0);
            this.CancelButton.Name = App.StringTable.Get(2268);
            this.CancelButton.Size = new System.Drawing.Size(148, 28);
            this.CancelButton.TabIndex = 18;
            this.CancelButton.Text = App.StringTable.Get(2311);
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.OnFloatingCodeClick);
            // 
            // KeyTextBox
            // 
            this.KeyTextBox.Location = new System.Drawing.Point(148, 88);
            this.KeyTextBox.Name = App.StringTable.Get(2350);
            this.KeyTextBox.ReadOnly = true;
            this.KeyTextBox.Size = new System.Drawing.Size(193, 20);
            this.KeyTextBox.TabIndex = 24;
            // 
            // KeyLabel
            // 
            this.KeyLabel.Location = new System.Drawing.Point(7, 91);
            this.KeyLabel.Name = App.StringTable.Get(2377);
            this.KeyLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.KeyLabel.Size = new System.Drawing.Size(136, 13);
            this.KeyLabel.TabIndex = 23;
            this.KeyLabel.Text = App.StringTable.Get(2404);
            this.KeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ActivateButton
            // 
            this.ActivateButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateButton.Name = App.StringTable.Get(2451);
            this.ActivateButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateButton.TabIndex = 17;
            this.ActivateButton.Text = App.StringTable.Get(2490);
            this.ActivateButton.UseVisualStyleBackColor = true;
            this.ActivateButton.Click += new System.EventHandler(this.OnFloatingModeClick);
            // 
            // RegisterButton
            // 
            this.RegisterButton.Location = new System.Drawing.Point(326, 19);
            this.RegisterButton.Name = App.StringTable.Get(2525);
            this.RegisterButton.Size = new System.Drawing.Size(114, 28);
            this.RegisterButton.TabIndex = 1;
            this.RegisterButton.Text = App.StringTable.Get(2542);
            this.RegisterButton.UseVisualStyleBackColor = true;
            this.RegisterButton.Click += new System.EventHandler(this.OnHideClick);
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(18, 78);
            this.BrowseButton.Name = App.StringTable.Get(2555);
            this.BrowseButton.Size = new System.Drawing.Size(170, 28);
            this.BrowseButton.TabIndex = 2;
            this.BrowseButton.Text = App.StringTable.Get(2594);
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.OnValidateOnlineClick);
            // 
            // CodeTextBox
            // 
            this.CodeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.CodeTextBox.Location = new System.Drawing.Point(148, 88);
            this.CodeTextBox.Name = App.StringTable.Get(2643);
            this.CodeTextBox.ReadOnly = true;
            this.CodeTextBox.Size = new System.Drawing.Size(304, 20);
            this.CodeTextBox.TabIndex = 22;
            // 
            // CodeLabel
            // 
            this.CodeLabel.Location = new System.Drawing.Point(59, 92);
            this.CodeLabel.Name = App.StringTable.Get(2670);
            this.CodeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CodeLabel.Size = new System.Drawing.Size(84, 13);
            this.CodeLabel.TabIndex = 21;
            this.CodeLabel.Text = App.StringTable.Get(2697);
            this.CodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ExitButton
            // 
            this.ExitButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitButton.Location = new System.Drawing.Point(0, 0);
            this.ExitButton.Name = App.StringTable.Get(2722);
            this.ExitButton.Size = new System.Drawing.Size(148, 28);
            this.ExitButton.TabIndex = 14;
            this.ExitButton.Text = App.StringTable.Get(2761);
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new System.EventHandler(this.OnOnlineCodeClick);
            // 
            // ActivateLeftButton
            // 
            this.ActivateLeftButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateLeftButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateLeftButton.Name = App.StringTable.Get(2796);
            this.ActivateLeftButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateLeftButton.TabIndex = 13;
            this.ActivateLeftButton.Text = App.StringTable.Get(2831);
            this.ActivateLeftButton.UseVisualStyleBackColor = true;
            this.ActivateLeftButton.Click += new System.EventHandler(this.OnOnlineModeClick);
            // 
            // InternetUrlTextBox
            // 
            this.InternetUrlTextBox.Location = new System.Drawing.Point(25, 43);
            this.InternetUrlTextBox.Name = App.StringTable.Get(2862);
            this.InternetUrlTextBox.Size = new System.Drawing.Size(351, 20);
            this.InternetUrlTextBox.TabIndex = 1;
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(25, 27);
            this.NameLabel.Name = App.StringTable.Get(2891);
            this.NameLabel.Size = new System.Drawing.Size(105, 13);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = App.StringTable.Get(2920);
            // 
            // ContinueButton
            // 
            this.ContinueButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContinueButton.Location = new System.Drawing.Point(0, 0);
            this.ContinueButton.Name = App.StringTable.Get(2961);
            this.ContinueButton.Size = new System.Drawing.Size(148, 28);
            this.ContinueButton.TabIndex = 16;
            this.ContinueButton.Text = App.StringTable.Get(3004);
            this.ContinueButton.UseVisualStyleBackColor = true;
            this.ContinueButton.Click += new System.EventHandler(this.OnManualCodeClick);
            // 
            // ActivateRightButton
            // 
            this.ActivateRightButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateRightButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateRightButton.Name = App.StringTable.Get(3041);
            this.ActivateRightButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateRightButton.TabIndex = 15;
            this.ActivateRightButton.Text = App.StringTable.Get(3080);
            this.ActivateRightButton.UseVisualStyleBackColor = true;
            this.ActivateRightButton.Click += new System.EventHandler(this.OnManualModeClick);
            // 
            // PasteButton
            // 
            this.PasteButton.Location = new System.Drawing.Point(22, 19);
            this.PasteButton.Name = App.StringTable.Get(3113);
            this.PasteButton.Size = new System.Drawing.Size(166, 28);
            this.PasteButton.TabIndex = 0;
            this.PasteButton.Text = App.StringTable.Get(3144);
            this.PasteButton.UseVisualStyleBackColor = true;
            this.PasteButton.Click += new System.EventHandler(this.OnCheckStatusClick);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(214, 19);
            this.SaveButton.Name = App.StringTable.Get(3171);
            this.SaveButton.Size = new System.Drawing.Size(178, 28);
            this.SaveButton.TabIndex = 1;
            this.SaveButton.Text = App.StringTable.Get(3220);
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.OnValidateLeasedClick);
            // 
            // ExitTopButton
            // 
            this.ExitTopButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitTopButton.Location = new System.Drawing.Point(0, 0);
            this.ExitTopButton.Name = App.StringTable.Get(3269);
            this.ExitTopButton.Size = new System.Drawing.Size(148, 28);
            this.ExitTopButton.TabIndex = 20;
            this.ExitTopButton.Text = App.StringTable.Get(3306);
            this.ExitTopButton.UseVisualStyleBackColor = true;
            this.ExitTopButton.Click += new System.EventHandler(this.OnLeasedCodeClick);
            // 
            // ActivateTopButton
            // 
            this.ActivateTopButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateTopButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateTopButton.Name = App.StringTable.Get(3339);
            this.ActivateTopButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateTopButton.TabIndex = 19;
            this.ActivateTopButton.Text = App.StringTable.Get(3372);
            this.ActivateTopButton.UseVisualStyleBackColor = true;
            this.ActivateTopButton.Click += new System.EventHandler(this.OnLeasedModeClick);
            // 
            // FirstGroupBox
            // 
            this.FirstGroupBox.Controls.Add(this.FileButton);
            this.FirstGroupBox.Controls.Add(this.BrowseButton);
            this.FirstGroupBox.Controls.Add(this.InternetUrlTextBox);
            this.FirstGroupBox.Controls.Add(this.NameLabel);
            this.FirstGroupBox.Location = new System.Drawing.Point(12, 94);
            this.FirstGroupBox.Name = App.StringTable.Get(3401);
            this.FirstGroupBox.Size = new System.Drawing.Size(412, 123);
            this.FirstGroupBox.TabIndex = 28;
            this.FirstGroupBox.TabStop = false;
            this.FirstGroupBox.Text = App.StringTable.Get(3458);
            // 
            // FileButton
            // 
            this.FileButton.Location = new System.Drawing.Point(214, 78);
            this.FileButton.Name = App.StringTable.Get(3503);
            this.FileButton.Size = new System.Drawing.Size(162, 28);
            this.FileButton.TabIndex = 3;
            this.FileButton.Text = App.StringTable.Get(3568);
            this.FileButton.UseVisualStyleBackColor = true;
            this.FileButton.Click += new System.EventHandler(this.OnShowOnlineInfoClick);
            // 
            // ThirdGroupBox
            // 
            this.ThirdGroupBox.Controls.Add(this.FourthGroupBox);
            this.ThirdGroupBox.Controls.Add(this.FifthGroupBox);
            this.ThirdGroupBox.Controls.Add(this.SecondGroupBox);
            this.ThirdGroupBox.Controls.Add(this.FirstGroupBox);
            this.ThirdGroupBox.Location = new System.Drawing.Point(530, 3);
            this.ThirdGroupBox.Name = App.StringTable.Get(3621);
            this.ThirdGroupBox.Size = new System.Drawing.Size(438, 362);
            this.ThirdGroupBox.TabIndex = 4;
            this.ThirdGroupBox.TabStop = false;
            this.ThirdGroupBox.Visible = false;
            // 
            // FourthGroupBox
            // 
            this.FourthGroupBox.Controls.Add(this.AppIdTextBox);
            this.FourthGroupBox.Controls.Add(this.ServerLabel);
            this.FourthGroupBox.Location = new System.Drawing.Point(12, 19);
            this.FourthGroupBox.Name = App.StringTable.Get(3654);
            this.FourthGroupBox.Size = new System.Drawing.Size(412, 69);
            this.FourthGroupBox.TabIndex = 27;
            this.FourthGroupBox.TabStop = false;
            // 
            // AppIdTextBox
            // 
            this.AppIdTextBox.Location = new System.Drawing.Point(22, 34);
            this.AppIdTextBox.Name = App.StringTable.Get(3673);
            this.AppIdTextBox.ReadOnly = true;
            this.AppIdTextBox.Size = new System.Drawing.Size(354, 20);
            this.AppIdTextBox.TabIndex = 1;
            // 
            // ServerLabel
            // 
            this.ServerLabel.AutoSize = true;
            this.ServerLabel.Location = new System.Drawing.Point(22, 18);
            this.ServerLabel.Name = App.StringTable.Get(3690);
            this.ServerLabel.Size = new System.Drawing.Size(76, 13);
            this.ServerLabel.TabIndex = 0;
            this.ServerLabel.Text = App.StringTable.Get(3707);
            // 
            // FifthGroupBox
            // 
            this.FifthGroupBox.Controls.Add(this.PasteButton);
            this.FifthGroupBox.Location = new System.Drawing.Point(110, 290);
            this.FifthGroupBox.Name = App.StringTable.Get(3738);
            this.FifthGroupBox.Size = new System.Drawing.Size(210, 60);
            this.FifthGroupBox.TabIndex = 30;
            this.FifthGroupBox.TabStop = false;
            // 
            // SecondGroupBox
            // 
            this.SecondGroupBox.Controls.Add(this.SaveButton);
            this.SecondGroupBox.Controls.Add(this.OkButton);
            this.SecondGroupBox.Location = new System.Drawing.Point(12, 223);
            this.SecondGroupBox.Name = App.StringTable.Get(3769);
            this.SecondGroupBox.Size = new System.Drawing.Size(412, 61);
            this.SecondGroupBox.TabIndex = 29;
            this.SecondGroupBox.TabStop = false;
            this.SecondGroupBox.Text = App.StringTable.Get(3818);
            // 
            // SerialButton
            // 
            this.SerialButton.Location = new System.Drawing.Point(404, 87);
            this.SerialButton.Name = App.StringTable.Get(3855);
            this.SerialButton.Size = new System.Drawing.Size(49, 21);
            this.SerialButton.TabIndex = 25;
            this.SerialButton.Text = App.StringTable.Get(3918);
            this.SerialButton.UseVisualStyleBackColor = true;
            this.SerialButton.Click += new System.EventHandler(this.OnShowFloatingInfoClick);
            // 
            // SerialTextBox
            // 
            this.SerialTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.SerialTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialTextBox.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SerialTextBox.Location = new System.Drawing.Point(24, 88);
            this.SerialTextBox.Name = App.StringTable.Get(3927);
            this.SerialTextBox.ReadOnly = true;
            this.SerialTextBox.Size = new System.Drawing.Size(469, 15);
            this.SerialTextBox.TabIndex = 5;
            this.SerialTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SerialTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IgnoreKeyPress);
            // 
            // MachineCodeTextBox
            // 
            this.MachineCodeTextBox.Location = new System.Drawing.Point(148, 88);
            this.MachineCodeTextBox.Multiline = true;
            this.MachineCodeTextBox.Name = App.StringTable.Get(3960);
            this.MachineCodeTextBox.ReadOnly = true;
            this.MachineCodeTextBox.Size = new System.Drawing.Size(304, 51);
            this.MachineCodeTextBox.TabIndex = 3;
            // 
            // ContactLabel
            // 
            this.ContactLabel.Location = new System.Drawing.Point(10, 91);
            this.ContactLabel.Name = App.StringTable.Get(3989);
            this.ContactLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ContactLabel.Size = new System.Drawing.Size(133, 13);
            this.ContactLabel.TabIndex = 2;
            this.ContactLabel.Text = App.StringTable.Get(4018);
            this.ContactLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusLabel.Location = new System.Drawing.Point(198, 64);
            this.StatusLabel.Name = App.StringTable.Get(4045);
            this.StatusLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StatusLabel.Size = new System.Drawing.Size(121, 19);
            this.StatusLabel.TabIndex = 4;
            this.StatusLabel.Text = App.StringTable.Get(4078);
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SixthGroupBox
            // 
            this.SixthGroupBox.Controls.Add(this.ServerButton);
            this.SixthGroupBox.Controls.Add(this.DetailsButton);
            this.SixthGroupBox.Controls.Add(this.RegisterButton);
            this.SixthGroupBox.Location = new System.Drawing.Point(16, 324);
            this.SixthGroupBox.Name = App.StringTable.Get(4107);
            this.SixthGroupBox.Size = new System.Drawing.Size(492, 62);
            this.SixthGroupBox.TabIndex = 0;
            this.SixthGroupBox.TabStop = false;
            // 
            // ServerButton
            // 
            this.ServerButton.Location = new System.Drawing.Point(52, 19);
            this.ServerButton.Name = App.StringTable.Get(4126);
            this.ServerButton.Size = new System.Drawing.Size(114, 28);
            this.ServerButton.TabIndex = 2;
            this.ServerButton.Text = App.StringTable.Get(4157);
            this.ServerButton.UseVisualStyleBackColor = true;
            this.ServerButton.Click += new System.EventHandler(this.OnOpenWebsiteClick);
            // 
            // DetailsButton
            // 
            this.DetailsButton.Location = new System.Drawing.Point(189, 19);
            this.DetailsButton.Name = App.StringTable.Get(4194);
            this.DetailsButton.Size = new System.Drawing.Size(114, 28);
            this.DetailsButton.TabIndex = 0;
            this.DetailsButton.Text = App.StringTable.Get(4209);
            this.DetailsButton.UseVisualStyleBackColor = true;
            this.DetailsButton.Click += new System.EventHandler(this.OnHelpButtonClick);
            this.DetailsButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnInfoKeyDown);
            // 
            // ProductNameTextBox
            // 
            this.ProductNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ProductNameTextBox.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProductNameTextBox.Location = new System.Drawing.Point(7, 22);
            this.ProductNameTextBox.Name = App.StringTable.Get(4220);
            this.ProductNameTextBox.ReadOnly = true;
            this.ProductNameTextBox.Size = new System.Drawing.Size(454, 15);
            this.ProductNameTextBox.TabIndex = 1;
            this.ProductNameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ProductLabel
            // 
            this.ProductLabel.Location = new System.Drawing.Point(6, 22);
            this.ProductLabel.Name = App.StringTable.Get(4241);
            this.ProductLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ProductLabel.Size = new System.Drawing.Size(133, 13);
            this.ProductLabel.TabIndex = 0;
            this.ProductLabel.Text = App.StringTable.Get(4262);
            this.ProductLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ProductLabel.Visible = false;
            // 
            // VersionLabel
            // 
            this.VersionLabel.Location = new System.Drawing.Point(7, 23);
            this.VersionLabel.Name = App.StringTable.Get(4289);
            this.VersionLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.VersionLabel.Size = new System.Drawing.Size(136, 13);
            this.VersionLabel.TabIndex = 6;
            this.VersionLabel.Text = App.StringTable.Get(4324);
            this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Location = new System.Drawing.Point(148, 20);
            this.VersionTextBox.Name = App.StringTable.Get(4371);
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(304, 20);
            this.VersionTextBox.TabIndex = 7;
            // 
            // FirstComboBox
            // 
            this.FirstComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FirstComboBox.FormattingEnabled = true;
            this.FirstComboBox.Location = new System.Drawing.Point(148, 20);
            this.FirstComboBox.Name = App.StringTable.Get(4406);
            this.FirstComboBox.Size = new System.Drawing.Size(304, 21);
            this.FirstComboBox.TabIndex = 8;
            // 
            // SecondComboBox
            // 
            this.SecondComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SecondComboBox.FormattingEnabled = true;
            this.SecondComboBox.Location = new System.Drawing.Point(149, 54);
            this.SecondComboBox.Name = App.StringTable.Get(4441);
            this.SecondComboBox.Size = new System.Drawing.Size(304, 21);
            this.SecondComboBox.TabIndex = 11;
            // 
            // ModeLabel
            // 
            this.ModeLabel.Location = new System.Drawing.Point(5, 60);
            this.ModeLabel.Name = App.StringTable.Get(4470);
            this.ModeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ModeLabel.Size = new System.Drawing.Size(138, 13);
            this.ModeLabel.TabIndex = 9;
            this.ModeLabel.Text = App.StringTable.Get(4499);
            this.ModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ModeTextBox
            // 
            this.ModeTextBox.Location = new System.Drawing.Point(148, 54);
            this.ModeTextBox.Name = App.StringTable.Get(4538);
            this.ModeTextBox.ReadOnly = true;
            this.ModeTextBox.Size = new System.Drawing.Size(304, 20);
            this.ModeTextBox.TabIndex = 10;
            // 
            // ModeComboBox
            // 
            this.ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeComboBox.FormattingEnabled = true;
            this.ModeComboBox.Location = new System.Drawing.Point(148, 54);
            this.ModeComboBox.Name = App.StringTable.Get(4567);
            this.ModeComboBox.Size = new System.Drawing.Size(304, 21);
            this.ModeComboBox.TabIndex = 12;
            // 
            // SeventhGroupBox
            // 
            this.SeventhGroupBox.Controls.Add(this.ProductLabel);
            this.SeventhGroupBox.Controls.Add(this.ProductNameTextBox);
            this.SeventhGroupBox.Location = new System.Drawing.Point(16, 3);
            this.SeventhGroupBox.Name = App.StringTable.Get(4606);
            this.SeventhGroupBox.Size = new System.Drawing.Size(492, 54);
            this.SeventhGroupBox.TabIndex = 31;
            this.SeventhGroupBox.TabStop = false;
            // 
            // EighthGroupBox
            // 
            this.EighthGroupBox.Controls.Add(this.HelpButton);
            this.EighthGroupBox.Controls.Add(this.MachineCodeTextBox);
            this.EighthGroupBox.Controls.Add(this.ContactLabel);
            this.EighthGroupBox.Controls.Add(this.TrialButton);
            this.EighthGroupBox.Controls.Add(this.ModeLabel);
            this.EighthGroupBox.Controls.Add(this.VersionTextBox);
            this.EighthGroupBox.Controls.Add(this.SerialButton);
            this.EighthGroupBox.Controls.Add(this.ModeComboBox);
            this.EighthGroupBox.Controls.Add(this.KeyTextBox);
            this.EighthGroupBox.Controls.Add(this.VersionLabel);
            this.EighthGroupBox.Controls.Add(this.FirstComboBox);
            this.EighthGroupBox.Controls.Add(this.ModeTextBox);
            this.EighthGroupBox.Controls.Add(this.KeyLabel);
            this.EighthGroupBox.Controls.Add(this.CodeLabel);
            this.EighthGroupBox.Controls.Add(this.SecondComboBox);
            this.EighthGroupBox.Controls.Add(this.CodeTextBox);
            this.EighthGroupBox.Location = new System.Drawing.Point(16, 127);
            this.EighthGroupBox.Name = App.StringTable.Get(4625);
            this.EighthGroupBox.Size = new System.Drawing.Size(492, 145);
            this.EighthGroupBox.TabIndex = 32;
            this.EighthGroupBox.TabStop = false;
            // 
            // HelpButton
            // 
            this.HelpButton.Image = App.Images.CopySmallPng;
            this.HelpButton.Location = new System.Drawing.Point(456, 88);
            this.HelpButton.Name = App.StringTable.Get(4644);
            this.HelpButton.Size = new System.Drawing.Size(32, 32);
            this.HelpButton.TabIndex = 37;
            this.HelpButton.UseVisualStyleBackColor = true;
            this.HelpButton.Click += new System.EventHandler(this.OnCopyClick);
            // 
            // TrialButton
            // 
            this.TrialButton.Location = new System.Drawing.Point(344, 87);
            this.TrialButton.Name = App.StringTable.Get(4681);
            this.TrialButton.Size = new System.Drawing.Size(58, 21);
            this.TrialButton.TabIndex = 33;
            this.TrialButton.Text = App.StringTable.Get(4746);
            this.TrialButton.UseVisualStyleBackColor = true;
            this.TrialButton.Click += new System.EventHandler(this.OnServerSettingsClick);
            // 
            // NinthGroupBox
            // 
            this.NinthGroupBox.Controls.Add(this.ContinueButton);
            this.NinthGroupBox.Controls.Add(this.ActivateLeftButton);
            this.NinthGroupBox.Controls.Add(this.ActivateTopButton);
            this.NinthGroupBox.Controls.Add(this.ActivateRightButton);
            this.NinthGroupBox.Controls.Add(this.CancelButton);
            this.NinthGroupBox.Controls.Add(this.ActivateButton);
            this.NinthGroupBox.Controls.Add(this.ExitTopButton);
            this.NinthGroupBox.Controls.Add(this.ExitButton);
            this.NinthGroupBox.Location = new System.Drawing.Point(184, 286);
            this.NinthGroupBox.Name = App.StringTable.Get(4765);
            this.NinthGroupBox.Size = new System.Drawing.Size(148, 28);
            this.NinthGroupBox.TabIndex = 33;
            this.NinthGroupBox.TabStop = false;
            // 
            // ValidityLabel
            // 
            this.ValidityLabel.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ValidityLabel.ForeColor = System.Drawing.Color.Maroon;
            this.ValidityLabel.Location = new System.Drawing.Point(16, 275);
            this.ValidityLabel.Name = App.StringTable.Get(4784);
            this.ValidityLabel.Size = new System.Drawing.Size(492, 54);
            this.ValidityLabel.TabIndex = 34;
            this.ValidityLabel.Text = App.StringTable.Get(4813);
            this.ValidityLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ValidityTextBox
            // 
            this.ValidityTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.ValidityTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ValidityTextBox.Font = new System.Drawing.Font(App.StringTable.Get(2227), 8.25f);
            this.ValidityTextBox.Location = new System.Drawing.Point(14, 110);
            this.ValidityTextBox.Name = App.StringTable.Get(4838);
            this.ValidityTextBox.ReadOnly = true;
            this.ValidityTextBox.Size = new System.Drawing.Size(488, 13);
            this.ValidityTextBox.TabIndex = 35;
            this.ValidityTextBox.Text = App.StringTable.Get(4865);
            this.ValidityTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ValidityTextBox.Visible = false;
            // 
            // PrintButton
            // 
            this.PrintButton.ForeColor = System.Drawing.Color.Maroon;
            this.PrintButton.Location = new System.Drawing.Point(367, 286);
            this.PrintButton.Name = App.StringTable.Get(4890);
            this.PrintButton.Size = new System.Drawing.Size(89, 28);
            this.PrintButton.TabIndex = 36;
            this.PrintButton.Text = App.StringTable.Get(4949);
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.OnActivateClick);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Interval = 120000;
            // 
            // NetLicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 400);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.ValidityTextBox);
            this.Controls.Add(this.EighthGroupBox);
            this.Controls.Add(this.SerialTextBox);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.SixthGroupBox);
            this.Controls.Add(this.SeventhGroupBox);
            this.Controls.Add(this.NinthGroupBox);
            this.Controls.Add(this.ThirdGroupBox);
            this.Controls.Add(this.ValidityLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(App.StringTable.Get(4978))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = App.StringTable.Get(4999);
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = App.StringTable.Get(5028);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.Load += new System.EventHandler(this.UpdateDisplay);
            this.FirstGroupBox.ResumeLayout(false);
            this.FirstGroupBox.PerformLayout();
            this.ThirdGroupBox.ResumeLayout(false);
            this.FourthGroupBox.ResumeLayout(false);
            this.FourthGroupBox.PerformLayout();
            this.FifthGroupBox.ResumeLayout(false);
            this.SecondGroupBox.ResumeLayout(false);
            this.SixthGroupBox.ResumeLayout(false);
            this.SeventhGroupBox.ResumeLayout(false);
            this.SeventhGroupBox.PerformLayout();
            this.EighthGroupBox.ResumeLayout(false);
            this.EighthGroupBox.PerformLayout();
            this.NinthGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
