/*
 * Extension helpers for a DocX document that replace occurrences of a text with a picture built
 * from image bytes, turn bytes into a picture, and add rows to a table. The replace method walks
 * the paragraphs in order, builds a fresh picture for every match, and stops once count
 * replacements have been made.
 */
using Novacode;
using System;
using System.Collections.Generic;

namespace GarreNia
{
    public static class DocXExtender
    {
        public static void ecReplaceTextWithImage(this DocX document, string value, byte[] bytes, int count)
        {
            if (bytes == null)
                throw new ArgumentNullException("bytes[] expected");

            int findCount = 0;

            foreach (Paragraph paragraph in document.Paragraphs)
            {
                List<int> ResultList = paragraph.FindAll(value);
                if (ResultList.Count > 0)
                {
                    // A count of zero or less means replace every match; a positive count trims
                    // each paragraph's matches to the number still to be replaced.
                    if (count > 0)
                    {
                        if (ResultList.Count > count - findCount)
                        {
                            // For example, with count 3, findCount 1 and four matches, this keeps
                            // the first two and removes the last two.
                            ResultList.RemoveRange(count - findCount, ResultList.Count - (count - findCount));
                        }
                    }

                    // Later matches are handled first, so removing text at a later position leaves
                    // the indices of earlier matches unchanged.
                    ResultList.Reverse();
                    foreach (int Index in ResultList)
                    {
                        findCount++;
                        // The picture goes in just after the matched text, and then the match is
                        // removed, which leaves the picture where the text was.
                        paragraph.InsertPicture(ecConvertByteToPicture(document, bytes), Index + value.Length);
                        paragraph.RemoveText(Index, value.Length, false);
                        // findCount is at least 1 here, so a count of zero or less never returns
                        // early.
                        if (findCount == count) { return; }
                    }
                }
            }
        }

        public static Novacode.Picture ecConvertByteToPicture(DocX document, byte[] bytes)
        {
            try
            {
                Novacode.Image image = document.AddImage(bytes.ecToStream());
                Novacode.Picture picture = image.CreatePicture();
                return picture;
            }
            catch
            {

                throw new ArgumentNullException("unable to converte byte[] to picture ");
            }
        }

        public static void ecAddTableRow(Table tb, int numberOfRows = 1)
        {
            int i = 0;
            // A numberOfRows of zero or less adds no rows.
            while (i < numberOfRows)
            {
                i++;
                Row newRow = tb.InsertRow();
                tb.Rows.Add(newRow);
            }
        }
    }
}
