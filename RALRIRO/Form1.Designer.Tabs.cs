/*
 * Sets properties on the servo, gear, rudder, debug and profile tab controls, wires their event
 * handlers, configures the form, then resumes layout on the containers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Media;		//sounds
using System.Threading;

namespace RALRIRO
{
    //Form1
    public partial class Form1 : Form
    {

        /// <summary>
        /// Layout resumes only at the end, so each container lays out once with all properties set.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // 
            // label97
            // 
            this.label97.Size = new System.Drawing.Size(89, 16);
            this.label97.TabIndex = 9;
            this.label97.Text = "NG Strut Door";
            // 
            // tbServo7
            // 
            this.tbServo7.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo7.Enabled = false;
            this.tbServo7.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo7.Location = new System.Drawing.Point(164, 321);
            this.tbServo7.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo7.Max = 150;
            this.tbServo7.Min = -150;
            this.tbServo7.MsMax = 0;
            this.tbServo7.MsMin = 0;
            this.tbServo7.Name = "tbServo7";
            this.tbServo7.PercValue = 0;
            this.tbServo7.ShowPercentage = true;
            this.tbServo7.Size = new System.Drawing.Size(199, 28);
            this.tbServo7.TabIndex = 8;
            this.tbServo7.TabStop = false;
            this.tbServo7.Value = 0;
            // 
            // tbServo6
            // 
            this.tbServo6.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo6.Enabled = false;
            this.tbServo6.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo6.Location = new System.Drawing.Point(164, 283);
            this.tbServo6.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo6.Max = 150;
            this.tbServo6.Min = -150;
            this.tbServo6.MsMax = 0;
            this.tbServo6.MsMin = 0;
            this.tbServo6.Name = "tbServo6";
            this.tbServo6.PercValue = 0;
            this.tbServo6.ShowPercentage = true;
            this.tbServo6.Size = new System.Drawing.Size(199, 28);
            this.tbServo6.TabIndex = 7;
            this.tbServo6.TabStop = false;
            this.tbServo6.Value = 0;
            // 
            // tbServo5
            // 
            this.tbServo5.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo5.Enabled = false;
            this.tbServo5.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo5.Location = new System.Drawing.Point(164, 246);
            this.tbServo5.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo5.Max = 150;
            this.tbServo5.Min = -150;
            this.tbServo5.MsMax = 0;
            this.tbServo5.MsMin = 0;
            this.tbServo5.Name = "tbServo5";
            this.tbServo5.PercValue = 0;
            this.tbServo5.ShowPercentage = true;
            this.tbServo5.Size = new System.Drawing.Size(199, 28);
            this.tbServo5.TabIndex = 6;
            this.tbServo5.TabStop = false;
            this.tbServo5.Value = 0;
            // 
            // tbServo4
            // 
            this.tbServo4.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo4.Enabled = false;
            this.tbServo4.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo4.Location = new System.Drawing.Point(164, 207);
            this.tbServo4.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo4.Max = 150;
            this.tbServo4.Min = -150;
            this.tbServo4.MsMax = 0;
            this.tbServo4.MsMin = 0;
            this.tbServo4.Name = "tbServo4";
            this.tbServo4.PercValue = 0;
            this.tbServo4.ShowPercentage = true;
            this.tbServo4.Size = new System.Drawing.Size(199, 28);
            this.tbServo4.TabIndex = 5;
            this.tbServo4.TabStop = false;
            this.tbServo4.Value = 0;
            // 
            // tbServo3
            // 
            this.tbServo3.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo3.Enabled = false;
            this.tbServo3.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo3.Location = new System.Drawing.Point(164, 169);
            this.tbServo3.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo3.Max = 150;
            this.tbServo3.Min = -150;
            this.tbServo3.MsMax = 0;
            this.tbServo3.MsMin = 0;
            this.tbServo3.Name = "tbServo3";
            this.tbServo3.PercValue = 0;
            this.tbServo3.ShowPercentage = true;
            this.tbServo3.Size = new System.Drawing.Size(199, 28);
            this.tbServo3.TabIndex = 4;
            this.tbServo3.TabStop = false;
            this.tbServo3.Value = 0;
            // 
            // tbServo2
            // 
            this.tbServo2.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo2.Enabled = false;
            this.tbServo2.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo2.Location = new System.Drawing.Point(164, 130);
            this.tbServo2.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo2.Max = 150;
            this.tbServo2.Min = -150;
            this.tbServo2.MsMax = 0;
            this.tbServo2.MsMin = 0;
            this.tbServo2.Name = "tbServo2";
            this.tbServo2.PercValue = 0;
            this.tbServo2.ShowPercentage = true;
            this.tbServo2.Size = new System.Drawing.Size(199, 28);
            this.tbServo2.TabIndex = 3;
            this.tbServo2.TabStop = false;
            this.tbServo2.Value = 0;
            // 
            // tbServo1
            // 
            this.tbServo1.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo1.Enabled = false;
            this.tbServo1.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo1.Location = new System.Drawing.Point(164, 92);
            this.tbServo1.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo1.Max = 150;
            this.tbServo1.Min = -150;
            this.tbServo1.MsMax = 0;
            this.tbServo1.MsMin = 0;
            this.tbServo1.Name = "tbServo1";
            this.tbServo1.PercValue = 0;
            this.tbServo1.ShowPercentage = true;
            this.tbServo1.Size = new System.Drawing.Size(199, 28);
            this.tbServo1.TabIndex = 2;
            this.tbServo1.TabStop = false;
            this.tbServo1.Value = 0;
            // 
            // tbServo0
            // 
            this.tbServo0.BackColor = System.Drawing.SystemColors.Control;
            this.tbServo0.Enabled = false;
            this.tbServo0.ForeColor = System.Drawing.SystemColors.Control;
            this.tbServo0.Location = new System.Drawing.Point(164, 54);
            this.tbServo0.Margin = new System.Windows.Forms.Padding(5);
            this.tbServo0.Max = 150;
            this.tbServo0.Min = -150;
            this.tbServo0.MsMax = 0;
            this.tbServo0.MsMin = 0;
            this.tbServo0.Name = "tbServo0";
            this.tbServo0.PercValue = 0;
            this.tbServo0.ShowPercentage = true;
            this.tbServo0.Size = new System.Drawing.Size(199, 28);
            this.tbServo0.TabIndex = 1;
            this.tbServo0.TabStop = false;
            this.tbServo0.Value = 0;
            // 
            // groupBoxB3
            // 
            this.groupBoxB3.BackgroundPanelImage = null;
            this.groupBoxB3.Controls.Add(this.btnGearActive2);
            this.groupBoxB3.Controls.Add(this.panel6);
            this.groupBoxB3.Controls.Add(this.btnRetract2);
            this.groupBoxB3.Controls.Add(this.btnExtend2);
            this.groupBoxB3.DrawGroupBorder = true;
            this.groupBoxB3.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxB3.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxB3.GroupPanelShape = RALRIRO.GroupBoxB.PanelType.Rounded;
            this.groupBoxB3.Location = new System.Drawing.Point(657, 7);
            this.groupBoxB3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxB3.Name = "groupBoxB3";
            this.groupBoxB3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxB3.Size = new System.Drawing.Size(236, 220);
            this.groupBoxB3.TabIndex = 64;
            this.groupBoxB3.TabStop = false;
            this.groupBoxB3.Text = "Gear Controls";
            this.groupBoxB3.TextBackColor = System.Drawing.Color.White;
            this.groupBoxB3.TextBorderColor = System.Drawing.Color.Black;
            // 
            // btnGearActive2
            // 
            this.btnGearActive2.Location = new System.Drawing.Point(35, 71);
            this.btnGearActive2.Margin = new System.Windows.Forms.Padding(4);
            this.btnGearActive2.Name = "btnGearActive2";
            this.btnGearActive2.Size = new System.Drawing.Size(176, 37);
            this.btnGearActive2.TabIndex = 88;
            this.btnGearActive2.UseVisualStyleBackColor = true;
            this.btnGearActive2.Click += new System.EventHandler(this.button7_Click);
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(35, 36);
            this.panel6.Margin = new System.Windows.Forms.Padding(4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(176, 28);
            this.panel6.TabIndex = 87;
            this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
            // 
            // btnRetract2
            // 
            this.btnRetract2.Enabled = false;
            this.btnRetract2.Location = new System.Drawing.Point(35, 118);
            this.btnRetract2.Margin = new System.Windows.Forms.Padding(4);
            this.btnRetract2.Name = "btnRetract2";
            this.btnRetract2.Size = new System.Drawing.Size(176, 37);
            this.btnRetract2.TabIndex = 85;
            this.btnRetract2.Text = "Retract Gear";
            this.btnRetract2.UseVisualStyleBackColor = true;
            this.btnRetract2.Click += new System.EventHandler(this.button8_Click);
            // 
            // btnExtend2
            // 
            this.btnExtend2.Enabled = false;
            this.btnExtend2.Location = new System.Drawing.Point(35, 162);
            this.btnExtend2.Margin = new System.Windows.Forms.Padding(4);
            this.btnExtend2.Name = "btnExtend2";
            this.btnExtend2.Size = new System.Drawing.Size(176, 37);
            this.btnExtend2.TabIndex = 86;
            this.btnExtend2.Text = "Extend Gear";
            this.btnExtend2.UseVisualStyleBackColor = true;
            this.btnExtend2.Click += new System.EventHandler(this.button9_Click);
            // 
            // groupBoxGear
            // 
            this.groupBoxGear.BackgroundPanelImage = null;
            this.groupBoxGear.Controls.Add(this.label72);
            this.groupBoxGear.Controls.Add(this.timeBarGear);
            this.groupBoxGear.Controls.Add(this.label74);
            this.groupBoxGear.DrawGroupBorder = true;
            this.groupBoxGear.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxGear.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxGear.GroupPanelShape = RALRIRO.GroupBoxB.PanelType.Rounded;
            this.groupBoxGear.Location = new System.Drawing.Point(35, offset);
            this.groupBoxGear.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxGear.Name = "groupBoxGear";
            this.groupBoxGear.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxGear.Size = new System.Drawing.Size(615, 94);
            this.groupBoxGear.TabIndex = 34;
            this.groupBoxGear.TabStop = false;
            this.groupBoxGear.Text = "Gear Input";
            this.groupBoxGear.TextBackColor = System.Drawing.Color.White;
            this.groupBoxGear.TextBorderColor = System.Drawing.Color.Black;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(16, 38);
            this.label72.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(68, 16);
            this.label72.TabIndex = 1;
            this.label72.Text = "Gear Input";
            // 
            // timeBarGear
            // 
            this.timeBarGear.BackColor = System.Drawing.SystemColors.Control;
            this.timeBarGear.Enabled = false;
            this.timeBarGear.ForeColor = System.Drawing.SystemColors.Control;
            this.timeBarGear.Location = new System.Drawing.Point(100, 38);
            this.timeBarGear.Margin = new System.Windows.Forms.Padding(5);
            this.timeBarGear.Max = 150;
            this.timeBarGear.Min = -150;
            this.timeBarGear.MsMax = 0;
            this.timeBarGear.MsMin = 0;
            this.timeBarGear.Name = "timeBarGear";
            this.timeBarGear.PercValue = 0;
            this.timeBarGear.ShowPercentage = true;
            this.timeBarGear.Size = new System.Drawing.Size(417, 28);
            this.timeBarGear.TabIndex = 0;
            this.timeBarGear.TabStop = false;
            this.timeBarGear.Value = 0;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(525, 38);
            this.label74.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(35, 16);
            this.label74.TabIndex = 25;
            this.label74.Text = "0 ms";
            // 
            // groupBoxB_RO
            // 
            this.groupBoxB_RO.BackgroundPanelImage = null;
            this.groupBoxB_RO.Controls.Add(this.radioButton2);
            this.groupBoxB_RO.Controls.Add(this.radioButton1);
            this.groupBoxB_RO.Controls.Add(this.label158);
            this.groupBoxB_RO.Controls.Add(this.label5);
            this.groupBoxB_RO.Controls.Add(this.timeBarRO);
            this.groupBoxB_RO.Controls.Add(this.checkBoxRRev);
            this.groupBoxB_RO.Controls.Add(this.label38);
            this.groupBoxB_RO.Controls.Add(this.label28);
            this.groupBoxB_RO.Controls.Add(this.label37);
            this.groupBoxB_RO.Controls.Add(this.label29);
            this.groupBoxB_RO.Controls.Add(this.numericUpDownRUDTNEG);
            this.groupBoxB_RO.Controls.Add(this.numericUpDownRTrim);
            this.groupBoxB_RO.Controls.Add(this.numericUpDownRUDTPOS);
            this.groupBoxB_RO.Controls.Add(this.label30);
            this.groupBoxB_RO.DrawGroupBorder = true;
            this.groupBoxB_RO.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxB_RO.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxB_RO.GroupPanelShape = RALRIRO.GroupBoxB.PanelType.Rounded;
            this.groupBoxB_RO.Location = new System.Drawing.Point(35, 431);
            this.groupBoxB_RO.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxB_RO.Name = "groupBoxB_RO";
            this.groupBoxB_RO.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxB_RO.Size = new System.Drawing.Size(615, 196);
            this.groupBoxB_RO.TabIndex = 33;
            this.groupBoxB_RO.TabStop = false;
            this.groupBoxB_RO.Text = "Rudder Servo Output";
            this.groupBoxB_RO.TextBackColor = System.Drawing.Color.White;
            this.groupBoxB_RO.TextBorderColor = System.Drawing.Color.Black;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(284, 132);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(120, 20);
            this.radioButton2.TabIndex = 37;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Gear Up/Down ";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(284, 106);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(111, 20);
            this.radioButton1.TabIndex = 36;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Rudder Mode";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label158
            // 
            this.label158.AutoSize = true;
            this.label158.Location = new System.Drawing.Point(268, 80);
            this.label158.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(211, 16);
            this.label158.TabIndex = 35;
            this.label158.Text = "Rudder input is the master channel";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 36);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 16);
            this.label5.TabIndex = 15;
            this.label5.Text = "Rudder Output";
            // 
            // timeBarRO
            // 
            this.timeBarRO.BackColor = System.Drawing.SystemColors.Control;
            this.timeBarRO.Enabled = false;
            this.timeBarRO.Location = new System.Drawing.Point(159, 36);
            this.timeBarRO.Margin = new System.Windows.Forms.Padding(5);
            this.timeBarRO.Max = 150;
            this.timeBarRO.Min = -150;
            this.timeBarRO.MsMax = 0;
            this.timeBarRO.MsMin = 0;
            this.timeBarRO.Name = "timeBarRO";
            this.timeBarRO.PercValue = 0;
            this.timeBarRO.ShowPercentage = true;
            this.timeBarRO.Size = new System.Drawing.Size(359, 28);
            this.timeBarRO.TabIndex = 3;
            this.timeBarRO.TabStop = false;
            this.timeBarRO.Value = 0;
            // 
            // checkBoxRRev
            // 
            this.checkBoxRRev.AutoSize = true;
            this.checkBoxRRev.BoxSize = 12;
            this.checkBoxRRev.Checked = false;
            this.checkBoxRRev.Location = new System.Drawing.Point(93, 80);
            this.checkBoxRRev.Margin = new System.Windows.Forms.Padding(5);
            this.checkBoxRRev.Name = "checkBoxRRev";
            this.checkBoxRRev.Size = new System.Drawing.Size(47, 16);
            this.checkBoxRRev.TabIndex = 6;
            this.checkBoxRRev.Tag = "Not Set";
            this.checkBoxRRev.TickColor = System.Drawing.SystemColors.ControlDark;
            this.checkBoxRRev.UseVisualStyleBackColor = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 165);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(75, 16);
            this.label38.TabIndex = 30;
            this.label38.Text = "Travel Neg";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 106);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(34, 16);
            this.label28.TabIndex = 12;
            this.label28.Text = "Trim";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(8, 137);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 16);
            this.label37.TabIndex = 29;
            this.label37.Text = "Travel Pos";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 80);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(59, 16);
            this.label29.TabIndex = 13;
            this.label29.Text = "Reverse";
            // 
            // numericUpDownRUDTNEG
            // 
            this.numericUpDownRUDTNEG.BackColor = System.Drawing.Color.White;
            this.numericUpDownRUDTNEG.IncBig = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownRUDTNEG.IncSmall = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRUDTNEG.Location = new System.Drawing.Point(100, 160);
            this.numericUpDownRUDTNEG.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownRUDTNEG.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownRUDTNEG.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownRUDTNEG.Name = "numericUpDownRUDTNEG";
            this.numericUpDownRUDTNEG.ReadOnly = false;
            this.numericUpDownRUDTNEG.Size = new System.Drawing.Size(80, 25);
            this.numericUpDownRUDTNEG.TabIndex = 9;
            this.numericUpDownRUDTNEG.Tag = "rudNeg";
            this.numericUpDownRUDTNEG.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDownRTrim
            // 
            this.numericUpDownRTrim.BackColor = System.Drawing.Color.White;
            this.numericUpDownRTrim.IncBig = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownRTrim.IncSmall = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRTrim.Location = new System.Drawing.Point(100, 103);
            this.numericUpDownRTrim.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownRTrim.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownRTrim.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownRTrim.Name = "numericUpDownRTrim";
            this.numericUpDownRTrim.ReadOnly = false;
            this.numericUpDownRTrim.Size = new System.Drawing.Size(80, 25);
            this.numericUpDownRTrim.TabIndex = 7;
            this.numericUpDownRTrim.Tag = "rudTrim";
            this.numericUpDownRTrim.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDownRUDTPOS
            // 
            this.numericUpDownRUDTPOS.BackColor = System.Drawing.Color.White;
            this.numericUpDownRUDTPOS.IncBig = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownRUDTPOS.IncSmall = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRUDTPOS.Location = new System.Drawing.Point(100, 132);
            this.numericUpDownRUDTPOS.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownRUDTPOS.Maximum = new decimal(new int[] {
            140,
            0,
            0,
            0});
            this.numericUpDownRUDTPOS.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownRUDTPOS.Name = "numericUpDownRUDTPOS";
            this.numericUpDownRUDTPOS.ReadOnly = false;
            this.numericUpDownRUDTPOS.Size = new System.Drawing.Size(80, 25);
            this.numericUpDownRUDTPOS.TabIndex = 8;
            this.numericUpDownRUDTPOS.Tag = "rudPos";
            this.numericUpDownRUDTPOS.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(525, 36);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(35, 16);
            this.label30.TabIndex = 17;
            this.label30.Text = "0 ms";
            // 
            // groupBoxB_NGO
            // 
            this.groupBoxB_NGO.BackgroundPanelImage = null;
            this.groupBoxB_NGO.Controls.Add(this.label157);
            this.groupBoxB_NGO.Controls.Add(this.label144);
            this.groupBoxB_NGO.Controls.Add(this.label135);
            this.groupBoxB_NGO.Controls.Add(this.label73);
            this.groupBoxB_NGO.Controls.Add(this.label6);
            this.groupBoxB_NGO.Controls.Add(this.timeBarNGO);
            this.groupBoxB_NGO.Controls.Add(this.checkBoxNGRev);
            this.groupBoxB_NGO.Controls.Add(this.numericUpDownNGTrim);
            this.groupBoxB_NGO.Controls.Add(this.label36);
            this.groupBoxB_NGO.Controls.Add(this.label8);
            this.groupBoxB_NGO.Controls.Add(this.label35);
            this.groupBoxB_NGO.Controls.Add(this.label9);
            this.groupBoxB_NGO.Controls.Add(this.label7);
            this.groupBoxB_NGO.Controls.Add(this.numericUpDownNGTPOS);
            this.groupBoxB_NGO.Controls.Add(this.numericUpDownNGTNEG);
            this.groupBoxB_NGO.DrawGroupBorder = true;
            this.groupBoxB_NGO.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxB_NGO.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxB_NGO.GroupPanelShape = RALRIRO.GroupBoxB.PanelType.Rounded;
            this.groupBoxB_NGO.Location = new System.Drawing.Point(35, 222);
            this.groupBoxB_NGO.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxB_NGO.Name = "groupBoxB_NGO";
            this.groupBoxB_NGO.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxB_NGO.Size = new System.Drawing.Size(615, 202);
            this.groupBoxB_NGO.TabIndex = 32;
            this.groupBoxB_NGO.TabStop = false;
            this.groupBoxB_NGO.Text = "Nose Gear Servo Output";
            this.groupBoxB_NGO.TextBackColor = System.Drawing.Color.White;
            this.groupBoxB_NGO.TextBorderColor = System.Drawing.Color.Black;
            // 
            // label157
            // 
            this.label157.AutoSize = true;
            this.label157.Location = new System.Drawing.Point(209, 80);
            this.label157.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(211, 16);
            this.label157.TabIndex = 33;
            this.label157.Text = "Rudder input is the master channel";
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.Location = new System.Drawing.Point(209, 137);
            this.label144.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(79, 16);
            this.label144.TabIndex = 31;
            this.label144.Text = "to stick input";
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(209, 122);
            this.label135.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(342, 16);
            this.label135.TabIndex = 30;
            this.label135.Text = "will centre and become inactive - it will no longer respond";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(209, 103);
            this.label73.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(322, 16);
            this.label73.TabIndex = 29;
            this.label73.Text = "As soon as the Gear starts rectracting, the nose servo";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 38);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(114, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "Nose Gear Output";
            // 
            // timeBarNGO
            // 
            this.timeBarNGO.BackColor = System.Drawing.SystemColors.Control;
            this.timeBarNGO.Enabled = false;
            this.timeBarNGO.Location = new System.Drawing.Point(159, 38);
            this.timeBarNGO.Margin = new System.Windows.Forms.Padding(5);
            this.timeBarNGO.Max = 150;
            this.timeBarNGO.Min = -150;
            this.timeBarNGO.MsMax = 0;
            this.timeBarNGO.MsMin = 0;
            this.timeBarNGO.Name = "timeBarNGO";
            this.timeBarNGO.PercValue = 0;
            this.timeBarNGO.ShowPercentage = true;
            this.timeBarNGO.Size = new System.Drawing.Size(359, 28);
            this.timeBarNGO.TabIndex = 1;
            this.timeBarNGO.TabStop = false;
            this.timeBarNGO.Value = 0;
            // 
            // checkBoxNGRev
            // 
            this.checkBoxNGRev.AutoSize = true;
            this.checkBoxNGRev.BoxSize = 12;
            this.checkBoxNGRev.Checked = false;
            this.checkBoxNGRev.Location = new System.Drawing.Point(93, 80);
            this.checkBoxNGRev.Margin = new System.Windows.Forms.Padding(5);
            this.checkBoxNGRev.Name = "checkBoxNGRev";
            this.checkBoxNGRev.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxNGRev.Size = new System.Drawing.Size(35, 16);
            this.checkBoxNGRev.TabIndex = 2;
            this.checkBoxNGRev.Tag = "Not Set";
            this.checkBoxNGRev.TickColor = System.Drawing.SystemColors.ControlDark;
            this.checkBoxNGRev.UseVisualStyleBackColor = false;
            // 
            // numericUpDownNGTrim
            // 
            this.numericUpDownNGTrim.BackColor = System.Drawing.Color.White;
            this.numericUpDownNGTrim.IncBig = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownNGTrim.IncSmall = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNGTrim.Location = new System.Drawing.Point(100, 101);
            this.numericUpDownNGTrim.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownNGTrim.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownNGTrim.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownNGTrim.Name = "numericUpDownNGTrim";
            this.numericUpDownNGTrim.ReadOnly = false;
            this.numericUpDownNGTrim.Size = new System.Drawing.Size(80, 25);
            this.numericUpDownNGTrim.TabIndex = 3;
            this.numericUpDownNGTrim.Tag = "ngTrim";
            this.numericUpDownNGTrim.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(16, 162);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(75, 16);
            this.label36.TabIndex = 28;
            this.label36.Text = "Travel Neg";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 106);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 16);
            this.label8.TabIndex = offset;
            this.label8.Text = "Trim";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(16, 137);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(73, 16);
            this.label35.TabIndex = 27;
            this.label35.Text = "Travel Pos";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 80);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 16);
            this.label9.TabIndex = 11;
            this.label9.Text = "Reverse";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(525, 38);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 16);
            this.label7.TabIndex = 16;
            this.label7.Text = "0 ms";
            // 
            // numericUpDownNGTPOS
            // 
            this.numericUpDownNGTPOS.BackColor = System.Drawing.Color.White;
            this.numericUpDownNGTPOS.IncBig = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownNGTPOS.IncSmall = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNGTPOS.Location = new System.Drawing.Point(100, 132);
            this.numericUpDownNGTPOS.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownNGTPOS.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownNGTPOS.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownNGTPOS.Name = "numericUpDownNGTPOS";
            this.numericUpDownNGTPOS.ReadOnly = false;
            this.numericUpDownNGTPOS.Size = new System.Drawing.Size(80, 25);
            this.numericUpDownNGTPOS.TabIndex = 4;
            this.numericUpDownNGTPOS.Tag = "ngPos";
            this.numericUpDownNGTPOS.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDownNGTNEG
            // 
            this.numericUpDownNGTNEG.BackColor = System.Drawing.Color.White;
            this.numericUpDownNGTNEG.IncBig = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownNGTNEG.IncSmall = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNGTNEG.Location = new System.Drawing.Point(100, 160);
            this.numericUpDownNGTNEG.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownNGTNEG.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownNGTNEG.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownNGTNEG.Name = "numericUpDownNGTNEG";
            this.numericUpDownNGTNEG.ReadOnly = false;
            this.numericUpDownNGTNEG.Size = new System.Drawing.Size(80, 25);
            this.numericUpDownNGTNEG.TabIndex = 5;
            this.numericUpDownNGTNEG.Tag = "ngNeg";
            this.numericUpDownNGTNEG.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // groupBoxB_NGI
            // 
            this.groupBoxB_NGI.BackgroundPanelImage = null;
            this.groupBoxB_NGI.Controls.Add(this.label148);
            this.groupBoxB_NGI.Controls.Add(this.label1);
            this.groupBoxB_NGI.Controls.Add(this.timeBarNGI);
            this.groupBoxB_NGI.Controls.Add(this.label33);
            this.groupBoxB_NGI.DrawGroupBorder = true;
            this.groupBoxB_NGI.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxB_NGI.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxB_NGI.GroupPanelShape = RALRIRO.GroupBoxB.PanelType.Rounded;
            this.groupBoxB_NGI.Location = new System.Drawing.Point(35, 111);
            this.groupBoxB_NGI.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxB_NGI.Name = "groupBoxB_NGI";
            this.groupBoxB_NGI.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxB_NGI.Size = new System.Drawing.Size(615, 103);
            this.groupBoxB_NGI.TabIndex = 31;
            this.groupBoxB_NGI.TabStop = false;
            this.groupBoxB_NGI.Text = "Rudder Input";
            this.groupBoxB_NGI.TextBackColor = System.Drawing.Color.White;
            this.groupBoxB_NGI.TextBorderColor = System.Drawing.Color.Black;
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Location = new System.Drawing.Point(60, 75);
            this.label148.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(461, 16);
            this.label148.TabIndex = 30;
            this.label148.Text = "Connect a Receiver channel to this input on the control unit to make it respond";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 38);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Rudder Input";
            // 
            // timeBarNGI
            // 
            this.timeBarNGI.BackColor = System.Drawing.SystemColors.Control;
            this.timeBarNGI.Enabled = false;
            this.timeBarNGI.ForeColor = System.Drawing.SystemColors.Control;
            this.timeBarNGI.Location = new System.Drawing.Point(100, 38);
            this.timeBarNGI.Margin = new System.Windows.Forms.Padding(5);
            this.timeBarNGI.Max = 150;
            this.timeBarNGI.Min = -150;
            this.timeBarNGI.MsMax = 0;
            this.timeBarNGI.MsMin = 0;
            this.timeBarNGI.Name = "timeBarNGI";
            this.timeBarNGI.PercValue = 0;
            this.timeBarNGI.ShowPercentage = true;
            this.timeBarNGI.Size = new System.Drawing.Size(417, 28);
            this.timeBarNGI.TabIndex = 0;
            this.timeBarNGI.TabStop = false;
            this.timeBarNGI.Value = 0;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(525, 38);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(35, 16);
            this.label33.TabIndex = 25;
            this.label33.Text = "0 ms";
            // 
            // tabPage4
            // 
            this.tabPage4.AccessibleName = "Connections";
            this.tabPage4.Controls.Add(this.pictureBox1);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage4.Size = new System.Drawing.Size(1312, 877);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Connections";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(181, 34);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(703, 465);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tabPage5
            // 
            this.tabPage5.AccessibleName = "Debug";
            this.tabPage5.Controls.Add(this.label96);
            this.tabPage5.Controls.Add(this.label95);
            this.tabPage5.Controls.Add(this.label94);
            this.tabPage5.Controls.Add(this.label93);
            this.tabPage5.Controls.Add(this.label92);
            this.tabPage5.Controls.Add(this.label91);
            this.tabPage5.Controls.Add(this.label90);
            this.tabPage5.Controls.Add(this.label89);
            this.tabPage5.Controls.Add(this.label88);
            this.tabPage5.Controls.Add(this.label87);
            this.tabPage5.Controls.Add(this.button5);
            this.tabPage5.Controls.Add(this.label86);
            this.tabPage5.Controls.Add(this.textBox1);
            this.tabPage5.Controls.Add(this.label85);
            this.tabPage5.Controls.Add(this.label84);
            this.tabPage5.Controls.Add(this.label82);
            this.tabPage5.Controls.Add(this.label81);
            this.tabPage5.Controls.Add(this.button4);
            this.tabPage5.Controls.Add(this.button3);
            this.tabPage5.Controls.Add(this.button2);
            this.tabPage5.Controls.Add(this.label80);
            this.tabPage5.Controls.Add(this.label79);
            this.tabPage5.Controls.Add(this.label76);
            this.tabPage5.Controls.Add(this.label75);
            this.tabPage5.Controls.Add(this.label71);
            this.tabPage5.Controls.Add(this.label70);
            this.tabPage5.Controls.Add(this.label69);
            this.tabPage5.Controls.Add(this.label68);
            this.tabPage5.Controls.Add(this.label48);
            this.tabPage5.Controls.Add(this.label40);
            this.tabPage5.Controls.Add(this.label39);
            this.tabPage5.Controls.Add(this.label34);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage5.Size = new System.Drawing.Size(1312, 877);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Debug";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(993, 389);
            this.label96.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(51, 16);
            this.label96.TabIndex = 105;
            this.label96.Text = "label96";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(993, 362);
            this.label95.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(51, 16);
            this.label95.TabIndex = 104;
            this.label95.Text = "label95";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(993, 324);
            this.label94.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(51, 16);
            this.label94.TabIndex = 103;
            this.label94.Text = "label94";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(993, 290);
            this.label93.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(51, 16);
            this.label93.TabIndex = 102;
            this.label93.Text = "label93";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(993, 255);
            this.label92.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(51, 16);
            this.label92.TabIndex = 101;
            this.label92.Text = "label92";
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(993, 219);
            this.label91.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(51, 16);
            this.label91.TabIndex = 100;
            this.label91.Text = "label91";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(993, 190);
            this.label90.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(51, 16);
            this.label90.TabIndex = 99;
            this.label90.Text = "label90";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(993, 153);
            this.label89.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(51, 16);
            this.label89.TabIndex = 98;
            this.label89.Text = "label89";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(993, 118);
            this.label88.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(51, 16);
            this.label88.TabIndex = 97;
            this.label88.Text = "label88";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(993, 86);
            this.label87.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(51, 16);
            this.label87.TabIndex = 96;
            this.label87.Text = "label87";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(404, 434);
            this.button5.Margin = new System.Windows.Forms.Padding(4);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(45, 28);
            this.button5.TabIndex = 95;
            this.button5.Text = "Set";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(131, 441);
            this.label86.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(89, 16);
            this.label86.TabIndex = 94;
            this.label86.Text = "Servo 0 PWM";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(263, 437);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(132, 22);
            this.textBox1.TabIndex = 93;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(259, 389);
            this.label85.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(59, 16);
            this.label85.TabIndex = 92;
            this.label85.Text = "Seq Pos";
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(131, 389);
            this.label84.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(73, 16);
            this.label84.TabIndex = 91;
            this.label84.Text = "Enpoint No";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(131, 348);
            this.label82.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(59, 16);
            this.label82.TabIndex = 90;
            this.label82.Text = "Seq Pos";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(267, 348);
            this.label81.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(51, 16);
            this.label81.TabIndex = 89;
            this.label81.Text = "label81";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(548, 165);
            this.button4.Margin = new System.Windows.Forms.Padding(4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(172, 28);
            this.button4.TabIndex = 88;
            this.button4.Text = "Set Adj = 1 Adj ";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(548, 129);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(172, 28);
            this.button3.TabIndex = 87;
            this.button3.Text = "Set Adj = 0 Run";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_2);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(548, 86);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 28);
            this.button2.TabIndex = 86;
            this.button2.Text = "Stick Up";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_3);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(267, 290);
            this.label80.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(51, 16);
            this.label80.TabIndex = 11;
            this.label80.Text = "label80";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(267, 255);
            this.label79.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(51, 16);
            this.label79.TabIndex = offset;
            this.label79.Text = "label79";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(267, 219);
            this.label76.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(51, 16);
            this.label76.TabIndex = 9;
            this.label76.Text = "label76";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(131, 290);
            this.label75.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(89, 16);
            this.label75.TabIndex = 8;
            this.label75.Text = "Motor Timer 3";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(131, 255);
            this.label71.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(89, 16);
            this.label71.TabIndex = 7;
            this.label71.Text = "Motor Timer 2";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(131, 219);
            this.label70.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(89, 16);
            this.label70.TabIndex = 6;
            this.label70.Text = "Motor Timer 1";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(131, 165);
            this.label69.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(59, 16);
            this.label69.TabIndex = 5;
            this.label69.Text = "MState 3";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(131, 129);
            this.label68.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(59, 16);
            this.label68.TabIndex = 4;
            this.label68.Text = "MState 2";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(131, 98);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(59, 16);
            this.label48.TabIndex = 3;
            this.label48.Text = "MState 1";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(205, 165);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(51, 16);
            this.label40.TabIndex = 2;
            this.label40.Text = "label40";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(205, 129);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(51, 16);
            this.label39.TabIndex = 1;
            this.label39.Text = "label39";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(205, 98);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(51, 16);
            this.label34.TabIndex = 0;
            this.label34.Text = "label34";
            // 
            // tabPage6
            // 
            this.tabPage6.AccessibleName = "GearProfiles";
            this.tabPage6.Controls.Add(this.button1);
            this.tabPage6.Controls.Add(this.btnGearProfileSave);
            this.tabPage6.Controls.Add(this.propertyGrid1);
            this.tabPage6.Controls.Add(this.label78);
            this.tabPage6.Controls.Add(this.cmbGearType);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(1312, 877);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Tag = "6";
            this.tabPage6.Text = "Gear Profiles Info";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(148, 64);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 28);
            this.button1.TabIndex = 8;
            this.button1.Text = "Save As";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnGearProfileSaveAs_Click);
            // 
            // btnGearProfileSave
            // 
            this.btnGearProfileSave.Location = new System.Drawing.Point(40, 64);
            this.btnGearProfileSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnGearProfileSave.Name = "btnGearProfileSave";
            this.btnGearProfileSave.Size = new System.Drawing.Size(100, 28);
            this.btnGearProfileSave.TabIndex = 7;
            this.btnGearProfileSave.Text = "Save";
            this.btnGearProfileSave.UseVisualStyleBackColor = true;
            this.btnGearProfileSave.Click += new System.EventHandler(this.btnGearProfileSave_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid1.Location = new System.Drawing.Point(425, 31);
            this.propertyGrid1.Margin = new System.Windows.Forms.Padding(4);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(604, 607);
            this.propertyGrid1.TabIndex = 6;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(36, 11);
            this.label78.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(113, 16);
            this.label78.TabIndex = 1;
            this.label78.Text = "Select Gear Type";
            // 
            // cmbGearType
            // 
            this.cmbGearType.FormattingEnabled = true;
            this.cmbGearType.Location = new System.Drawing.Point(40, 31);
            this.cmbGearType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbGearType.Name = "cmbGearType";
            this.cmbGearType.Size = new System.Drawing.Size(367, 24);
            this.cmbGearType.TabIndex = 0;
            this.cmbGearType.SelectedIndexChanged += new System.EventHandler(this.cmbGearType_SelectedIndexChanged);
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.button6);
            this.tabPage9.Controls.Add(this.propertyGrid2);
            this.tabPage9.Location = new System.Drawing.Point(4, 25);
            this.tabPage9.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage9.Size = new System.Drawing.Size(1312, 877);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Tag = "8";
            this.tabPage9.Text = "Debug4";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(1168, 22);
            this.button6.Margin = new System.Windows.Forms.Padding(4);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(100, 28);
            this.button6.TabIndex = 1;
            this.button6.Text = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // propertyGrid2
            // 
            this.propertyGrid2.Location = new System.Drawing.Point(8, 7);
            this.propertyGrid2.Margin = new System.Windows.Forms.Padding(4);
            this.propertyGrid2.Name = "propertyGrid2";
            this.propertyGrid2.Size = new System.Drawing.Size(1080, 638);
            this.propertyGrid2.TabIndex = 0;
            // 
            // btnWizard
            // 
            this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
            this.btnWizard.Location = new System.Drawing.Point(40, 63);
            this.btnWizard.Margin = new System.Windows.Forms.Padding(4);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(64, 59);
            this.btnWizard.TabIndex = 82;
            this.toolTip1.SetToolTip(this.btnWizard, "First Time Setup Wizard");
            this.btnWizard.UseMnemonic = false;
            this.btnWizard.UseVisualStyleBackColor = true;
            this.btnWizard.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Wizard";
            // 
            // toolTip2
            // 
            this.toolTip2.ToolTipTitle = "Gear Info";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "G:\\Local Developement\\RCSequencer_Mini\\RALRIRO_055_02\\Help\\Help.chm";
            // 
            // cb_Gear1_Active
            // 
            this.cb_Gear1_Active.AutoSize = true;
            this.cb_Gear1_Active.BoxSize = 12;
            this.cb_Gear1_Active.Checked = true;
            this.cb_Gear1_Active.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_Gear1_Active.Location = new System.Drawing.Point(191, 54);
            this.cb_Gear1_Active.Margin = new System.Windows.Forms.Padding(5);
            this.cb_Gear1_Active.Name = "cb_Gear1_Active";
            this.cb_Gear1_Active.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cb_Gear1_Active.Size = new System.Drawing.Size(75, 21);
            this.cb_Gear1_Active.TabIndex = 63;
            this.cb_Gear1_Active.Tag = "Not Set";
            this.cb_Gear1_Active.TickColor = System.Drawing.SystemColors.ControlDark;
            this.cb_Gear1_Active.UseVisualStyleBackColor = false;
            this.cb_Gear1_Active.Visible = false;
            this.cb_Gear1_Active.CheckedChanged += new RALRIROCheckBox.CheckChanged(this.cb_Gear1_Active_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1344, 1124);
            this.Controls.Add(this.btnWizard);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.cb_Gear1_Active);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(140, 103);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "3-Green Gear Controller and Sequencer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBoxB4.ResumeLayout(false);
            this.groupBoxB4.PerformLayout();
            this.groupBoxB_GDM.ResumeLayout(false);
            this.groupBoxB_GDM.PerformLayout();
            this.groupBoxB_SFR.ResumeLayout(false);
            this.groupBoxB_SFR.PerformLayout();
            this.groupBoxB2.ResumeLayout(false);
            this.groupBoxB2.PerformLayout();
            this.groupBoxB1.ResumeLayout(false);
            this.groupBoxB1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBoxB_GC.ResumeLayout(false);
            this.groupBoxB_SI.ResumeLayout(false);
            this.groupBoxB_SI.PerformLayout();
            this.groupBoxB_SM.ResumeLayout(false);
            this.groupBoxB_MGR.ResumeLayout(false);
            this.groupBoxB_MGR.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBoxB_MGL.ResumeLayout(false);
            this.groupBoxB_MGL.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBoxB_NG.ResumeLayout(false);
            this.groupBoxB_NG.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBoxServos.ResumeLayout(false);
            this.groupBoxServos.PerformLayout();
            this.groupBoxB3.ResumeLayout(false);
            this.groupBoxGear.ResumeLayout(false);
            this.groupBoxGear.PerformLayout();
            this.groupBoxB_RO.ResumeLayout(false);
            this.groupBoxB_RO.PerformLayout();
            this.groupBoxB_NGO.ResumeLayout(false);
            this.groupBoxB_NGO.PerformLayout();
            this.groupBoxB_NGI.ResumeLayout(false);
            this.groupBoxB_NGI.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
