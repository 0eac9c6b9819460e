// Replacement for the Novacode DocX library (namespace Novacode; not served), written over DocumentFormat.OpenXml
// 3.5.1 with the members the program calls: load a .docx from a stream, replace and find text (across runs),
// tables found by caption/description with rows inserted, copied and removed, cells' paragraphs and borders,
// pictures added to paragraphs, save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Novacode
{
    public class DocX : IDisposable
    {
        private readonly MemoryStream m_Content;
        private WordprocessingDocument m_Doc;
        private uint m_NextPictureId = 1000;

        private DocX(MemoryStream content)
        {
            m_Content = content;
            m_Doc = WordprocessingDocument.Open(content, true);
        }

        public static DocX Load(Stream stream)
        {
            MemoryStream content = new MemoryStream();
            stream.CopyTo(content);
            content.Position = 0;
            return new DocX(content);
        }

        internal MainDocumentPart Main { get { return m_Doc.MainDocumentPart; } }
        private W.Body Body { get { return Main.Document.Body; } }

        /// <summary>The body's paragraphs, including those inside tables.</summary>
        public List<Paragraph> Paragraphs
        {
            get { return Body.Descendants<W.Paragraph>().Select(p => new Paragraph(this, p)).ToList(); }
        }

        public List<Table> Tables
        {
            get { return Body.Descendants<W.Table>().Select(t => new Table(this, t)).ToList(); }
        }

        /// <summary>Every paragraph of the body, headers and footers.</summary>
        private IEnumerable<Paragraph> AllParagraphs()
        {
            IEnumerable<W.Paragraph> ps = Body.Descendants<W.Paragraph>();
            foreach (HeaderPart h in Main.HeaderParts) ps = ps.Concat(h.Header.Descendants<W.Paragraph>());
            foreach (FooterPart f in Main.FooterParts) ps = ps.Concat(f.Footer.Descendants<W.Paragraph>());
            return ps.ToList().Select(p => new Paragraph(this, p));
        }

        /// <summary>Replaces each occurrence of the literal text searchValue (RegexOptions such as IgnoreCase apply).</summary>
        public void ReplaceText(string searchValue, string newValue, bool trackChanges = false, RegexOptions options = RegexOptions.None)
        {
            // trackChanges is ignored: text is replaced outright. DocX records the change as a
            // tracked insertion and deletion when trackChanges is true.
            foreach (Paragraph p in AllParagraphs()) p.ReplaceText(searchValue, newValue, trackChanges, options);
        }

        /// <summary>Start offsets, within their paragraphs, of every occurrence of str in the body.</summary>
        public List<int> FindAll(string str)
        {
            List<int> found = new List<int>();
            foreach (Paragraph p in Paragraphs) found.AddRange(p.FindAll(str));
            return found;
        }

        public Image AddImage(Stream stream)
        {
            MemoryStream bytes = new MemoryStream();
            stream.CopyTo(bytes);
            return new Image(this, bytes.ToArray());
        }

        public Image AddImage(string filename)
        {
            return new Image(this, File.ReadAllBytes(filename));
        }

        public Paragraph InsertParagraph()
        {
            W.Paragraph p = new W.Paragraph();
            W.SectionProperties sect = Body.GetFirstChild<W.SectionProperties>();
            if (sect != null) Body.InsertBefore(p, sect); else Body.Append(p);
            return new Paragraph(this, p);
        }

        internal uint NextPictureId() { return m_NextPictureId++; }

        public void SaveAs(string filename)
        {
            m_Doc.Save();
            m_Doc.Dispose();
            File.WriteAllBytes(filename, m_Content.ToArray());
            m_Doc = WordprocessingDocument.Open(m_Content, true);
        }

        public void Dispose()
        {
            if (m_Doc != null) m_Doc.Dispose();
            m_Doc = null;
        }
    }

    public class Paragraph
    {
        private readonly DocX m_Document;
        internal readonly W.Paragraph Xml;

        internal Paragraph(DocX document, W.Paragraph xml)
        {
            m_Document = document;
            Xml = xml;
        }

        /// <summary>The paragraph's own text nodes (not those of text boxes nested in it).</summary>
        private List<W.Text> Texts()
        {
            return Xml.Descendants<W.Text>().Where(t => t.Ancestors<W.Paragraph>().First() == Xml).ToList();
        }

        public string Text
        {
            get { return string.Concat(Texts().Select(t => t.Text)); }
        }

        public Paragraph Append(string text)
        {
            // The new run copies the last run's formatting, whereas DocX's Append adds the text
            // unformatted.
            W.Run run = new W.Run(new W.Text(text ?? "") { Space = SpaceProcessingModeValues.Preserve });
            W.RunProperties rPr = LastRunProperties();
            if (rPr != null) run.PrependChild(rPr.CloneNode(true));
            Xml.Append(run);
            return this;
        }

        private W.RunProperties LastRunProperties()
        {
            W.Run last = Xml.Elements<W.Run>().LastOrDefault();
            return last == null ? null : last.RunProperties;
        }

        public Paragraph AppendPicture(Picture picture)
        {
            if (picture != null) Xml.Append(picture.NewRun());
            return this;
        }

        public void Remove(bool trackChanges)
        {
            // The paragraph is deleted outright whatever trackChanges is. DocX marks a tracked
            // deletion when it is true.
            Xml.Remove();
        }

        public List<int> FindAll(string str)
        {
            List<int> found = new List<int>();
            if (string.IsNullOrEmpty(str)) return found;
            string text = Text;
            for (int i = text.IndexOf(str, StringComparison.Ordinal); i >= 0; i = text.IndexOf(str, i + str.Length, StringComparison.Ordinal))
                found.Add(i);
            return found;
        }

        public void ReplaceText(string searchValue, string newValue, bool trackChanges = false, RegexOptions options = RegexOptions.None)
        {
            newValue = newValue ?? "";
            if (string.IsNullOrEmpty(searchValue))
            {
                // An empty search text stands for an empty paragraph: it receives the new text.
                if (Text.Length == 0 && newValue.Length > 0) Append(newValue);
                return;
            }
            MatchCollection matches = Regex.Matches(Text, Regex.Escape(searchValue), options);
            for (int m = matches.Count - 1; m >= 0; m--)
                Splice(matches[m].Index, matches[m].Length, newValue);
        }

        /// <summary>Removes count characters at index and puts text in their place, keeping the formatting of the run where the match starts.</summary>
        private void Splice(int index, int count, string text)
        {
            int offset = 0, end = index + count;
            bool placed = false;
            foreach (W.Text t in Texts())
            {
                string s = t.Text;
                int start = offset;
                offset += s.Length;
                if (start >= end || offset <= index) continue;
                int from = Math.Max(index - start, 0), to = Math.Min(end - start, s.Length);
                t.Text = s.Substring(0, from) + (placed ? "" : text) + s.Substring(to);
                t.Space = SpaceProcessingModeValues.Preserve;
                placed = true;
            }
        }

        public void RemoveText(int index, int count, bool trackChanges = false)
        {
            // trackChanges is ignored: the characters are deleted outright rather than marked as a
            // tracked deletion.
            Splice(index, count, "");
        }

        /// <summary>Puts the picture at character position index, splitting the run there.</summary>
        public void InsertPicture(Picture picture, int index)
        {
            int offset = 0;
            foreach (W.Text t in Texts())
            {
                int len = t.Text.Length;
                if (index <= offset + len)
                {
                    W.Run run = t.Ancestors<W.Run>().First();
                    int cut = index - offset;
                    W.Run after = (W.Run)run.CloneNode(true);
                    // The run keeps everything up to the text node's cut; the copy keeps the rest.
                    List<OpenXmlElement> mine = run.ChildElements.ToList(), theirs = after.ChildElements.ToList();
                    int pos = mine.IndexOf(t);
                    for (int i = 0; i < mine.Count; i++)
                    {
                        if (mine[i] is W.RunProperties) continue;
                        if (i > pos) mine[i].Remove();
                        if (i < pos) theirs[i].Remove();
                    }
                    t.Text = t.Text.Substring(0, cut);
                    t.Space = SpaceProcessingModeValues.Preserve;
                    W.Text rest = (W.Text)theirs[pos];
                    rest.Text = rest.Text.Substring(cut);
                    rest.Space = SpaceProcessingModeValues.Preserve;
                    run.InsertAfterSelf(after);
                    run.InsertAfterSelf(picture.NewRun());
                    return;
                }
                offset += len;
            }
            AppendPicture(picture);
        }
    }

    public class Table
    {
        private readonly DocX m_Document;
        private readonly W.Table m_Xml;

        internal Table(DocX document, W.Table xml)
        {
            m_Document = document;
            m_Xml = xml;
        }

        private W.TableProperties Properties { get { return m_Xml.GetFirstChild<W.TableProperties>(); } }

        public string TableCaption
        {
            get { var p = Properties; var c = p == null ? null : p.GetFirstChild<W.TableCaption>(); return c == null ? null : (string)c.Val; }
        }

        public string TableDescription
        {
            get { var p = Properties; var d = p == null ? null : p.GetFirstChild<W.TableDescription>(); return d == null ? null : (string)d.Val; }
        }

        private List<W.TableRow> RowXml() { return m_Xml.Elements<W.TableRow>().ToList(); }

        public int RowCount { get { return RowXml().Count; } }

        public int ColumnCount
        {
            get
            {
                W.TableGrid grid = m_Xml.GetFirstChild<W.TableGrid>();
                int n = grid == null ? 0 : grid.Elements<W.GridColumn>().Count();
                return n > 0 ? n : RowXml().Select(r => r.Elements<W.TableCell>().Count()).DefaultIfEmpty(0).Max();
            }
        }

        /// <summary>A new list of the table's rows each time.</summary>
        public List<Row> Rows { get { return RowXml().Select(r => new Row(m_Document, r)).ToList(); } }

        /// <summary>Appends an empty row of ColumnCount cells.</summary>
        public Row InsertRow() { return InsertRow(RowCount); }

        /// <summary>Inserts an empty row of ColumnCount cells at index.</summary>
        public Row InsertRow(int index)
        {
            W.TableRow row = new W.TableRow();
            W.TableGrid grid = m_Xml.GetFirstChild<W.TableGrid>();
            List<W.GridColumn> cols = grid == null ? new List<W.GridColumn>() : grid.Elements<W.GridColumn>().ToList();
            for (int c = 0; c < ColumnCount; c++)
            {
                W.TableCell cell = new W.TableCell();
                if (c < cols.Count && cols[c].Width != null)
                    cell.Append(new W.TableCellProperties(new W.TableCellWidth { Width = cols[c].Width.Value, Type = W.TableWidthUnitValues.Dxa }));
                cell.Append(new W.Paragraph());
                row.Append(cell);
            }
            return Place(row, index);
        }

        /// <summary>Inserts a copy of row (formatting and text) at index.</summary>
        public Row InsertRow(Row row, int index)
        {
            return Place((W.TableRow)row.Xml.CloneNode(true), index);
        }

        private Row Place(W.TableRow row, int index)
        {
            List<W.TableRow> rows = RowXml();
            if (index < 0 || index > rows.Count) throw new ArgumentOutOfRangeException("index");
            if (index == rows.Count)
            {
                if (rows.Count > 0) rows[rows.Count - 1].InsertAfterSelf(row); else m_Xml.Append(row);
            }
            else rows[index].InsertBeforeSelf(row);
            return new Row(m_Document, row);
        }

        public void RemoveRow(int index)
        {
            RowXml()[index].Remove();
        }
    }

    public class Row
    {
        private readonly DocX m_Document;
        internal readonly W.TableRow Xml;

        internal Row(DocX document, W.TableRow xml)
        {
            m_Document = document;
            Xml = xml;
        }

        public List<Cell> Cells { get { return Xml.Elements<W.TableCell>().Select(c => new Cell(m_Document, c)).ToList(); } }
    }

    public class Cell
    {
        private readonly DocX m_Document;
        private readonly W.TableCell m_Xml;

        internal Cell(DocX document, W.TableCell xml)
        {
            m_Document = document;
            m_Xml = xml;
        }

        public List<Paragraph> Paragraphs
        {
            get { return m_Xml.Elements<W.Paragraph>().Select(p => new Paragraph(m_Document, p)).ToList(); }
        }

        public void SetBorder(TableCellBorderType borderType, Border border)
        {
            W.TableCellProperties props = m_Xml.GetFirstChild<W.TableCellProperties>();
            if (props == null) props = m_Xml.PrependChild(new W.TableCellProperties());
            W.TableCellBorders borders = props.GetFirstChild<W.TableCellBorders>();
            if (borders == null) borders = props.AppendChild(new W.TableCellBorders());
            W.BorderType b;
            switch (borderType)
            {
                case TableCellBorderType.Top: b = borders.TopBorder ?? (borders.TopBorder = new W.TopBorder()); break;
                case TableCellBorderType.Left: b = borders.LeftBorder ?? (borders.LeftBorder = new W.LeftBorder()); break;
                case TableCellBorderType.Right: b = borders.RightBorder ?? (borders.RightBorder = new W.RightBorder()); break;
                default: b = borders.BottomBorder ?? (borders.BottomBorder = new W.BottomBorder()); break;
            }
            b.Val = border.Value();
            b.Size = (UInt32Value)(uint)border.Size;
            // Space and colour are fixed at 0 and auto here. DocX's Border carries its own Space
            // and Color settings.
            b.Space = 0U;
            b.Color = "auto";
        }
    }

    public enum TableCellBorderType { Top, Bottom, Left, Right }

    public enum BorderStyle { Tcbs_none, Tcbs_single, Tcbs_thick, Tcbs_double, Tcbs_dotted, Tcbs_dashed, Tcbs_dotDash, Tcbs_dotDotDash, Tcbs_dashSmallGap, Tcbs_nil }

    /// <summary>Border widths in eighths of a point.</summary>
    public enum BorderSize { one = 2, five = 12 }

    public class Border
    {
        public Border()
        {
            Tcbs = BorderStyle.Tcbs_single;
            Size = BorderSize.one;
        }

        public BorderStyle Tcbs { get; set; }
        public BorderSize Size { get; set; }

        internal W.BorderValues Value()
        {
            switch (Tcbs)
            {
                case BorderStyle.Tcbs_none: return W.BorderValues.None;
                case BorderStyle.Tcbs_nil: return W.BorderValues.Nil;
                case BorderStyle.Tcbs_thick: return W.BorderValues.Thick;
                case BorderStyle.Tcbs_double: return W.BorderValues.Double;
                case BorderStyle.Tcbs_dotted: return W.BorderValues.Dotted;
                case BorderStyle.Tcbs_dashed: return W.BorderValues.Dashed;
                case BorderStyle.Tcbs_dotDash: return W.BorderValues.DotDash;
                case BorderStyle.Tcbs_dotDotDash: return W.BorderValues.DotDotDash;
                case BorderStyle.Tcbs_dashSmallGap: return W.BorderValues.DashSmallGap;
                default: return W.BorderValues.Single;
            }
        }
    }

    /// <summary>An image stored in the document's package.</summary>
    public class Image
    {
        private readonly DocX m_Document;
        internal readonly string RelationshipId;
        internal readonly int Width, Height;

        internal Image(DocX document, byte[] bytes)
        {
            m_Document = document;
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(bytes)))
            {
                Width = img.Width;
                Height = img.Height;
            }
            ImagePart part = document.Main.AddImagePart(ImageType(bytes));
            using (MemoryStream ms = new MemoryStream(bytes)) part.FeedData(ms);
            RelationshipId = document.Main.GetIdOfPart(part);
        }

        private static PartTypeInfo ImageType(byte[] b)
        {
            if (b.Length > 3 && b[0] == 0x89 && b[1] == 'P') return ImagePartType.Png;
            if (b.Length > 2 && b[0] == 0xFF && b[1] == 0xD8) return ImagePartType.Jpeg;
            if (b.Length > 2 && b[0] == 'G' && b[1] == 'I') return ImagePartType.Gif;
            if (b.Length > 2 && b[0] == 'B' && b[1] == 'M') return ImagePartType.Bmp;
            if (b.Length > 2 && (b[0] == 'I' || b[0] == 'M') && b[1] == b[0]) return ImagePartType.Tiff;
            throw new ArgumentException("Unknown image format.");
        }

        public Picture CreatePicture()
        {
            return new Picture(m_Document, this);
        }
    }

    /// <summary>A view of an Image placed in text: size in pixels (at 96 dpi), horizontal flip, rotation in degrees.</summary>
    public class Picture
    {
        private readonly DocX m_Document;
        private readonly Image m_Image;

        internal Picture(DocX document, Image image)
        {
            m_Document = document;
            m_Image = image;
            Width = image.Width;
            Height = image.Height;
        }

        /// <summary>
        /// Width and Height are private here and fixed at the image's pixel size, so a picture
        /// always shows at that size. DocX's Picture lets callers set them.
        /// </summary>
        private int Width { get; set; }
        private int Height { get; set; }
        public bool FlipHorizontal { get; set; }
        public uint Rotation { get; set; }

        internal W.Run NewRun()
        {
            const long emuPerPixel = 9525;
            long cx = Width * emuPerPixel, cy = Height * emuPerPixel;
            uint id = m_Document.NextPictureId();
            string name = "Picture " + id;
            A.Transform2D xfrm = new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = cx, Cy = cy });
            if (FlipHorizontal) xfrm.HorizontalFlip = true;
            if (Rotation != 0) xfrm.Rotation = (int)(Rotation % 360 * 60000);
            PIC.Picture pic = new PIC.Picture(
                new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = 0U, Name = name }, new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(new A.Blip { Embed = m_Image.RelationshipId }, new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(xfrm, new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }));
            DW.Inline inline = new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.EffectExtent { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                new DW.DocProperties { Id = id, Name = name },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                new A.Graphic(new A.GraphicData(pic) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U };
            return new W.Run(new W.Drawing(inline));
        }
    }
}
