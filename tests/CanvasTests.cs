/*
 * Checks the canvas control's geometry model, its items' hit tests, a segment distance helper and
 * the viewer form end to end. The model tests build items directly and check keys, positions,
 * selection and bounding boxes. The save tests write a picture to a fresh temporary folder, draw
 * items over it and read the saved pixels back. The viewer test drives the form as a user would,
 * through its toolbar buttons and its mouse and key handlers reached by reflection. It then reads
 * the item back from the XML file the viewer wrote and reopens that file in a new viewer.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CanvasControl;
using Xunit;

namespace GarreNia.Tests
{
    public class CanvasTests
    {
        [Fact]
        public void BoundingBoxCoversItemsAndPicture()
        {
            var model = new CanvasGeomModel();
            // An empty model reports an all-zero rectangle rather than failing.
            Assert.Equal(new RectangleF(0, 0, 0, 0), model.BoundingBox());
            model.Add(new RectCanvasItem(10, 20, 30, 40));
            model.Add(new LineCanvasItem(-5, 5, 15, 70));
            // The rectangle spans x 10 to 40 and y 20 to 60, and the line spans x -5 to 15 and y 5
            // to 70, so the union is x -5 to 40 (width 45) and y 5 to 70 (height 65).
            Assert.Equal(new RectangleF(-5, 5, 45, 65), model.BoundingBox());
            model.LoadImage(new Bitmap(100, 50));
            // A loaded 100 by 50 picture counts from the origin: x now reaches 100 (width 105 from
            // -5) and y starts at 0 (height 70).
            Assert.Equal(new RectangleF(-5, 0, 105, 70), model.BoundingBox());
        }

        [Fact]
        public void SelectionDeleteAndMoveUseKeysAndPositions()
        {
            var model = new CanvasGeomModel();
            var items = new CanvasItem[4];
            // Add returns the new item's key, which equals its position here because nothing has
            // been removed yet.
            for (int i = 0; i < 4; i++) Assert.Equal(i, model.Add(items[i] = new RectCanvasItem(i * 10, 0, 5, 5)));
            items[1].select(true);
            items[3].select(true);
            // GetSelected gives the keys of the selected items, here the second and fourth.
            Assert.Equal(new[] { 1, 3 }, model.GetSelected());
            model.moveBySelected(2, 3);
            // Only selected items move: the fourth goes from (30, 0) to (32, 3), while the first
            // stays at y 0.
            Assert.Equal(new PointF(32, 3), new PointF(items[3].X(), items[3].Y()));
            Assert.Equal(0f, items[0].Y());
            model.DeleteSelected();
            Assert.Equal(2, model.Count);
            // after the delete, position 1 holds key 2
            Assert.Equal(2, model.GetKey(1));
            // GetByIndex takes a position and GetItem takes a key, and both reach the same
            // surviving item.
            Assert.Same(items[2], model.GetByIndex(1));
            Assert.Same(items[2], model.GetItem(2));
            // Keys are not reused after a delete: the next key follows the highest one handed out
            // (3), not the count (2).
            Assert.Equal(4, model.Add(new RectCanvasItem(0, 0, 1, 1)));
        }

        [Fact]
        public void ClearItemEmptiesAndResetsKeysOnlyWithHandler()
        {
            var model = new CanvasGeomModel();
            model.Add(new RectCanvasItem(0, 0, 1, 1));
            model.Add(new RectCanvasItem(0, 0, 1, 1));
            model.ClearItem();
            Assert.Equal(0, model.Count);
            // With no ModelChangedEvent subscriber the items go but the key counter does not
            // restart, so the next key is 2.
            Assert.Equal(2, model.Add(new RectCanvasItem(0, 0, 1, 1)));
            int events = 0;
            model.ModelChangedEvent += (s, e) => events++;
            model.ClearItem();
            // With a subscriber, one clear raises exactly one event.
            Assert.Equal(1, events);
            // After that clear, keys start again at 0.
            Assert.Equal(0, model.Add(new RectCanvasItem(0, 0, 1, 1)));
        }

        [Fact]
        public void SaveToFileDrawsItemsInFormatOfExtension()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // The background picture is plain white, so any other colour in the output comes
                // from the items.
                string picture = Path.Combine(dir, "picture.png");
                using (var bmp = new Bitmap(60, 40))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(Color.White);
                    bmp.Save(picture, ImageFormat.Png);
                }
                var model = new CanvasGeomModel();
                model.LoadImage(picture);
                var rect = new RectCanvasItem(10, 10, 20, 15, true, false);
                rect.Icolor = Color.Red;
                model.Add(rect);
                // a text item made without a colour is drawn in the item colour
                model.Add(new TextCanvasItem("MMM", 32, 0));
                string png = Path.Combine(dir, "out.png"), other = Path.Combine(dir, "out.xyz");
                model.SaveToFile(png);
                model.SaveToFile(other);
                using (var saved = new Bitmap(png))
                {
                    Assert.Equal(ImageFormat.Png, saved.RawFormat);
                    // The output has the picture's size, not the size of the items' bounding box.
                    Assert.Equal(new Size(60, 40), saved.Size);
                    // Pixel (20, 17) is inside the rectangle's area (x 10 to 30, y 10 to 25), so
                    // red there means the rectangle is filled with its item colour, not just
                    // outlined.
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(20, 17).ToArgb());
                    // (50, 35) lies outside every item and keeps the picture's white.
                    Assert.Equal(Color.White.ToArgb(), saved.GetPixel(50, 35).ToArgb());
                    bool textDrawn = false;
                    // Glyph pixels are not fixed here, so any non-white pixel in the band from x
                    // 32 rightwards and above y 10 counts as drawn text.
                    for (int x = 32; x < 60; x++)
                        for (int y = 0; y < 10; y++)
                            textDrawn |= saved.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                    Assert.True(textDrawn);
                }
                // An extension with no known image format is saved as BMP.
                using (var saved = new Bitmap(other)) Assert.Equal(ImageFormat.Bmp, saved.RawFormat);
            }
            finally
            {
                // Removes the whole folder, with the picture and both outputs, even when an
                // assertion has failed.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HitTestsOfItems()
        {
            var rect = new RectCanvasItem(10, 10, 100, 100);
            // The rectangle's left edge is x 10, so (12, 50) is 2 away, inside the tolerance of 3.
            Assert.True(rect.isCloseToPoint(new PointF(12, 50), 3));
            // The bottom edge is y 110, which is 1 away from (60, 111).
            Assert.True(rect.isCloseToPoint(new PointF(60, 111), 3));
            // A point inside the rectangle but 50 from every edge misses, so only the outline is a
            // hit, not the area.
            Assert.False(rect.isCloseToPoint(new PointF(60, 60), 3));

            var line = new LineCanvasItem(0, 0, 100, 0);
            // (90, 6) is 6 from the segment, inside the tolerance of 7.
            Assert.True(line.isCloseToPoint(new PointF(90, 6), 7));
            // (108, 0) lies on the line's extension but 8 past its end, so the distance is
            // measured to the segment, not to the infinite line.
            Assert.False(line.isCloseToPoint(new PointF(108, 0), 7));

            var points = new ArrayList { new PointF(0, 0), new PointF(100, 0), new PointF(100, 100) };
            var poly = new PolyCanvasItem(points);
            // (98, 50) is 2 from the edge between (100, 0) and (100, 100).
            Assert.True(poly.isCloseToPoint(new PointF(98, 50), 3));
            // the edge from the last point back to the first is not tested
            Assert.False(poly.isCloseToPoint(new PointF(50, 50), 3));

            var text = new TextCanvasItem("abc", 5, 5);
            // A point just right of and below the text's start (5, 5) hits; a point 25 further
            // away in both directions does not.
            Assert.True(text.isCloseToPoint(new PointF(15, 10), 1));
            Assert.False(text.isCloseToPoint(new PointF(30, 30), 1));
        }

        [Fact]
        public void SegmentToPointDistanceOnItsBranches()
        {
            var s0 = new PointF(0, 0);
            var s1 = new PointF(10, 0);
            // nearest point is an end
            Assert.Equal(4.0, Geom.segmentToPointSqrDist(s0, s1, new PointF(12, 0)), 6);
            // Before the start the nearest point is (0, 0): 3 squared plus 4 squared.
            Assert.Equal(9.0 + 16.0, Geom.segmentToPointSqrDist(s0, s1, new PointF(-3, 4)), 6);
            // perpendicular foot inside the segment, nearer to either end
            Assert.Equal(16.0, Geom.segmentToPointSqrDist(s0, s1, new PointF(9, 4)), 6);
            Assert.Equal(16.0, Geom.segmentToPointSqrDist(s0, s1, new PointF(1, 4)), 6);
        }

        [Fact]
        public void CanvasViewerSavesTheEditedItemAndShowsItWhenReopened()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // a GIF is an indexed picture, which Graphics cannot draw on directly
                string picture = Path.Combine(dir, "picture.gif"), xml = Path.Combine(dir, "item.xml");
                using (var bmp = new Bitmap(120, 80))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Black);
                    bmp.Save(picture, ImageFormat.Gif);
                }
                // The viewer is given its picture and XML file paths before any user action.
                CanvasViewer viewer = CanvasViewer.Instance();
                viewer.SetCanvasOrigFile = picture;
                viewer.SetCanvasXmlFile = xml;
                // The toolbar and drawing panel are found by control name, searching nested
                // controls.
                ToolStrip tools = (ToolStrip)viewer.Controls.Find("toolStripCommand", true)[0];
                Control panel = viewer.Controls.Find("panelCanvas", true)[0];
                // Calls the panel's protected mouse handlers through reflection, with a
                // left-button event at (x, y) in place of real mouse input.
                System.Action<string, int, int> mouse = (name, x, y) => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

                tools.Items["toolStripButtonRectangle"].PerformClick();
                // The rectangle is dragged from (20, 10) to (60, 40), so it spans x 20 to 60 and y
                // 10 to 40.
                mouse("OnMouseDown", 20, 10);
                mouse("OnMouseUp", 60, 40);
                tools.Items["toolStripButtonLine"].PerformClick();
                // The line runs from (70, 50) to (110, 70), so its midpoint is (90, 60).
                mouse("OnMouseDown", 70, 50);
                mouse("OnMouseUp", 110, 70);
                // select the line and delete it, then drag the rectangle by its edge
                tools.Items["toolStripButtonSelect"].PerformClick();
                // A click on the line's midpoint selects the line; the Delete key is then sent to
                // the form, not the panel.
                mouse("OnMouseDown", 90, 60);
                mouse("OnMouseUp", 90, 60);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(viewer, new object[] { new KeyEventArgs(Keys.Delete) });
                // (20, 25) is on the rectangle's left edge, so dragging to (30, 30) moves it by
                // (10, 5).
                mouse("OnMouseDown", 20, 25);
                mouse("OnMouseMove", 30, 30);
                mouse("OnMouseUp", 30, 30);
                viewer.SaveCanvas(Path.Combine(dir, "saved.png"));
                viewer.Dispose();

                // The XML holds just the rectangle: 20 + 10 and 10 + 5 give its new corner (30,
                // 15), and its size of 40 by 30 is unchanged.
                RectCanvasItem item = (RectCanvasItem)ecFunctionStatic.ReadFromXmlFile(xml);
                Assert.Equal(new RectangleF(30, 15, 40, 30), item.boundingBox());
                // A fresh viewer over the same two files has to draw the item from the XML alone.
                viewer = CanvasViewer.Instance();
                viewer.SetCanvasOrigFile = picture;
                viewer.SetCanvasXmlFile = xml;
                viewer.SaveCanvas(Path.Combine(dir, "reopened.png"));
                viewer.Dispose();
                foreach (string saved in new[] { "saved.png", "reopened.png" })
                    using (var result = new Bitmap(Path.Combine(dir, saved)))
                    {
                        Assert.Equal(new Size(120, 80), result.Size);
                        // (30, 30) lies on the moved left edge, which is purple in both outputs.
                        Assert.Equal(Color.Purple.ToArgb(), result.GetPixel(30, 30).ToArgb());
                        // The old edge position and the deleted line's midpoint show the black
                        // picture again.
                        Assert.Equal(Color.Black.ToArgb(), result.GetPixel(20, 25).ToArgb());
                        Assert.Equal(Color.Black.ToArgb(), result.GetPixel(90, 60).ToArgb());
                    }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
