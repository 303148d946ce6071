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
            this.ValidateFloatingButton = new System.Windows.Forms.Button();
            this.ReturnFloatingButton = new System.Windows.Forms.Button();
            this.KeyTextBox = new System.Windows.Forms.TextBox();
            this.KeyLabel = new System.Windows.Forms.Label();
            this.ActivateFloatingButton = new System.Windows.Forms.Button();
            this.HideButton = new System.Windows.Forms.Button();
            this.ValidateOnlineButton = new System.Windows.Forms.Button();
            this.CodeTextBox = new System.Windows.Forms.TextBox();
            this.CodeLabel = new System.Windows.Forms.Label();
            this.ReturnOnlineButton = new System.Windows.Forms.Button();
            this.ActivateOnlineButton = new System.Windows.Forms.Button();
            this.InternetUrlTextBox = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.ReturnManualButton = new System.Windows.Forms.Button();
            this.ActivateManualButton = new System.Windows.Forms.Button();
            this.CheckStatusButton = new System.Windows.Forms.Button();
            this.ValidateLeasedButton = new System.Windows.Forms.Button();
            this.ReturnLeasedButton = new System.Windows.Forms.Button();
            this.ActivateLeasedButton = new System.Windows.Forms.Button();
            this.FirstGroupBox = new System.Windows.Forms.GroupBox();
            this.OnlineInfoButton = new System.Windows.Forms.Button();
            this.ThirdGroupBox = new System.Windows.Forms.GroupBox();
            this.FourthGroupBox = new System.Windows.Forms.GroupBox();
            this.AppIdTextBox = new System.Windows.Forms.TextBox();
            this.ServerLabel = new System.Windows.Forms.Label();
            this.FifthGroupBox = new System.Windows.Forms.GroupBox();
            this.SecondGroupBox = new System.Windows.Forms.GroupBox();
            this.FloatingInfoButton = new System.Windows.Forms.Button();
            this.StatusTextBox = new System.Windows.Forms.TextBox();
            this.MachineCodeTextBox = new System.Windows.Forms.TextBox();
            this.ContactLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.SixthGroupBox = new System.Windows.Forms.GroupBox();
            this.WebsiteButton = new System.Windows.Forms.Button();
            this.HelpDocumentButton = new System.Windows.Forms.Button();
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
            this.CopyButton = new System.Windows.Forms.Button();
            this.ServerSettingsButton = new System.Windows.Forms.Button();
            this.NinthGroupBox = new System.Windows.Forms.GroupBox();
            this.ValidityLabel = new System.Windows.Forms.Label();
            this.ValidityTextBox = new System.Windows.Forms.TextBox();
            this.AdminActivateButton = new System.Windows.Forms.Button();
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
            // ValidateFloatingButton
            // 
            this.ValidateFloatingButton.Location = new System.Drawing.Point(18, 19);
            this.ValidateFloatingButton.Name = App.StringTable.Get(2119);
            this.ValidateFloatingButton.Size = new System.Drawing.Size(170, 28);
            this.ValidateFloatingButton.TabIndex = 0;
            this.ValidateFloatingButton.Text = App.StringTable.Get(2174);
            this.ValidateFloatingButton.UseVisualStyleBackColor = true;
            this.ValidateFloatingButton.Click += new System.EventHandler(this.OnValidateFloatingClick);
            // 
            // ReturnFloatingButton
            // 
            this.ReturnFloatingButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReturnFloatingButton.Location = new System.Drawing.Point(0, 0);
            this.ReturnFloatingButton.Name = App.StringTable.Get(2268);
            this.ReturnFloatingButton.Size = new System.Drawing.Size(148, 28);
            this.ReturnFloatingButton.TabIndex = 18;
            this.ReturnFloatingButton.Text = App.StringTable.Get(2311);
            this.ReturnFloatingButton.UseVisualStyleBackColor = true;
            this.ReturnFloatingButton.Click += new System.EventHandler(this.OnReturnFloatingClick);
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
            // ActivateFloatingButton
            // 
            this.ActivateFloatingButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateFloatingButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateFloatingButton.Name = App.StringTable.Get(2451);
            this.ActivateFloatingButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateFloatingButton.TabIndex = 17;
            this.ActivateFloatingButton.Text = App.StringTable.Get(2490);
            this.ActivateFloatingButton.UseVisualStyleBackColor = true;
            this.ActivateFloatingButton.Click += new System.EventHandler(this.OnActivateFloatingClick);
            // 
            // HideButton
            // 
            this.HideButton.Location = new System.Drawing.Point(326, 19);
            this.HideButton.Name = App.StringTable.Get(2525);
            this.HideButton.Size = new System.Drawing.Size(114, 28);
            this.HideButton.TabIndex = 1;
            this.HideButton.Text = App.StringTable.Get(2542);
            this.HideButton.UseVisualStyleBackColor = true;
            this.HideButton.Click += new System.EventHandler(this.OnHideClick);
            // 
            // ValidateOnlineButton
            // 
            this.ValidateOnlineButton.Location = new System.Drawing.Point(18, 78);
            this.ValidateOnlineButton.Name = App.StringTable.Get(2555);
            this.ValidateOnlineButton.Size = new System.Drawing.Size(170, 28);
            this.ValidateOnlineButton.TabIndex = 2;
            this.ValidateOnlineButton.Text = App.StringTable.Get(2594);
            this.ValidateOnlineButton.UseVisualStyleBackColor = true;
            this.ValidateOnlineButton.Click += new System.EventHandler(this.OnValidateOnlineClick);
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
            // ReturnOnlineButton
            // 
            this.ReturnOnlineButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReturnOnlineButton.Location = new System.Drawing.Point(0, 0);
            this.ReturnOnlineButton.Name = App.StringTable.Get(2722);
            this.ReturnOnlineButton.Size = new System.Drawing.Size(148, 28);
            this.ReturnOnlineButton.TabIndex = 14;
            this.ReturnOnlineButton.Text = App.StringTable.Get(2761);
            this.ReturnOnlineButton.UseVisualStyleBackColor = true;
            this.ReturnOnlineButton.Click += new System.EventHandler(this.OnReturnOnlineClick);
            // 
            // ActivateOnlineButton
            // 
            this.ActivateOnlineButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateOnlineButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateOnlineButton.Name = App.StringTable.Get(2796);
            this.ActivateOnlineButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateOnlineButton.TabIndex = 13;
            this.ActivateOnlineButton.Text = App.StringTable.Get(2831);
            this.ActivateOnlineButton.UseVisualStyleBackColor = true;
            this.ActivateOnlineButton.Click += new System.EventHandler(this.OnActivateOnlineClick);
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
            // ReturnManualButton
            // 
            this.ReturnManualButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReturnManualButton.Location = new System.Drawing.Point(0, 0);
            this.ReturnManualButton.Name = App.StringTable.Get(2961);
            this.ReturnManualButton.Size = new System.Drawing.Size(148, 28);
            this.ReturnManualButton.TabIndex = 16;
            this.ReturnManualButton.Text = App.StringTable.Get(3004);
            this.ReturnManualButton.UseVisualStyleBackColor = true;
            this.ReturnManualButton.Click += new System.EventHandler(this.OnReturnManualClick);
            // 
            // ActivateManualButton
            // 
            this.ActivateManualButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateManualButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateManualButton.Name = App.StringTable.Get(3041);
            this.ActivateManualButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateManualButton.TabIndex = 15;
            this.ActivateManualButton.Text = App.StringTable.Get(3080);
            this.ActivateManualButton.UseVisualStyleBackColor = true;
            this.ActivateManualButton.Click += new System.EventHandler(this.OnActivateManualClick);
            // 
            // CheckStatusButton
            // 
            this.CheckStatusButton.Location = new System.Drawing.Point(22, 19);
            this.CheckStatusButton.Name = App.StringTable.Get(3113);
            this.CheckStatusButton.Size = new System.Drawing.Size(166, 28);
            this.CheckStatusButton.TabIndex = 0;
            this.CheckStatusButton.Text = App.StringTable.Get(3144);
            this.CheckStatusButton.UseVisualStyleBackColor = true;
            this.CheckStatusButton.Click += new System.EventHandler(this.OnCheckStatusClick);
            // 
            // ValidateLeasedButton
            // 
            this.ValidateLeasedButton.Location = new System.Drawing.Point(214, 19);
            this.ValidateLeasedButton.Name = App.StringTable.Get(3171);
            this.ValidateLeasedButton.Size = new System.Drawing.Size(178, 28);
            this.ValidateLeasedButton.TabIndex = 1;
            this.ValidateLeasedButton.Text = App.StringTable.Get(3220);
            this.ValidateLeasedButton.UseVisualStyleBackColor = true;
            this.ValidateLeasedButton.Click += new System.EventHandler(this.OnValidateLeasedClick);
            // 
            // ReturnLeasedButton
            // 
            this.ReturnLeasedButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReturnLeasedButton.Location = new System.Drawing.Point(0, 0);
            this.ReturnLeasedButton.Name = App.StringTable.Get(3269);
            this.ReturnLeasedButton.Size = new System.Drawing.Size(148, 28);
            this.ReturnLeasedButton.TabIndex = 20;
            this.ReturnLeasedButton.Text = App.StringTable.Get(3306);
            this.ReturnLeasedButton.UseVisualStyleBackColor = true;
            this.ReturnLeasedButton.Click += new System.EventHandler(this.OnReturnLeasedClick);
            // 
            // ActivateLeasedButton
            // 
            this.ActivateLeasedButton.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivateLeasedButton.Location = new System.Drawing.Point(0, 0);
            this.ActivateLeasedButton.Name = App.StringTable.Get(3339);
            this.ActivateLeasedButton.Size = new System.Drawing.Size(148, 28);
            this.ActivateLeasedButton.TabIndex = 19;
            this.ActivateLeasedButton.Text = App.StringTable.Get(3372);
            this.ActivateLeasedButton.UseVisualStyleBackColor = true;
            this.ActivateLeasedButton.Click += new System.EventHandler(this.OnActivateLeasedClick);
            // 
            // FirstGroupBox
            // 
            this.FirstGroupBox.Controls.Add(this.OnlineInfoButton);
            this.FirstGroupBox.Controls.Add(this.ValidateOnlineButton);
            this.FirstGroupBox.Controls.Add(this.InternetUrlTextBox);
            this.FirstGroupBox.Controls.Add(this.NameLabel);
            this.FirstGroupBox.Location = new System.Drawing.Point(12, 94);
            this.FirstGroupBox.Name = App.StringTable.Get(3401);
            this.FirstGroupBox.Size = new System.Drawing.Size(412, 123);
            this.FirstGroupBox.TabIndex = 28;
            this.FirstGroupBox.TabStop = false;
            this.FirstGroupBox.Text = App.StringTable.Get(3458);
            // 
            // OnlineInfoButton
            // 
            this.OnlineInfoButton.Location = new System.Drawing.Point(214, 78);
            this.OnlineInfoButton.Name = App.StringTable.Get(3503);
            this.OnlineInfoButton.Size = new System.Drawing.Size(162, 28);
            this.OnlineInfoButton.TabIndex = 3;
            this.OnlineInfoButton.Text = App.StringTable.Get(3568);
            this.OnlineInfoButton.UseVisualStyleBackColor = true;
            this.OnlineInfoButton.Click += new System.EventHandler(this.OnShowOnlineInfoClick);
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
            this.FifthGroupBox.Controls.Add(this.CheckStatusButton);
            this.FifthGroupBox.Location = new System.Drawing.Point(110, 290);
            this.FifthGroupBox.Name = App.StringTable.Get(3738);
            this.FifthGroupBox.Size = new System.Drawing.Size(210, 60);
            this.FifthGroupBox.TabIndex = 30;
            this.FifthGroupBox.TabStop = false;
            // 
            // SecondGroupBox
            // 
            this.SecondGroupBox.Controls.Add(this.ValidateLeasedButton);
            this.SecondGroupBox.Controls.Add(this.ValidateFloatingButton);
            this.SecondGroupBox.Location = new System.Drawing.Point(12, 223);
            this.SecondGroupBox.Name = App.StringTable.Get(3769);
            this.SecondGroupBox.Size = new System.Drawing.Size(412, 61);
            this.SecondGroupBox.TabIndex = 29;
            this.SecondGroupBox.TabStop = false;
            this.SecondGroupBox.Text = App.StringTable.Get(3818);
            // 
            // FloatingInfoButton
            // 
            this.FloatingInfoButton.Location = new System.Drawing.Point(404, 87);
            this.FloatingInfoButton.Name = App.StringTable.Get(3855);
            this.FloatingInfoButton.Size = new System.Drawing.Size(49, 21);
            this.FloatingInfoButton.TabIndex = 25;
            this.FloatingInfoButton.Text = App.StringTable.Get(3918);
            this.FloatingInfoButton.UseVisualStyleBackColor = true;
            this.FloatingInfoButton.Click += new System.EventHandler(this.OnShowFloatingInfoClick);
            // 
            // StatusTextBox
            // 
            this.StatusTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.StatusTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StatusTextBox.Font = new System.Drawing.Font(App.StringTable.Get(2227), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusTextBox.Location = new System.Drawing.Point(24, 88);
            this.StatusTextBox.Name = App.StringTable.Get(3927);
            this.StatusTextBox.ReadOnly = true;
            this.StatusTextBox.Size = new System.Drawing.Size(469, 15);
            this.StatusTextBox.TabIndex = 5;
            this.StatusTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StatusTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IgnoreKeyPress);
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
            this.SixthGroupBox.Controls.Add(this.WebsiteButton);
            this.SixthGroupBox.Controls.Add(this.HelpDocumentButton);
            this.SixthGroupBox.Controls.Add(this.HideButton);
            this.SixthGroupBox.Location = new System.Drawing.Point(16, 324);
            this.SixthGroupBox.Name = App.StringTable.Get(4107);
            this.SixthGroupBox.Size = new System.Drawing.Size(492, 62);
            this.SixthGroupBox.TabIndex = 0;
            this.SixthGroupBox.TabStop = false;
            // 
            // WebsiteButton
            // 
            this.WebsiteButton.Location = new System.Drawing.Point(52, 19);
            this.WebsiteButton.Name = App.StringTable.Get(4126);
            this.WebsiteButton.Size = new System.Drawing.Size(114, 28);
            this.WebsiteButton.TabIndex = 2;
            this.WebsiteButton.Text = App.StringTable.Get(4157);
            this.WebsiteButton.UseVisualStyleBackColor = true;
            this.WebsiteButton.Click += new System.EventHandler(this.OnOpenWebsiteClick);
            // 
            // HelpDocumentButton
            // 
            this.HelpDocumentButton.Location = new System.Drawing.Point(189, 19);
            this.HelpDocumentButton.Name = App.StringTable.Get(4194);
            this.HelpDocumentButton.Size = new System.Drawing.Size(114, 28);
            this.HelpDocumentButton.TabIndex = 0;
            this.HelpDocumentButton.Text = App.StringTable.Get(4209);
            this.HelpDocumentButton.UseVisualStyleBackColor = true;
            this.HelpDocumentButton.Click += new System.EventHandler(this.OnHelpButtonClick);
            this.HelpDocumentButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnInfoKeyUp);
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
            this.EighthGroupBox.Controls.Add(this.CopyButton);
            this.EighthGroupBox.Controls.Add(this.MachineCodeTextBox);
            this.EighthGroupBox.Controls.Add(this.ContactLabel);
            this.EighthGroupBox.Controls.Add(this.ServerSettingsButton);
            this.EighthGroupBox.Controls.Add(this.ModeLabel);
            this.EighthGroupBox.Controls.Add(this.VersionTextBox);
            this.EighthGroupBox.Controls.Add(this.FloatingInfoButton);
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
            // CopyButton
            // 
            this.CopyButton.Image = App.Images.CopySmallPng;
            this.CopyButton.Location = new System.Drawing.Point(456, 88);
            this.CopyButton.Name = App.StringTable.Get(4644);
            this.CopyButton.Size = new System.Drawing.Size(32, 32);
            this.CopyButton.TabIndex = 37;
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.OnCopyClick);
            // 
            // ServerSettingsButton
            // 
            this.ServerSettingsButton.Location = new System.Drawing.Point(344, 87);
            this.ServerSettingsButton.Name = App.StringTable.Get(4681);
            this.ServerSettingsButton.Size = new System.Drawing.Size(58, 21);
            this.ServerSettingsButton.TabIndex = 33;
            this.ServerSettingsButton.Text = App.StringTable.Get(4746);
            this.ServerSettingsButton.UseVisualStyleBackColor = true;
            this.ServerSettingsButton.Click += new System.EventHandler(this.OnServerSettingsClick);
            // 
            // NinthGroupBox
            // 
            this.NinthGroupBox.Controls.Add(this.ReturnManualButton);
            this.NinthGroupBox.Controls.Add(this.ActivateOnlineButton);
            this.NinthGroupBox.Controls.Add(this.ActivateLeasedButton);
            this.NinthGroupBox.Controls.Add(this.ActivateManualButton);
            this.NinthGroupBox.Controls.Add(this.ReturnFloatingButton);
            this.NinthGroupBox.Controls.Add(this.ActivateFloatingButton);
            this.NinthGroupBox.Controls.Add(this.ReturnLeasedButton);
            this.NinthGroupBox.Controls.Add(this.ReturnOnlineButton);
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
            // AdminActivateButton
            // 
            this.AdminActivateButton.ForeColor = System.Drawing.Color.Maroon;
            this.AdminActivateButton.Location = new System.Drawing.Point(367, 286);
            this.AdminActivateButton.Name = App.StringTable.Get(4890);
            this.AdminActivateButton.Size = new System.Drawing.Size(89, 28);
            this.AdminActivateButton.TabIndex = 36;
            this.AdminActivateButton.Text = App.StringTable.Get(4949);
            this.AdminActivateButton.UseVisualStyleBackColor = true;
            this.AdminActivateButton.Click += new System.EventHandler(this.OnActivateClick);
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
            this.Controls.Add(this.AdminActivateButton);
            this.Controls.Add(this.ValidityTextBox);
            this.Controls.Add(this.EighthGroupBox);
            this.Controls.Add(this.StatusTextBox);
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
