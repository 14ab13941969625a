/*
 * Turns a text into Code 128 symbol values, adds the modulo-103 check value and the stop, and
 * shows the result as a character string, as a module string and as a bitmap. DrawBarCode calls
 * Encode, which builds the start and data values through Value, DigitRun and AddPairs. The set
 * chosen in the constructor fixes the start code and which characters are accepted, and compress
 * only matters for sets A and B. CheckSum, EncodedString and BinaryString hold the results of the
 * last call.
 */
namespace WindowsApplication1.Barcodes;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

public class Barcode128
{
	public enum BCEncoding { Code128A, Code128B, Code128C }

	// Widths of bar, space, bar, ... of the values 0-105, six digits each, then the stop (106) in seven.
	private const string Widths = "212222222122222221121223121322131222122213122312132212221213221312231212112232122132122231113222123122123221223211221132221231213212223112312131311222321122321221312212322112322211212123212321232121111323131123131321112313132113132311211313231113231311112133112331132131113123113321133121313121211331231131213113213311213131311123311321331121312113312311332111314111221411431111111224111422121124121421141122141221112214112412122114122411142112142211241211221114413111241112134111111242121142121241114212124112124211411212421112421211212141214121412121111143111341131141114113114311411113411311113141114131311141411131211412211214211232" + "2331112";
	private const int BarHeight = 80;

	private BCEncoding encoding;
	private bool compress;

	public int BarWidth { get; set; } = 1;
	public bool ShowString { get; set; }
	public int CheckSum { get; private set; }
	public string EncodedString { get; private set; }
	public string BinaryString { get; private set; }

	public Barcode128(BCEncoding encoding, bool compress)
	{
		this.encoding = encoding;
		this.compress = compress;
	}

	public Image DrawBarCode(string text)
	{
		List<int> values = Encode(text);
		// The start value has weight 1 and value i has weight i; for "Ab" in set B, 104 + 1*33 +
		// 2*66 = 269, and 269 % 103 = 63.
		CheckSum = values[0];
		for (int i = 1; i < values.Count; i++)
			CheckSum += i * values[i];
		CheckSum %= 103;
		values.Add(CheckSum);
		values.Add(106);

		StringBuilder coded = new StringBuilder();
		StringBuilder binary = new StringBuilder();
		foreach (int v in values)
		{
			// Values below 95 shift by 32 to printable characters and the rest by 100, so start
			// 104 becomes U+00CC and stop 106 becomes U+00CE.
			coded.Append((char)(v < 95 ? v + 32 : v + 100));
			// Value v owns the Widths digits from v*6 on, seven of them for the stop. Because v*6
			// is even, even positions are always bars ('1') and odd ones spaces, each repeated as
			// many times as its digit.
			for (int i = v * 6; i < v * 6 + (v == 106 ? 7 : 6); i++)
				binary.Append(i % 2 == 0 ? '1' : '0', Widths[i] - '0');
		}
		EncodedString = coded.ToString();
		BinaryString = binary.ToString();

		// A quiet zone of 10 modules on each side of the bars.
		Bitmap bmp = new Bitmap((BinaryString.Length + 20) * BarWidth, BarHeight + (ShowString ? 20 : 0));
		using (Graphics g = Graphics.FromImage(bmp))
		{
			g.Clear(Color.White);
			// Bars start at x = 10 modules, so the left quiet zone stays white.
			for (int i = 0; i < BinaryString.Length; i++)
				if (BinaryString[i] == '1')
					g.FillRectangle(Brushes.Black, (10 + i) * BarWidth, 0, BarWidth, BarHeight);
			if (ShowString)
				using (Font font = new Font(FontFamily.GenericSansSerif, 10))
				using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
					g.DrawString(text, font, Brushes.Black, new RectangleF(0, BarHeight, bmp.Width, 20), format);
		}
		return bmp;
	}

	// Start code, then the data values; with compression a run of four or more digits goes in set C.
	private List<int> Encode(string text)
	{
		// The start codes 103, 104 and 105 follow the enum order A, B, C.
		List<int> values = new List<int> { 103 + (int)encoding };
		if (encoding == BCEncoding.Code128C)
		{
			int digits = DigitRun(text, 0);
			if (digits < text.Length)
				throw new ArgumentException("Code 128 C holds digits only, not '" + text[digits] + "'");
			if (text.Length % 2 == 1)
				throw new ArgumentException("Code 128 C holds digit pairs, '" + text + "' has an odd count of digits");
			AddPairs(values, text, 0, text.Length);
			return values;
		}
		int pos = 0;
		while (pos < text.Length)
		{
			// Without compression run is 0, so every character goes through Value one at a time.
			int run = compress ? DigitRun(text, pos) : 0;
			if (run < 4)
			{
				values.Add(Value(text[pos++]));
				continue;
			}
			// An odd run leaves its first digit in the current set so that the rest splits into
			// pairs; "a1234567b" in set B gives a, 1, 99, 23, 45, 67, 100, b.
			if (run % 2 == 1)
			{
				values.Add(Value(text[pos++]));
				run--;
			}
			values.Add(99);
			AddPairs(values, text, pos, pos + run);
			pos += run;
			// Switching back (101 for A, 100 for B) is skipped when the digits end the text.
			if (pos < text.Length)
				values.Add(encoding == BCEncoding.Code128A ? 101 : 100);
		}
		return values;
	}

	private int Value(char c)
	{
		// Set A takes codes below 96: control characters 0-31 map to 64-95 and the rest to 0-63,
		// so a tab (9) gives 73.
		if (encoding == BCEncoding.Code128A && c < 96)
			return c < 32 ? c + 64 : c - 32;
		if (encoding == BCEncoding.Code128B && c >= 32 && c < 128)
			return c - 32;
		throw new ArgumentException("Character '" + c + "' (" + (int)c + ") is not in " + encoding);
	}

	/// <summary>
	/// Counts the consecutive ASCII digits from start, and is 0 when start is at the end or on a
	/// non-digit.
	/// </summary>
	private static int DigitRun(string text, int start)
	{
		int end = start;
		while (end < text.Length && text[end] >= '0' && text[end] <= '9')
			end++;
		return end - start;
	}

	/// <summary>
	/// Reads two digits per value (0-99), so end - start must be even; "123456" gives 12, 34, 56.
	/// </summary>
	private static void AddPairs(List<int> values, string text, int start, int end)
	{
		for (int i = start; i < end; i += 2)
			values.Add((text[i] - '0') * 10 + text[i + 1] - '0');
	}
}
