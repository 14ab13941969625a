/*
 * Drives the form through its combo box, check boxes, text box and button, then compares the check
 * value, encoded string, binary string and image pixels it shows against hand-worked Code 128
 * results. Draw builds and shows a fresh form each time, and AssertSymbol disposes it. Combo items
 * 1 to 3 give start characters U+00CB to U+00CD, that is sets A, B and C, while item 0 gives no
 * image and empty fields. The last test calls Barcode128 directly to check that refused input
 * throws.
 */
namespace WindowsApplication1.Tests;

using System;
using System.Drawing;
using WindowsApplication1.Barcodes;
using Xunit;

public class Form1Tests
{
	// Shows the form as Main does, picks a combo item, types the text and clicks "Crea barcode".
	private static Form1 Draw(int item, string text, bool compress = false, bool showString = false)
	{
		Form1 form = new Form1();
		form.Show();
		form.ComboBox1.SelectedIndex = item;
		form.chkCompress.Checked = compress;
		form.chkStringa.Checked = showString;
		form.TextBox1.Text = text;
		form.Button1.PerformClick();
		return form;
	}

	private static void AssertSymbol(Form1 form, string checkSum, string coded)
	{
		Assert.Equal(checkSum, form.txtCheckSum.Text);
		Assert.Equal(coded, form.txtCoded.Text);
		form.Dispose();
	}

	[Fact]
	public void Code128ADrawsTheModulesOfTheBinaryString()
	{
		Form1 form = Draw(1, "AB 12");
		// Start 103, then A, B, space, 1 and 2 as 33, 34, 0, 17, 18, then check 53 and the
		// 13-module stop.
		string binary = "11010000100" + "10100011000" + "10001011000" + "11011001100" + "10011100110" + "11001110010" + "11011101110" + "1100011101011";
		Assert.Equal(binary, form.txtBinary.Text);
		Bitmap image = (Bitmap)form.PictureBox1.Image;
		Assert.Equal(binary.Length + 20, image.Width);
		for (int i = 0; i < binary.Length; i++)
			Assert.Equal(binary[i] == '1', image.GetPixel(10 + i, 10).R < 128);
		AssertSymbol(form, "53", "\u00CBAB 12U\u00CE");
	}

	[Fact]
	public void Code128BOnMixedCase() => AssertSymbol(Draw(2, "Ab"), "63", "\u00CCAb_\u00CE");

	[Fact]
	public void Code128COnDigitPairs() => AssertSymbol(Draw(3, "123456"), "44", "\u00CD,BXL\u00CE");

	[Fact]
	public void CompressionWritesDigitRunsInSetC()
	{
		// The same text without compression gives the baseline length.
		int plainLength = Draw(2, "a1234567b").txtBinary.Text.Length;
		Form1 form = Draw(2, "a1234567b", true);
		Assert.True(form.txtBinary.Text.Length < plainLength);
		AssertSymbol(form, "78", "\u00CCa1\u00C77Mc\u00C8bn\u00CE");
		// The run 1234 is even, so no digit stays in set A: 33, 99, 12, 34, 101, then the tab as
		// 73, with check 1449 % 103 = 7.
		AssertSymbol(Draw(1, "A1234\t", true), "7", "\u00CBA\u00C7,B\u00C9i'\u00CE");
	}

	[Fact]
	public void VisualizzaStringaPrintsTheTextUnderTheBars()
	{
		Assert.False(DarkBelowBars((Bitmap)Draw(2, "Ab").PictureBox1.Image));
		Assert.True(DarkBelowBars((Bitmap)Draw(2, "Ab", false, true).PictureBox1.Image));
	}

	private static bool DarkBelowBars(Bitmap image)
	{
		// Column 10 holds the first module, which is always a bar, so walking down it while dark
		// skips the bar rows; any dark pixel after that must be text.
		int y = 0;
		while (y < image.Height && image.GetPixel(10, y).R < 128)
			y++;
		for (; y < image.Height; y++)
			for (int x = 0; x < image.Width; x++)
				if (image.GetPixel(x, y).R < 128)
					return true;
		return false;
	}

	[Fact]
	public void Code128CLocksCompressionOff()
	{
		Form1 form = Draw(2, "", true);
		form.ComboBox1.SelectedIndex = 3;
		Assert.False(form.chkCompress.Checked);
		Assert.False(form.chkCompress.Enabled);
		form.ComboBox1.SelectedIndex = 1;
		Assert.True(form.chkCompress.Enabled);
		form.Dispose();
	}

	[Fact]
	public void PlaceholderDrawsNothing()
	{
		Form1 form = Draw(0, "ABC");
		Assert.Null(form.PictureBox1.Image);
		AssertSymbol(form, "", "");
	}

	[Fact]
	public void CharactersOutsideTheSetAreRefused()
	{
		// 'b' (98) is not below 96, so set A refuses it, and "123" has an odd digit count for set
		// C.
		Exception error = Assert.Throws<ArgumentException>(() => new Barcode128(Barcode128.BCEncoding.Code128A, false).DrawBarCode("Ab"));
		Assert.Contains("'b'", error.Message);
		Assert.Throws<ArgumentException>(() => new Barcode128(Barcode128.BCEncoding.Code128C, false).DrawBarCode("123"));
	}
}
