/*
 * Holds the drawable shapes of a canvas in a SortedList keyed by increasing integer ids, together
 * with an optional background image, and raises events when items are added or the set changes.
 * Callers add items through Add, look them up by key or by list position, move or delete the
 * selected ones, and ask for the overall bounding box. draw paints the visible part of the
 * background into the clip region and then each item through the same transform. SaveToFile
 * renders the items over a copy of the background and writes it in a format picked from the file
 * extension.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace CanvasControl
{
	/// <summary>
	/// Carries an item key: Add passes the new item's key, while the change notifications pass 0.
	/// </summary>
	public class ItemEventArgs: System.EventArgs
	{
		public int indx;
		public ItemEventArgs( int i){indx = i;}
	}

	/// <summary>
	/// Bundles a position with red, green and blue values in one event payload.
	/// </summary>
	public class CoordEventArgs: System.EventArgs
	{
		public int R;
		public int G;
		public int B;
		public float X;
		public float Y;
		public CoordEventArgs(float x, float y, int r, int g, int b)
		{
			X=x;
			Y=y;
			R=r;
			G=g;
			B=b;
		}
	}
	public class CanvasGeomModel
	{
		public delegate void ItemChangedEventHandler(object sender, ItemEventArgs e);
		public delegate void ModelChangedEventHandler(object sender, ItemEventArgs e);
		/// <summary>
		/// ItemChangedEvent fires only from Add, while ModelChangedEvent fires after deleting,
		/// clearing, moving and loading an image.
		/// </summary>
		public event ItemChangedEventHandler ItemChangedEvent;
		public event ModelChangedEventHandler ModelChangedEvent;
		/// <summary>
		/// Get reference to the list of items
		/// </summary>
		public SortedList GetCanvasItemList(){return m_canvas_objects;}
		/// <summary>
		/// Add the item
		/// </summary>
		public int Add(CanvasItem item)
		{
			// The key is the running id, so keys stay unique and sorted in insertion order even
			// after deletions leave gaps.
			m_canvas_objects.Add(m_curr_item_id, item);
			if(ItemChangedEvent != null) ItemChangedEvent(this, new ItemEventArgs(m_curr_item_id));
			// Returns the key just used, then advances the counter for the next item.
			return m_curr_item_id++;
		}
		/// <summary>
		/// Get boundary rect 
		/// </summary>
		public RectangleF BoundingBox()
		{
			if(m_canvas_objects.Count == 0 && picture == null) return  new RectangleF(0,0,0,0);
			float minx, miny, maxx, maxy;
			// With a background image the box starts at the origin and covers the whole image, so
			// items can only widen it; otherwise it starts from the first item's box.
			if(picture != null)
			{
				minx = 0;
				miny = 0;
				maxy =  picture.Height;
				maxx = picture.Width;
			}
			else
			{// init by first obj
				CanvasItem citem = (CanvasItem)m_canvas_objects.GetByIndex(0);
				RectangleF r = citem.boundingBox();
				minx = r.X;
				miny = r.Y;
				maxx = r.Width+r.X; 
				maxy = r.Height+r.Y; 
			}
			// take into account all other objects
			for(int i=0; i<m_canvas_objects.Count; i++)
			{ 
				// get item
				CanvasItem citem = (CanvasItem)m_canvas_objects.GetByIndex(i);
				// Scanning stops at the first null entry, so later items are left out of the box.
				if( citem == null) break;
				RectangleF r = citem.boundingBox();
				if(minx > r.X) minx  = r.X;
				if(miny > r.Y) miny = r.Y;  
				if(maxx< r.Width+r.X ) maxx = r.Width+r.X;
				if(maxy< r.Height+r.Y ) maxy = r.Height+r.Y;                         
			}      
			return new RectangleF(minx, miny, maxx-minx, maxy-miny);
		}
		/// <summary>
		/// Looks up by key, not by position; after deletions the two differ, e.g. keys 0 and 2 sit
		/// at positions 0 and 1.
		/// </summary>
		public  CanvasItem GetItem(int indx) { return (CanvasItem) m_canvas_objects[indx]; }
		/// <summary>
		/// Get the indexes of the selected objects
		/// </summary>
		public int[] GetSelected()
		{
			// Collects list positions rather than keys, so the results pair with GetByIndex and
			// GetKey.
			ArrayList list = new ArrayList();
			
			for(int i=0; i<m_canvas_objects.Count; i++)
			{
				CanvasItem item = (CanvasItem)m_canvas_objects.GetByIndex(i);
				if(item != null && item.isSelected())
				{
					list.Add(i);
				}
			}
			int[] arr = new int[list.Count];
			list.CopyTo(0, arr, 0, arr.Length);
			return arr;
		}
		/// <summary>
		/// Deletes selected
		/// </summary>
		public  void DeleteSelected()
		{
			bool again = true;
			while(again)
			{
				again = false;
				// Each removal shifts later positions down, so the scan restarts from the start
				// after every removal until a full pass finds nothing selected.
				for(int i=0; i<m_canvas_objects.Count; i++)
				{
					CanvasItem item = (CanvasItem)m_canvas_objects.GetByIndex(i);
					if(item != null && item.isSelected())
					{
						m_canvas_objects.RemoveAt(i);
						again = true;
						break;
					}
				}
			}
			if(ModelChangedEvent != null) ModelChangedEvent(this, new ItemEventArgs(0));
		}

		public  void ClearItem()
		{
			bool again = true;
			try
			{
				while(again)
				{
					again = false;
					for(int i=0; i<m_canvas_objects.Count; i++)
					{
						CanvasItem item = (CanvasItem)m_canvas_objects.GetByIndex(i);
						if(item != null)
						{
							item.select(true);
							m_canvas_objects.RemoveAt(i);
							again = true;
							break;
						}
					}
				}
				// The list is replaced and the id counter reset to 0 only when a listener is
				// attached.
				if(ModelChangedEvent != null) 
				{
					ModelChangedEvent(this, new ItemEventArgs(0));
					m_canvas_objects = new SortedList();
					m_curr_item_id = 0;
				}
			}
			catch
			{
			}
		}
		public void SaveToFile(string fName)
		{
			// need for bounds
			System.Drawing.Image nImage = new Bitmap(picture);
			// The Graphics of this copy supplies the transform and clip bounds that map the
			// background into the output bitmap.
			Graphics context = Graphics.FromImage(nImage);
			Matrix matrix = context.Transform;
			RectangleF clip = context.ClipBounds;

			Bitmap bmp = new Bitmap(picture);
			Graphics graphics = Graphics.FromImage(bmp);

			// calculate the bounding rect
			Matrix trans2 = matrix.Clone();
			trans2.Invert();
			PointF[] arr2 = new PointF[] {
											 new PointF(clip.X, clip.Y),
											 new PointF(clip.X+clip.Width, clip.Y+clip.Height)};
			trans2.TransformPoints(arr2);
			RectangleF targetCrop = new RectangleF(0, 0, clip.Width, clip.Height);
			RectangleF sourceCrop = new RectangleF(arr2[0].X, arr2[0].Y, arr2[1].X-arr2[0].X, arr2[1].Y-arr2[0].Y);
			if(nImage != null)
			{
				graphics.DrawImage(nImage,targetCrop , sourceCrop,GraphicsUnit.Pixel);
			}
			context.DrawImage(bmp,clip);
								
			for(int i=0; i<m_canvas_objects.Count; i++)
			{ 
				CanvasItem citem = (CanvasItem)m_canvas_objects.GetByIndex(i);
				// Items are drawn onto bmp with that same transform, so they appear over the
				// copied background.
				citem.draw(graphics, matrix);
			}
			// The extension is compared case-insensitively; an unknown or missing extension falls
			// back to BMP.
			string file_ext = GetFileExtension(fName); 
			if ( file_ext.ToLower() == "bmp" )
				bmp.Save( fName, ImageFormat.Bmp ); 
			else
				if ( file_ext.ToLower() == "gif" )
				bmp.Save( fName, ImageFormat.Gif );
			else
				if ( file_ext.ToLower() == "jpeg" || file_ext.ToLower() == "jpg" )
				bmp.Save( fName, ImageFormat.Jpeg );
			else
				if ( file_ext.ToLower() == "png" )
				bmp.Save( fName, ImageFormat.Png );
			else
				if ( file_ext.ToLower() == "tiff" )
				bmp.Save( fName, ImageFormat.Tiff );
			else
			bmp.Save(fName, ImageFormat.Bmp);
		}
		private string GetFileExtension(string fullPath)
		{
			if (fullPath != null && fullPath.Length > 0)
			{
				int iDot = fullPath.LastIndexOf(".");
				// Requiring iDot > 0 means "a.png" gives "png" while ".png" gives an empty
				// extension.
				if (iDot > 0)
				{
					return fullPath.Substring(iDot + 1);
				}
			}
			return string.Empty;
		}
		public void FillCanvasItem(int idx)
		{

		}

		/// <summary>
		/// Shifts every selected item by the same offset in item coordinates, then raises one
		/// change notification.
		/// </summary>
		public void moveBySelected(float dx, float dy) 
		{
			for(int i=0; i<m_canvas_objects.Count; i++)
			{ 
				CanvasItem citem = (CanvasItem)m_canvas_objects.GetByIndex(i);
				if(citem.isSelected())
				{
					citem.moveBy(dx, dy);
				}
			}
			if(ModelChangedEvent != null) ModelChangedEvent(this, new ItemEventArgs(0));
		}
		public CanvasItem GetByIndex(int indx) { return (CanvasItem)m_canvas_objects.GetByIndex(indx); }
		public int Count { get { return m_canvas_objects.Count; } }
		/// <summary>
		/// get key
		/// </summary>
		public int GetKey(int indx) { return (int)m_canvas_objects.GetKey(indx); }
		/// <summary>
		/// Returns by key;
		/// </summary>
		public CanvasItem GetByKey(int key){ return (CanvasItem)m_canvas_objects[key]; }
		/// <summary>
		/// Draws the photo
		/// </summary>
		public void draw(Graphics graphics, Matrix trans)
		{
			try
			{
				RectangleF clip = graphics.ClipBounds;
				// The clip region sets the size of an off-screen bitmap, which is filled black so
				// that areas not covered by the background show black.
				using (Bitmap bmap = new Bitmap((int) clip.Width, (int) clip.Height))
				using (Graphics gr = Graphics.FromImage(bmap))
				using (SolidBrush brush1 = new SolidBrush(Color.Black))
				{
				gr.FillRectangle(brush1,0,0,clip.Width,clip.Height);

				// Inverting the item-to-device transform maps the clip corners back to image
				// pixels; with a scale of 2, a clip of 0,0,200,100 selects source 0,0,100,50,
				// which is then stretched over the whole bitmap.
				Matrix trans2 = trans.Clone();
				trans2.Invert();
				PointF[] arr2 = new PointF[] {
												 new PointF(clip.X, clip.Y),
												 new PointF(clip.X+clip.Width, clip.Y+clip.Height)};
				trans2.TransformPoints(arr2);
				trans2.Dispose();
				RectangleF targetCrop = new RectangleF(0, 0, clip.Width, clip.Height);
				RectangleF sourceCrop = new RectangleF(arr2[0].X, arr2[0].Y, arr2[1].X-arr2[0].X, arr2[1].Y-arr2[0].Y);
				
				if(picture != null)
				{
					gr.DrawImage(picture, targetCrop, sourceCrop, GraphicsUnit.Pixel);
				}
				graphics.DrawImage(bmap, clip);
				}
				// Items are painted after the background, directly on the target, so they appear
				// on top in list order; any exception is swallowed.
				for(int i=0; i<m_canvas_objects.Count; i++)
				{ 
					CanvasItem citem = (CanvasItem)m_canvas_objects.GetByIndex(i);
					citem.draw(graphics, trans);
				}
			}
			catch
			{
			}
		}
		public void LoadImage(string fname)
		{
			try
			{
				// An empty name is ignored, and load errors are shown in a message box instead of
				// being thrown.
				if(fname.Length>0)
				{
					picture = Image.FromFile(fname);
					if(ModelChangedEvent != null) ModelChangedEvent(this, new ItemEventArgs(0));
				}
			}
			catch(Exception er)
			{
				System.Windows.Forms.MessageBox.Show(er.Message);
			}
		}
		/// <summary>
		/// Replacing the image changes both the bounding box and the drawing, so listeners are
		/// notified.
		/// </summary>
		public void LoadImage(Image pImage)
		{
			picture = pImage;
			if(ModelChangedEvent != null) ModelChangedEvent(this, new ItemEventArgs(0));
		}

		/// <summary>
		/// Key-ordered item store; its positions are what GetSelected returns and GetByIndex reads.
		/// </summary>
		System.Collections.SortedList m_canvas_objects = new System.Collections.SortedList();
		/// <summary>
		/// id of the current item to add
		/// </summary>
		int m_curr_item_id = 0;
		/// <summary>
		/// Background image; while it is null, the bounding box comes from the items alone.
		/// </summary>
		Image picture = null;
	}
}
