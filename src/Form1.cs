/*
 * Builds a Code 128 barcode from the typed text with the subset chosen in the combo box, draws it
 * in the picture box and shows the checksum, encoded string and binary string that the Barcode128
 * object reports. The combo box handler keeps the compression box in step with the subset, and the
 * button does the drawing.
 */
namespace WindowsApplication1;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using WindowsApplication1.Barcodes;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

public class Form1 : Form
{
	private IContainer components;

	internal TextBox TextBox1;
	internal Button Button1;
	internal PictureBox PictureBox1;
	internal Label Label1;
	internal ComboBox ComboBox1;
	internal GroupBox GroupBox1;
	internal TextBox txtCheckSum;
	internal Label Label2;
	internal Label Label3;
	internal TextBox txtCoded;
	internal Label Label4;
	internal TextBox txtBinary;
	internal CheckBox chkStringa;
	internal CheckBox chkCompress;

	[STAThread]
	public static void Main()
	{
		Application.Run(new Form1());
	}

	public Form1()
	{
		Load += Form1_Load;
		
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	[DebuggerStepThrough]
	private void InitializeComponent()
	{
		TextBox1 = new TextBox();
		Button1 = new Button();
		Button1.Click += Button1_Click;
		PictureBox1 = new PictureBox();
		Label1 = new Label();
		ComboBox1 = new ComboBox();
		ComboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;
		GroupBox1 = new GroupBox();
		txtBinary = new TextBox();
		Label4 = new Label();
		txtCoded = new TextBox();
		Label3 = new Label();
		Label2 = new Label();
		txtCheckSum = new TextBox();
		chkStringa = new CheckBox();
		chkCompress = new CheckBox();
		GroupBox1.SuspendLayout();
		SuspendLayout();

		TextBox1.Location = new Point(113, 6);
		TextBox1.Name = "TextBox1";
		TextBox1.Size = new Size(459, 20);
		TextBox1.TabIndex = 0;
		TextBox1.Text = "";

		Button1.Location = new Point(452, 32);
		Button1.Name = "Button1";
		Button1.Size = new Size(115, 21);
		Button1.TabIndex = 1;
		Button1.Text = "Crea barcode";

		PictureBox1.BackColor = Color.White;
		PictureBox1.BorderStyle = BorderStyle.FixedSingle;
		PictureBox1.Location = new Point(8, 60);
		PictureBox1.Name = "PictureBox1";
		PictureBox1.Size = new Size(561, 143);
		PictureBox1.TabIndex = 2;
		PictureBox1.TabStop = false;

		Label1.AutoSize = true;
		Label1.Location = new Point(8, 7);
		Label1.Name = "Label1";
		Label1.Size = new Size(101, 16);
		Label1.TabIndex = 3;
		Label1.Text = "Inserire una stringa";

		ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
		ComboBox1.Items.AddRange(new object[] { "Tipo di Codifica", "Codice 128 A", "Codice 128 B", "Codice 128 C" });
		ComboBox1.Location = new Point(8, 33);
		ComboBox1.Name = "ComboBox1";
		ComboBox1.Size = new Size(114, 21);
		ComboBox1.TabIndex = 4;

		GroupBox1.Controls.Add(txtBinary);
		GroupBox1.Controls.Add(Label4);
		GroupBox1.Controls.Add(txtCoded);
		GroupBox1.Controls.Add(Label3);
		GroupBox1.Controls.Add(Label2);
		GroupBox1.Controls.Add(txtCheckSum);
		GroupBox1.Location = new Point(8, 208);
		GroupBox1.Name = "GroupBox1";
		GroupBox1.Size = new Size(559, 123);
		GroupBox1.TabIndex = 5;
		GroupBox1.TabStop = false;
		GroupBox1.Text = "Altre Proprieta";

		txtBinary.Location = new Point(86, 44);
		txtBinary.Multiline = true;
		txtBinary.Name = "txtBinary";
		txtBinary.ScrollBars = ScrollBars.Vertical;
		txtBinary.Size = new Size(468, 74);
		txtBinary.TabIndex = 5;
		txtBinary.Text = "";

		Label4.AutoSize = true;
		Label4.Location = new Point(11, 46);
		Label4.Name = "Label4";
		Label4.Size = new Size(77, 16);
		Label4.TabIndex = 4;
		Label4.Text = "Stringa binaria";

		txtCoded.Location = new Point(324, 16);
		txtCoded.Name = "txtCoded";
		txtCoded.Size = new Size(171, 20);
		txtCoded.TabIndex = 3;
		txtCoded.Text = "";

		Label3.AutoSize = true;
		Label3.Location = new Point(218, 20);
		Label3.Name = "Label3";
		Label3.Size = new Size(91, 16);
		Label3.TabIndex = 2;
		Label3.Text = "Stringa codificata";

		Label2.AutoSize = true;
		Label2.Location = new Point(11, 19);
		Label2.Name = "Label2";
		Label2.Size = new Size(60, 16);
		Label2.TabIndex = 1;
		Label2.Text = "CheckSum";

		txtCheckSum.Location = new Point(75, 17);
		txtCheckSum.Name = "txtCheckSum";
		txtCheckSum.Size = new Size(107, 20);
		txtCheckSum.TabIndex = 0;
		txtCheckSum.Text = "";

		chkStringa.Location = new Point(126, 36);
		chkStringa.Name = "chkStringa";
		chkStringa.Size = new Size(113, 17);
		chkStringa.TabIndex = 6;
		chkStringa.Text = "Visualizza Stringa";

		chkCompress.Location = new Point(242, 35);
		chkCompress.Name = "chkCompress";
		chkCompress.Size = new Size(174, 17);
		chkCompress.TabIndex = 7;
		chkCompress.Text = "Compressione dati numerici";

		AutoScaleBaseSize = new Size(5, 13);
		ClientSize = new Size(578, 332);
		Controls.Add(chkCompress);
		Controls.Add(chkStringa);
		Controls.Add(GroupBox1);
		Controls.Add(ComboBox1);
		Controls.Add(Label1);
		Controls.Add(PictureBox1);
		Controls.Add(Button1);
		Controls.Add(TextBox1);
		Name = "Form1";
		Text = "Barcode Test";
		GroupBox1.ResumeLayout(false);
		ResumeLayout(false);
	}

	private void Button1_Click(object sender, EventArgs e)
	{
		Barcode128 bc;

		// Matching is on the displayed item text, so renaming an item in InitializeComponent makes
		// the button return without drawing.
		if (ComboBox1.Text == "Codice 128 A")
			bc = new Barcode128(Barcode128.BCEncoding.Code128A, chkCompress.Checked);
		else if (ComboBox1.Text == "Codice 128 B")
			bc = new Barcode128(Barcode128.BCEncoding.Code128B, chkCompress.Checked);
		else if (ComboBox1.Text == "Codice 128 C")
			bc = new Barcode128(Barcode128.BCEncoding.Code128C, false);
		else
			return;

		bc.BarWidth = 1;
		bc.ShowString = chkStringa.Checked;
		// The old image is disposed only after the new one is assigned, so the PictureBox never
		// shows a disposed bitmap.
		Image previous = PictureBox1.Image;
		PictureBox1.Image = bc.DrawBarCode(TextBox1.Text);
		previous?.Dispose();
		txtCheckSum.Text = Conversions.ToString(bc.CheckSum);
		txtCoded.Text = bc.EncodedString;
		txtBinary.Text = bc.BinaryString;
	}

	private void Form1_Load(object sender, EventArgs e)
	{
		// Index 0 is the "Tipo di Codifica" placeholder, so the button does nothing until a real
		// subset is picked.
		ComboBox1.SelectedIndex = 0;
	}

	private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
	{
		// For the Code 128 C label number compression is forced off and the box is locked, since
		// Button1_Click always passes false for C anyway.
		if (((ComboBox)sender).Text == "Codice 128 C")
		{
			chkCompress.Checked = false;
			chkCompress.Enabled = false;
		}
		else
		{
			chkCompress.Enabled = true;
		}

	}
}
