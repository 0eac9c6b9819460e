// Stand-in for Word reached through COM (Microsoft.Office.Interop.Word), which Mono cannot host: a COM-less
// "Word.Application" ([ProgId], so GetTypeFromProgID/CreateObject find it) whose documents are .docx files edited with
// DocumentFormat.OpenXml. Text boxes (Shapes) can be read and rewritten and the document saved; saving as PDF hands on
// to `libreoffice --headless` where it is installed; mail-merge data sources need Word and say so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Wps = DocumentFormat.OpenXml.Office2010.Word.DrawingShape;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatPDF = 17 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1 }

    [ComVisible(true)]
    [ProgId("Word.Application")]
    public class Application
    {
        public Application() { Documents = new Documents(); }
        public Documents Documents { get; private set; }
        /// <summary>
        /// Visible and ScreenUpdating only store their value in this stub; in Word they show the
        /// application window and hold back screen redraws.
        /// </summary>
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            foreach (Document d in Documents.Open_.ToArray()) d.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
        }
    }

    public class Documents
    {
        internal readonly List<Document> Open_ = new List<Document>();

        /// <summary>
        /// Only FileName is used here and every other argument, ReadOnly and the passwords among
        /// them, is ignored; a missing file gives FileNotFoundException rather than Word's
        /// COMException.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            Document d = new Document(this, Convert.ToString(FileName));
            Open_.Add(d);
            return d;
        }
    }

    public class Document
    {
        private readonly Documents m_Owner;
        private readonly MemoryStream m_Content = new MemoryStream();
        private WordprocessingDocument m_Doc;
        private string m_Path;

        internal Document(Documents owner, string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("Document not found: " + path, path);
            m_Owner = owner;
            m_Path = path;
            byte[] bytes = File.ReadAllBytes(path);
            m_Content.Write(bytes, 0, bytes.Length);
            m_Doc = WordprocessingDocument.Open(m_Content, true);
            MailMerge = new MailMerge();
        }

        public MailMerge MailMerge { get; private set; }

        /// <summary>The document's text boxes (DrawingML shapes carrying text).</summary>
        public IEnumerable Shapes
        {
            get
            {
                List<Shape> list = new List<Shape>();
                // Only shapes carrying a text box are listed in this stub, whereas Word's Shapes
                // also holds other floating drawing objects such as pictures.
                foreach (Wps.WordprocessingShape wsp in m_Doc.MainDocumentPart.Document.Descendants<Wps.WordprocessingShape>())
                {
                    Wps.TextBoxInfo2 box = wsp.GetFirstChild<Wps.TextBoxInfo2>();
                    if (box == null) continue;
                    var docPr = wsp.Ancestors<DocumentFormat.OpenXml.Drawing.Wordprocessing.Anchor>().Select(a => a.GetFirstChild<DocumentFormat.OpenXml.Drawing.Wordprocessing.DocProperties>())
                        .Concat(wsp.Ancestors<DocumentFormat.OpenXml.Drawing.Wordprocessing.Inline>().Select(a => a.DocProperties)).FirstOrDefault();
                    list.Add(new Shape(docPr == null ? "" : (string)docPr.Name, box.TextBoxContent));
                }
                return list;
            }
        }

        /// <summary>
        /// Does nothing in this stub; in Word it activates the document's window.
        /// </summary>
        public void Activate() { }

        public void Save()
        {
            Write(m_Path);
        }

        public void SaveAs(object FileName)
        {
            object missing = Type.Missing;
            SaveAs(ref FileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            string target = Convert.ToString(FileName);
            if (FileFormat is WdSaveFormat && (WdSaveFormat)FileFormat == WdSaveFormat.wdFormatPDF)
            {
                string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(temp);
                string docx = Path.Combine(temp, Path.GetFileNameWithoutExtension(target) + ".docx");
                Write(docx);
                Microsoft.Office.Interop.Excel.OfficeConverter.ToPdf(docx, target);
                return;
            }
            Write(target);
            m_Path = target;
        }

        private void Write(string path)
        {
            m_Doc.Save();
            m_Doc.Dispose();
            File.WriteAllBytes(path, m_Content.ToArray());
            m_Doc = WordprocessingDocument.Open(m_Content, true);
        }

        public void Close()
        {
            object missing = Type.Missing;
            Close(ref missing, ref missing, ref missing);
        }

        /// <summary>
        /// Without wdSaveChanges this stub drops any changes silently, while Word, given no
        /// SaveChanges value, prompts the user to save.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (!m_Owner.Open_.Contains(this)) return;
            if (SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges) Save();
            m_Doc.Dispose();
            m_Owner.Open_.Remove(this);
        }
    }

    public class MailMerge
    {
        public void OpenDataSource(string Name, ref object Format, ref object ConfirmConversions, ref object ReadOnly, ref object LinkToSource,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Connection, ref object SQLStatement, ref object SQLStatement1, ref object OpenExclusive, ref object SubType)
        {
            // Always throws in this stub; Word opens the named data source.
            throw new NotSupportedException("A mail-merge data source (" + Name + ") needs Word, which is not here.");
        }
    }

    public class Shape
    {
        internal Shape(string name, W.TextBoxContent content)
        {
            Name = name;
            TextFrame = new TextFrame(content);
        }

        public string Name { get; set; }
        public TextFrame TextFrame { get; private set; }
    }

    public class TextFrame
    {
        internal TextFrame(W.TextBoxContent content) { ContainingRange = new Range(content); }
        public Range ContainingRange { get; private set; }
    }

    public class Range
    {
        private readonly W.TextBoxContent m_Content;
        internal Range(W.TextBoxContent content) { m_Content = content; }

        /// <summary>The text box's text; setting it leaves one paragraph (the first one's formatting) with the new text.</summary>
        public string Text
        {
            get { return string.Join("\r", m_Content.Elements<W.Paragraph>().Select(p => p.InnerText)); }
            // A value holding "\r" stays one run in one paragraph in this stub, where Word would
            // split it into separate paragraphs.
            set
            {
                W.Paragraph first = m_Content.Elements<W.Paragraph>().FirstOrDefault();
                W.ParagraphProperties pPr = first == null ? null : first.ParagraphProperties;
                W.RunProperties rPr = first == null ? null : first.Descendants<W.RunProperties>().FirstOrDefault();
                m_Content.RemoveAllChildren<W.Paragraph>();
                W.Paragraph p = new W.Paragraph();
                if (pPr != null) p.Append(pPr.CloneNode(true));
                W.Run run = new W.Run();
                if (rPr != null) run.Append(rPr.CloneNode(true));
                run.Append(new W.Text(value ?? "") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve });
                p.Append(run);
                m_Content.Append(p);
            }
        }
    }
}
