/*
 * Parses a DICOM file's data elements by hand to find the image size, pixel layout, rescale and
 * display window, then turns the first frame of uncompressed pixel data into a 24-bit Bitmap. One
 * window is reused through Instance, and ViewFile loads a file into it, reporting any error in a
 * message box. ReadImage switches between explicit and implicit VR once the transfer syntax is
 * read, and stops at the pixel data element.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DicomImageViewer
{
    /// <summary>
    /// Shows the first frame of an uncompressed DICOM image (grayscale 8/16 bit or RGB), windowed
    /// by the file's window centre and width, or by its value range.
    /// </summary>
    public partial class DicomViewer : Form
    {
        private static DicomViewer m_Instance = null;

        public DicomViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the shared window, creating a new one when none exists yet or the last one was
        /// closed and disposed.
        /// </summary>
        public static DicomViewer Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new DicomViewer();
            return m_Instance;
        }

        public void ViewFile(string filePath, string safeFileName)
        {
            this.Text = "DICOM - " + safeFileName;
            try
            {
                pictureBox1.Image = ReadImage(File.ReadAllBytes(filePath));
            }
            catch (Exception ex)
            {
                pictureBox1.Image = null;
                MessageBox.Show("Cannot show " + safeFileName + ". " + ex.Message, "DICOM Viewer");
            }
        }

        private static Bitmap ReadImage(byte[] data)
        {
            // Files with the 128-byte preamble have "DICM" at offset 128 and elements start at
            // 132; otherwise parsing starts at byte 0.
            int pos = data.Length > 132 && Encoding.ASCII.GetString(data, 128, 4) == "DICM" ? 132 : 0;
            bool explicitVR = true;
            // pixelPos stays -1 until the pixel data element is found, which also ends the loop;
            // NaN center and width mean the file gave no window.
            int rows = 0, cols = 0, bits = 16, samples = 1, signed = 0, pixelPos = -1;
            double center = double.NaN, width = double.NaN, slope = 1, intercept = 0;
            bool invert = false;

            while (pos + 8 <= data.Length && pixelPos < 0)
            {
                int group = BitConverter.ToUInt16(data, pos);
                int element = BitConverter.ToUInt16(data, pos + 2);
                // The meta group is always explicit; the transfer syntax decides the rest.
                bool isExplicit = group == 2 || explicitVR;
                string vr = Encoding.ASCII.GetString(data, pos + 4, 2);
                long length;
                if (group == 0xFFFE)
                {
                    // Items and delimiters of a sequence: step into the item.
                    length = element == 0xE000 ? 0 : BitConverter.ToUInt32(data, pos + 4);
                    // An item start moves only past its 8-byte header, so its nested elements are
                    // parsed as if top-level; other markers skip their length, with an undefined
                    // length counted as 0.
                    pos += 8 + (int)(length == 0xFFFFFFFF ? 0 : length);
                    continue;
                }
                // These VRs use 2 reserved bytes and a 4-byte length, so the header is 12 bytes;
                // other explicit VRs have a 2-byte length and an 8-byte header.
                if (isExplicit && "OB OW OF SQ UT UN OD OL UC UR".Contains(vr))
                {
                    length = BitConverter.ToUInt32(data, pos + 8);
                    pos += 12;
                }
                else if (isExplicit)
                {
                    length = BitConverter.ToUInt16(data, pos + 6);
                    pos += 8;
                }
                else
                {
                    length = BitConverter.ToUInt32(data, pos + 4);
                    pos += 8;
                    if (group == 0xFFFE || (group != 0x7FE0 && length == 0xFFFFFFFF))
                        continue;
                }
                // Here an undefined length on pixel data means encapsulated frames, and on
                // anything else a sequence whose contents are parsed next.
                if (length == 0xFFFFFFFF)
                {
                    if (group == 0x7FE0)
                        throw new NotSupportedException("Compressed pixel data is not supported.");
                    continue;
                }
                // Only groups 2 and 0x28 are decoded as text, at most 64 bytes, with NUL and space
                // padding trimmed.
                string text = group == 2 || group == 0x28 ? Encoding.ASCII.GetString(data, pos, (int)Math.Min(length, 64)).Trim('\0', ' ') : string.Empty;
                if (group == 2 && element == 0x10)
                {
                    // Implicit VR little endian (1.2.840.10008.1.2) switches later elements to
                    // implicit parsing; the JPEG-family .4 syntaxes and RLE (.5) are refused.
                    explicitVR = text != "1.2.840.10008.1.2";
                    if (text.StartsWith("1.2.840.10008.1.2.4") || text == "1.2.840.10008.1.2.5")
                        throw new NotSupportedException("Compressed pixel data is not supported.");
                }
                else if (group == 0x28 && element == 0x2) samples = BitConverter.ToUInt16(data, pos);
                else if (group == 0x28 && element == 0x4) invert = text == "MONOCHROME1";
                else if (group == 0x28 && element == 0x10) rows = BitConverter.ToUInt16(data, pos);
                else if (group == 0x28 && element == 0x11) cols = BitConverter.ToUInt16(data, pos);
                else if (group == 0x28 && element == 0x100) bits = BitConverter.ToUInt16(data, pos);
                else if (group == 0x28 && element == 0x103) signed = BitConverter.ToUInt16(data, pos);
                else if (group == 0x28 && element == 0x1050) center = ParseFirst(text);
                else if (group == 0x28 && element == 0x1051) width = ParseFirst(text);
                else if (group == 0x28 && element == 0x1052) intercept = ParseFirst(text);
                else if (group == 0x28 && element == 0x1053) slope = ParseFirst(text);
                else if (group == 0x7FE0 && element == 0x10) pixelPos = pos;
                pos += (int)length;
            }
            if (pixelPos < 0 || rows == 0 || cols == 0)
                throw new InvalidDataException("No image found in the file.");

            int count = rows * cols;
            double[] values = new double[count * samples];
            for (int i = 0; i < values.Length; i++)
            {
                // Bits allocated of 8 reads one byte per value; any other value reads 16-bit
                // words, signed when pixel representation is 1.
                if (bits == 8)
                    values[i] = data[pixelPos + i];
                else
                    values[i] = signed == 1 ? (double)BitConverter.ToInt16(data, pixelPos + i * 2) : BitConverter.ToUInt16(data, pixelPos + i * 2);
                // Applies the rescale: a stored 1024 with slope 1 and intercept -1024 becomes 0.
                values[i] = values[i] * slope + intercept;
            }
            // Without a usable window, the value range is used: values 100 to 300 give center 200
            // and width 200, and a flat image gets width 1 so the division below never divides by
            // 0.
            if (double.IsNaN(center) || double.IsNaN(width) || width <= 0)
            {
                double min = double.MaxValue, max = double.MinValue;
                foreach (double v in values) { min = Math.Min(min, v); max = Math.Max(max, v); }
                center = (min + max) / 2;
                width = Math.Max(max - min, 1);
            }

            Bitmap bitmap = new Bitmap(cols, rows, PixelFormat.Format24bppRgb);
            BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, cols, rows), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] pixels = new byte[bmpData.Stride * rows];
            for (int y = 0; y < rows; y++)
                for (int x = 0; x < cols; x++)
                    for (int c = 0; c < 3; c++)
                    {
                        // Bitmap bytes run blue, green, red, so for RGB channel c takes sample 2 -
                        // c; grayscale copies its one sample to all three.
                        double v = values[(y * cols + x) * samples + (samples == 3 ? 2 - c : 0)];
                        // RGB values pass through unwindowed. Grayscale maps center - width/2 to 0
                        // and center + width/2 to 255, clamped: with center 40 and width 400, a
                        // value of 40 gives 127.5, stored as 127.
                        double g = samples == 3 ? v : Math.Max(0, Math.Min(255, (v - (center - width / 2)) * 255 / width));
                        pixels[y * bmpData.Stride + x * 3 + c] = (byte)(invert ? 255 - g : g);
                    }
            Marshal.Copy(pixels, 0, bmpData.Scan0, pixels.Length);
            bitmap.UnlockBits(bmpData);
            return bitmap;
        }

        private static double ParseFirst(string text)
        {
            double value;
            // Multi-valued strings separate values with a backslash, and only the first is kept.
            // Invariant culture reads '.' as the decimal point, and unparsable text gives NaN,
            // which for center or width falls back to the value-range window.
            return double.TryParse(text.Split('\\')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
        }
    }
}
