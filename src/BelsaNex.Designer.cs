using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BelsaNex
{
	[DesignerGenerated()]
	public partial class BelsaNex : Form
	{
		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}
		private string identifikace = "";
		private string startData = "";
		private string endData = "";
		private bool nacteno = false;
		private int difVykon = 0;
		public BelsaNex()
		{
			Load += BelsaNex_Load;
			FormClosing += BelsaNex_FormClosing;
			InitializeComponent();
		}

		private void BelsaNex_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (startData != "")
				Konec();
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private Label _lblNadpis;

		internal virtual Label lblNadpis {
			get {
				return _lblNadpis;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_lblNadpis = value;
			}
		}

		private ComboBox _cmbLang;

		internal virtual ComboBox cmbLang {
			get {
				return _cmbLang;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_SelectedIndexChanged = cmbLang_SelectedIndexChanged;
				if (_cmbLang != null) {
					_cmbLang.SelectedIndexChanged -= value_SelectedIndexChanged;
				}

				_cmbLang = value;
				if (_cmbLang != null) {
					_cmbLang.SelectedIndexChanged += value_SelectedIndexChanged;
				}
			}
		}
		private Label _Label1;

		internal virtual Label Label1 {
			get {
				return _Label1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label1 = value;
			}
		}
		private Label _Label3;

		internal virtual Label Label3 {
			get {
				return _Label3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label3 = value;
			}
		}
		private ComboBox _cmbSeznam;

		internal virtual ComboBox cmbSeznam {
			get {
				return _cmbSeznam;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_cmbSeznam = value;
			}
		}
		private TextBox _txbKomKod;

		internal virtual TextBox txbKomKod {
			get {
				return _txbKomKod;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_TextChanged = txbKomKod_TextChanged;
				EventHandler value_Click = txbKomKod_Click;
				if (_txbKomKod != null) {
					_txbKomKod.TextChanged -= value_TextChanged;
					_txbKomKod.Click -= value_Click;
				}

				_txbKomKod = value;
				if (_txbKomKod != null) {
					_txbKomKod.TextChanged += value_TextChanged;
					_txbKomKod.Click += value_Click;
				}
			}
		}
		private Button _btnSpojeni;

		internal virtual Button btnSpojeni {
			get {
				return _btnSpojeni;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnSpojeni_Click;
				if (_btnSpojeni != null) {
					_btnSpojeni.Click -= value_Click;
				}

				_btnSpojeni = value;
				if (_btnSpojeni != null) {
					_btnSpojeni.Click += value_Click;
				}
			}
		}
		private Label _lblTime;

		internal virtual Label lblTime {
			get {
				return _lblTime;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_lblTime = value;
			}
		}
		private Button _btnDateTime;

		internal virtual Button btnDateTime {
			get {
				return _btnDateTime;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnDateTime_Click;
				if (_btnDateTime != null) {
					_btnDateTime.Click -= value_Click;
				}

				_btnDateTime = value;
				if (_btnDateTime != null) {
					_btnDateTime.Click += value_Click;
				}
			}
		}
		private Label _Label4;

		internal virtual Label Label4 {
			get {
				return _Label4;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label4 = value;
			}
		}
		private Label _lblParametry;

		internal virtual Label lblParametry {
			get {
				return _lblParametry;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_lblParametry = value;
			}
		}
		private Button _btnServis;

		internal virtual Button btnServis {
			get {
				return _btnServis;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnServis_Click;
				if (_btnServis != null) {
					_btnServis.Click -= value_Click;
				}

				_btnServis = value;
				if (_btnServis != null) {
					_btnServis.Click += value_Click;
				}
			}
		}
		private Button _btnPosliKonst;

		internal virtual Button btnPosliKonst {
			get {
				return _btnPosliKonst;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnPosliKonst_Click;
				if (_btnPosliKonst != null) {
					_btnPosliKonst.Click -= value_Click;
				}

				_btnPosliKonst = value;
				if (_btnPosliKonst != null) {
					_btnPosliKonst.Click += value_Click;
				}
			}
		}
		private Label _Label5;

		internal virtual Label Label5 {
			get {
				return _Label5;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label5 = value;
			}
		}
		private Label _Label6;

		internal virtual Label Label6 {
			get {
				return _Label6;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label6 = value;
			}
		}
		private Label _Label7;

		internal virtual Label Label7 {
			get {
				return _Label7;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label7 = value;
			}
		}
		private Label _Label8;

		internal virtual Label Label8 {
			get {
				return _Label8;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label8 = value;
			}
		}
		private Label _Label9;

		internal virtual Label Label9 {
			get {
				return _Label9;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label9 = value;
			}
		}
		private Label _Label10;

		internal virtual Label Label10 {
			get {
				return _Label10;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label10 = value;
			}
		}
		private Label _Label11;

		internal virtual Label Label11 {
			get {
				return _Label11;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label11 = value;
			}
		}
		private TextBox _txbHeslo;

		internal virtual TextBox txbHeslo {
			get {
				return _txbHeslo;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_txbHeslo = value;
			}
		}
		private TextBox _txbTepMax;

		internal virtual TextBox txbTepMax {
			get {
				return _txbTepMax;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_txbTepMax = value;
			}
		}
		private TextBox _txbFiltrMax;

		internal virtual TextBox txbFiltrMax {
			get {
				return _txbFiltrMax;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_txbFiltrMax = value;
			}
		}
		private TextBox _txbOffTime;

		internal virtual TextBox txbOffTime {
			get {
				return _txbOffTime;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_txbOffTime = value;
			}
		}
		private TextBox _txbVykon;

		internal virtual TextBox txbVykon {
			get {
				return _txbVykon;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_TextChanged = txbVykon_TextChanged;
				if (_txbVykon != null) {
					_txbVykon.TextChanged -= value_TextChanged;
				}

				_txbVykon = value;
				if (_txbVykon != null) {
					_txbVykon.TextChanged += value_TextChanged;
				}
			}
		}
		private TextBox _txbProplach;

		internal virtual TextBox txbProplach {
			get {
				return _txbProplach;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_txbProplach = value;
			}
		}
		private ComboBox _cmbRele2;

		internal virtual ComboBox cmbRele2 {
			get {
				return _cmbRele2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_cmbRele2 = value;
			}
		}
		private CheckBox _chcbPassRes;

		internal virtual CheckBox chcbPassRes {
			get {
				return _chcbPassRes;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_chcbPassRes = value;
			}
		}
		private Label _Label2;

		internal virtual Label Label2 {
			get {
				return _Label2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label2 = value;
			}
		}
		private Button _btnStart;

		internal virtual Button btnStart {
			get {
				return _btnStart;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnStart_Click;
				if (_btnStart != null) {
					_btnStart.Click -= value_Click;
				}

				_btnStart = value;
				if (_btnStart != null) {
					_btnStart.Click += value_Click;
				}
			}
		}
		private SerialPort _Usb1;

		internal virtual SerialPort Usb1 {
			get {
				return _Usb1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Usb1 = value;
			}
		}
		private SaveFileDialog _SaveFileDialog1;

		internal virtual SaveFileDialog SaveFileDialog1 {
			get {
				return _SaveFileDialog1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_SaveFileDialog1 = value;
			}
		}
		private ToolTip _ToolTip1;

		internal virtual ToolTip ToolTip1 {
			get {
				return _ToolTip1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_ToolTip1 = value;
			}
		}
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(BelsaNex));
			lblNadpis = new Label();
			cmbLang = new ComboBox();
			Label1 = new Label();
			Label3 = new Label();
			cmbSeznam = new ComboBox();
			txbKomKod = new TextBox();
			btnSpojeni = new Button();
			lblTime = new Label();
			btnDateTime = new Button();
			Label4 = new Label();
			lblParametry = new Label();
			btnServis = new Button();
			btnPosliKonst = new Button();
			Label5 = new Label();
			Label6 = new Label();
			Label7 = new Label();
			Label8 = new Label();
			Label9 = new Label();
			Label10 = new Label();
			Label11 = new Label();
			txbHeslo = new TextBox();
			txbTepMax = new TextBox();
			txbFiltrMax = new TextBox();
			txbOffTime = new TextBox();
			txbVykon = new TextBox();
			txbProplach = new TextBox();
			cmbRele2 = new ComboBox();
			chcbPassRes = new CheckBox();
			Label2 = new Label();
			btnStart = new Button();
			Usb1 = new SerialPort(components);
			SaveFileDialog1 = new SaveFileDialog();
			ToolTip1 = new ToolTip(components);
			SuspendLayout();
			// 
			// lblNadpis
			// 
			lblNadpis.AutoSize = true;
			lblNadpis.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 238);
			lblNadpis.ForeColor = Color.Teal;
			lblNadpis.Location = new Point(61, 27);
			lblNadpis.Name = "lblNadpis";
			lblNadpis.Size = new Size(191, 29);
			lblNadpis.TabIndex = 0;
			lblNadpis.Text = "ObdaNia Servis 11";
			// 
			// cmbLang
			// 
			cmbLang.FormattingEnabled = true;
			cmbLang.Items.AddRange(new object[] { "CZ", "EN", "DE", "HR" });
			cmbLang.Location = new Point(292, 35);
			cmbLang.Name = "cmbLang";
			cmbLang.Size = new Size(48, 21);
			cmbLang.TabIndex = 1;
			// 
			// Label1
			// 
			Label1.AutoSize = true;
			Label1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label1.Location = new Point(29, 77);
			Label1.Name = "Label1";
			Label1.Size = new Size(57, 20);
			Label1.TabIndex = 2;
			Label1.Text = "Label1";
			// 
			// Label3
			// 
			Label3.AutoSize = true;
			Label3.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label3.Location = new Point(30, 116);
			Label3.Name = "Label3";
			Label3.Size = new Size(28, 17);
			Label3.TabIndex = 3;
			Label3.Text = "DN";
			// 
			// cmbSeznam
			// 
			cmbSeznam.FormattingEnabled = true;
			cmbSeznam.Location = new Point(265, 76);
			cmbSeznam.Name = "cmbSeznam";
			cmbSeznam.Size = new Size(75, 21);
			cmbSeznam.TabIndex = 4;
			// 
			// txbKomKod
			// 
			txbKomKod.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			txbKomKod.Location = new Point(66, 116);
			txbKomKod.Name = "txbKomKod";
			txbKomKod.Size = new Size(100, 23);
			txbKomKod.TabIndex = 5;
			txbKomKod.Text = "S/N";
			txbKomKod.TextAlign = HorizontalAlignment.Center;
			// 
			// btnSpojeni
			// 
			btnSpojeni.Location = new Point(246, 116);
			btnSpojeni.Name = "btnSpojeni";
			btnSpojeni.Size = new Size(94, 23);
			btnSpojeni.TabIndex = 6;
			btnSpojeni.Text = "Button1";
			btnSpojeni.UseVisualStyleBackColor = true;
			// 
			// lblTime
			// 
			lblTime.AutoSize = true;
			lblTime.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			lblTime.Location = new Point(28, 249);
			lblTime.Name = "lblTime";
			lblTime.Size = new Size(53, 17);
			lblTime.TabIndex = 7;
			lblTime.Text = "lblTime";
			// 
			// btnDateTime
			// 
			btnDateTime.Enabled = false;
			btnDateTime.Location = new Point(246, 243);
			btnDateTime.Name = "btnDateTime";
			btnDateTime.Size = new Size(94, 23);
			btnDateTime.TabIndex = 8;
			btnDateTime.Text = "Button1";
			btnDateTime.UseVisualStyleBackColor = true;
			// 
			// Label4
			// 
			Label4.AutoSize = true;
			Label4.Font = new Font("Microsoft Sans Serif", 15f, FontStyle.Bold, GraphicsUnit.Point, 238);
			Label4.ForeColor = Color.Teal;
			Label4.Location = new Point(61, 200);
			Label4.Name = "Label4";
			Label4.Size = new Size(77, 25);
			Label4.TabIndex = 9;
			Label4.Text = "Label4";
			// 
			// lblParametry
			// 
			lblParametry.AutoSize = true;
			lblParametry.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			lblParametry.Location = new Point(30, 289);
			lblParametry.Name = "lblParametry";
			lblParametry.Size = new Size(87, 17);
			lblParametry.TabIndex = 10;
			lblParametry.Text = "lblParametry";
			// 
			// btnServis
			// 
			btnServis.Enabled = false;
			btnServis.Location = new Point(146, 286);
			btnServis.Name = "btnServis";
			btnServis.Size = new Size(89, 23);
			btnServis.TabIndex = 11;
			btnServis.Text = "Button1";
			btnServis.UseVisualStyleBackColor = true;
			// 
			// btnPosliKonst
			// 
			btnPosliKonst.Enabled = false;
			btnPosliKonst.Location = new Point(246, 286);
			btnPosliKonst.Name = "btnPosliKonst";
			btnPosliKonst.Size = new Size(94, 23);
			btnPosliKonst.TabIndex = 12;
			btnPosliKonst.Text = "Button2";
			btnPosliKonst.UseVisualStyleBackColor = true;
			// 
			// Label5
			// 
			Label5.AutoSize = true;
			Label5.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label5.Location = new Point(30, 329);
			Label5.Name = "Label5";
			Label5.Size = new Size(51, 17);
			Label5.TabIndex = 13;
			Label5.Text = "Label5";
			// 
			// Label6
			// 
			Label6.AutoSize = true;
			Label6.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label6.Location = new Point(30, 368);
			Label6.Name = "Label6";
			Label6.Size = new Size(51, 17);
			Label6.TabIndex = 14;
			Label6.Text = "Label6";
			// 
			// Label7
			// 
			Label7.AutoSize = true;
			Label7.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label7.Location = new Point(30, 407);
			Label7.Name = "Label7";
			Label7.Size = new Size(51, 17);
			Label7.TabIndex = 15;
			Label7.Text = "Label7";
			// 
			// Label8
			// 
			Label8.AutoSize = true;
			Label8.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label8.Location = new Point(30, 445);
			Label8.Name = "Label8";
			Label8.Size = new Size(51, 17);
			Label8.TabIndex = 16;
			Label8.Text = "Label8";
			// 
			// Label9
			// 
			Label9.AutoSize = true;
			Label9.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label9.Location = new Point(30, 481);
			Label9.Name = "Label9";
			Label9.Size = new Size(51, 17);
			Label9.TabIndex = 17;
			Label9.Text = "Label9";
			// 
			// Label10
			// 
			Label10.AutoSize = true;
			Label10.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label10.Location = new Point(30, 519);
			Label10.Name = "Label10";
			Label10.Size = new Size(59, 17);
			Label10.TabIndex = 18;
			Label10.Text = "Label10";
			// 
			// Label11
			// 
			Label11.AutoSize = true;
			Label11.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label11.Location = new Point(30, 555);
			Label11.Name = "Label11";
			Label11.Size = new Size(59, 17);
			Label11.TabIndex = 19;
			Label11.Text = "Label11";
			// 
			// txbHeslo
			// 
			txbHeslo.Location = new Point(265, 328);
			txbHeslo.Name = "txbHeslo";
			txbHeslo.Size = new Size(75, 20);
			txbHeslo.TabIndex = 21;
			// 
			// txbTepMax
			// 
			txbTepMax.Location = new Point(265, 367);
			txbTepMax.Name = "txbTepMax";
			txbTepMax.Size = new Size(75, 20);
			txbTepMax.TabIndex = 22;
			// 
			// txbFiltrMax
			// 
			txbFiltrMax.Location = new Point(265, 406);
			txbFiltrMax.Name = "txbFiltrMax";
			txbFiltrMax.Size = new Size(75, 20);
			txbFiltrMax.TabIndex = 23;
			// 
			// txbOffTime
			// 
			txbOffTime.Location = new Point(265, 444);
			txbOffTime.Name = "txbOffTime";
			txbOffTime.Size = new Size(75, 20);
			txbOffTime.TabIndex = 24;
			// 
			// txbVykon
			// 
			txbVykon.Location = new Point(265, 480);
			txbVykon.Name = "txbVykon";
			txbVykon.Size = new Size(75, 20);
			txbVykon.TabIndex = 25;
			// 
			// txbProplach
			// 
			txbProplach.Location = new Point(265, 554);
			txbProplach.Name = "txbProplach";
			txbProplach.Size = new Size(75, 20);
			txbProplach.TabIndex = 26;
			// 
			// cmbRele2
			// 
			cmbRele2.FormattingEnabled = true;
			cmbRele2.Items.AddRange(new object[] { "Polozka1", "Polozka2" });
			cmbRele2.Location = new Point(203, 519);
			cmbRele2.Name = "cmbRele2";
			cmbRele2.Size = new Size(137, 21);
			cmbRele2.TabIndex = 27;
			// 
			// chcbPassRes
			// 
			chcbPassRes.AutoSize = true;
			chcbPassRes.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			chcbPassRes.Location = new Point(66, 585);
			chcbPassRes.Name = "chcbPassRes";
			chcbPassRes.Size = new Size(97, 21);
			chcbPassRes.TabIndex = 28;
			chcbPassRes.Text = "CheckBox1";
			chcbPassRes.UseVisualStyleBackColor = true;
			// 
			// Label2
			// 
			Label2.AutoSize = true;
			Label2.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			Label2.Location = new Point(30, 164);
			Label2.Name = "Label2";
			Label2.Size = new Size(51, 17);
			Label2.TabIndex = 29;
			Label2.Text = "Label2";
			// 
			// btnStart
			// 
			btnStart.Enabled = false;
			btnStart.Location = new Point(246, 159);
			btnStart.Name = "btnStart";
			btnStart.Size = new Size(94, 23);
			btnStart.TabIndex = 30;
			btnStart.Text = "Button3";
			btnStart.UseVisualStyleBackColor = true;
			// 
			// BelsaNex
			// 
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new Size(391, 618);
			Controls.Add(btnStart);
			Controls.Add(Label2);
			Controls.Add(chcbPassRes);
			Controls.Add(cmbRele2);
			Controls.Add(txbProplach);
			Controls.Add(txbVykon);
			Controls.Add(txbOffTime);
			Controls.Add(txbFiltrMax);
			Controls.Add(txbTepMax);
			Controls.Add(txbHeslo);
			Controls.Add(Label11);
			Controls.Add(Label10);
			Controls.Add(Label9);
			Controls.Add(Label8);
			Controls.Add(Label7);
			Controls.Add(Label6);
			Controls.Add(Label5);
			Controls.Add(btnPosliKonst);
			Controls.Add(btnServis);
			Controls.Add(lblParametry);
			Controls.Add(Label4);
			Controls.Add(btnDateTime);
			Controls.Add(lblTime);
			Controls.Add(btnSpojeni);
			Controls.Add(txbKomKod);
			Controls.Add(cmbSeznam);
			Controls.Add(Label3);
			Controls.Add(Label1);
			Controls.Add(cmbLang);
			Controls.Add(lblNadpis);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "BelsaNex";
			Text = "BelsaNex";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
