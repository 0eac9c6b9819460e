/*
 * Provides static geometry helpers and an abstract shape type, with rectangle-or-oval, line,
 * polyline and text implementations. Each shape keeps its coordinates in model space and converts
 * them to device space only when drawing, by running them through the Matrix the caller passes.
 * Hit testing goes through isCloseToPoint: lines and polylines use squared point-to-segment
 * distances from Geom, while rectangles and text test bands along their edges. Each shape keeps
 * its own selected and filled flags, and selected shapes are drawn in cyan.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CanvasControl
{
	/// <summary>
	/// Geometry calcualtion.
	/// </summary>
	public class Geom
	{
		/// <summary>
		/// Find the bounding box.
		/// </summary>
		/// <param name="points">points in the form of array</param>
		public static RectangleF BoundingBox(PointF[] points)
		{
			RectangleF g = new RectangleF(0,0,0,0);
			// An empty array yields an empty rectangle at the origin.
			if(points.Length==0) return g;
			float minx=points[0].X;
			float miny=points[0].Y;
			float maxx=minx;
			float maxy=miny;
			// Because min and max both start at the first point, the else-if is safe: no value can
			// be below the minimum and above the maximum at once.
			foreach(PointF  p in points)
			{
				if(p.X<minx) minx=p.X;
				else
				if(p.X>maxx) maxx=p.X;
				if(p.Y<miny) miny=p.Y;
				else
				if(p.Y>maxy) maxy=p.Y;
			}
			g.X=minx; g.Y=miny;g.Width=maxx-minx;g.Height=maxy-miny;
			return g;
		}
		/// <summary>
		/// Calculates triangle area 2
		/// </summary>
		public static double triArea2(PointF p0, PointF p1, PointF p2)
		{
			// Returns twice the signed triangle area, the cross product of p0-p2 and p1-p2; for
			// (0,0),(2,0),(0,2) it gives -4, an area of 2, with the sign showing the winding.
			return (p0.Y-p2.Y)*(p1.X-p2.X)-(p1.Y-p2.Y)*(p0.X-p2.X);
		}
		public static double sqrDistance(PointF p1, PointF p2)
		{
			// Squared distance avoids a square root; callers compare squares or take the root
			// themselves.
			double dx=p1.X-p2.X, dy=p1.Y-p2.Y;
			return dx*dx+dy*dy;
		}
		/// <summary>
		/// Distance from the segment to the point
		/// </summary>
		public static double segmentToPointSqrDist(PointF s0, PointF s1, PointF p)
		{
			// a, b and c are the squared lengths to s1, to s0 and of the segment. By the law of
			// cosines, c+a<=b means the angle at s1 is not acute, so s1 is nearest. Likewise
			// c+b<=a picks s0. For s0=(0,0), s1=(4,0), p=(6,0): a=4, b=36, c=16, so 4 is returned,
			// a distance of 2.
			double a = sqrDistance(s1, p);
			double b = sqrDistance(p, s0);
			double c = sqrDistance(s0, s1);
			if (a < c) {
				if (c < b && (c + a <= b))
					return a; 
			} else {
				if (a < b) {
					if(a+c<=b)
						return a;
				} else {
					// When s0 equals s1, a equals b and c is 0, so this branch returns b and the
					// division below is never reached.
					if(c+b<=a)
						return b;
				}
			}
			// use area of triangle p0, p1, p2: A=base*h/2=>h=2*A/base.
			double T=Geom.triArea2(s0, s1, p);
			return T*T/c;
		}
	}
	/// <summary>
	/// A canvas item object.
	/// </summary>
	[System.Serializable]
	public abstract class CanvasItem
	{
		/// <summary>
		/// Default colour for outlines and fills, exposed through Icolor to each subclass's drawing
		/// code.
		/// </summary>
		Color color = Color.Purple;
		protected CanvasItem(){}
		public Color Icolor{get{return color;}set{color=value;}}
		/// <summary>
		/// Bounding box for the item
		/// </summary>
		/// <returns>Bounding Rectangle</returns>
		public abstract RectangleF boundingBox();
		/// <summary>
		/// First X coordinate
		/// </summary>
		public abstract float X();
		/// <summary>
		/// first Y coordinate
		/// </summary>
		public abstract float Y();
		/// <summary>
		/// Move the object to the point
		/// </summary>
		public abstract void move(PointF p);
		/// <summary>
		/// Move by the shift specified
		/// </summary>
		public abstract void moveBy(float x, float y);
		/// <summary>
		/// draw the object using the  graphics.
		/// </summary>
		/// <param name="graph">Graphics device</param>
		/// <param name="trans">Transformation of the device</param>
		public abstract void draw(Graphics graph, Matrix trans);
		/// <summary>
		/// Test the object that point should be close to the  object by specified distance.
		/// </summary>
		public abstract bool isCloseToPoint(PointF pnt, float dist);
		/// <summary>
		///  Is the object selected
		/// </summary>
		public abstract bool isSelected();
		/// <summary>
		/// Set object selected 
		/// </summary>
		public abstract void select(bool m);
		/// <summary>
		/// Each shape stores this flag, but line items never draw a fill.
		/// </summary>
		public abstract bool isFilled();
		public abstract void filled(bool m);
	}
	/// <summary>
	/// Rectangle class.
	/// </summary>
	[System.Serializable]
	public class RectCanvasItem: CanvasItem
	{                               
		/// <summary>
		/// left upper cornder of the rectangle
		/// </summary>
		public float x;
		public float y;
		/// <summary>
		/// rect width
		/// </summary>
		public float width;
		/// <summary>
		/// rect height
		/// </summary>
		public float height;
		bool is_selected = false;
		public bool m_isFilled = false;
		public bool m_isOval = false;
		/// <summary>
		/// Create the rectangle.
		/// </summary>
		public RectCanvasItem(float px, float py, float nx, float ny): base()
		{
			// Width and height are used as given, so the shape spans x to x+width and y to
			// y+height.
			x=px;
			y=py;
			width=nx;height=ny;
		}
		
		public override bool isFilled(){return m_isFilled;}
		public override void filled(bool m){m_isFilled=m;}
		
		public RectCanvasItem(float px, float py, float nx, float ny, bool isFilled, bool isOval): base()
		{
			x=px;
			y=py;
			width=nx;height=ny;
			m_isFilled=isFilled;
			m_isOval=isOval;
		}
		public override bool isSelected(){return is_selected;}
		public override void select(bool m){is_selected=m;}
		
		public override bool isCloseToPoint(PointF pnt, float dist)
		{
			// Tests four bands of thickness 2*dist centred on the edges, so only points near the
			// outline count; with x=y=0, width=height=10 and dist=1, (10.5,5) is close but the
			// centre (5,5) is not.
			RectangleF x1 = new RectangleF(x-dist, y-dist, width+dist*2, dist*2);
			if(x1.Contains(pnt)) return true;
			RectangleF x2 = new RectangleF(x-dist, y-dist+height, width+dist*2, dist*2);
			if(x2.Contains(pnt)) return true;
			RectangleF y1 = new RectangleF(x-dist, y-dist, dist*2, dist*2+height);
			if(y1.Contains(pnt)) return true;
			RectangleF y2 = new RectangleF(x-dist+width, y-dist, dist*2, dist*2+height);
			if(y2.Contains(pnt)) return true;
			return false;
		}
		public override RectangleF boundingBox()
		{ 
			return new RectangleF(x, y, width, height);
		}
		public override float X(){return x;}
		public override float Y(){return y;}
		public override void move(PointF p){x=p.X;y=p.Y;}
		public override void moveBy(float xs, float ys){x+=xs;y+=ys;}
		public override void draw(Graphics graph, Matrix trans)
		{
			// Only two opposite corners are transformed, so the shape stays axis-aligned on
			// screen, and its sizes are truncated to integers.
			PointF[] arr1 = new PointF[] {
										 new PointF(x, y),
										 new PointF(x+width, y+height)};
			trans.TransformPoints(arr1);
			int width1 = (int)(arr1[1].X-arr1[0].X);
			int height1 = (int)(arr1[1].Y-arr1[0].Y);
			SolidBrush brush=new SolidBrush(Icolor);
			if(m_isOval==false)
			{
				
				// A selected item gets a cyan outline, but the fill, when set, always uses Icolor.
				if(is_selected)  graph.DrawRectangle(Pens.Cyan, (int)arr1[0].X, (int)arr1[0].Y, width1, height1);
				else  using (Pen pen = new Pen(Icolor)) graph.DrawRectangle(pen, (int)arr1[0].X, (int)arr1[0].Y, width1, height1);
				if(m_isFilled) graph.FillRectangle(brush, (int)arr1[0].X, (int)arr1[0].Y, width1, height1);
			}
			else
				if(m_isOval==true)
			{
				
				// The oval uses the same transformed bounds as the rectangle branch, inscribed in
				// that box.
				if(is_selected)  graph.DrawEllipse(Pens.Cyan, (int)arr1[0].X, (int)arr1[0].Y, width1, height1);
				else  using (Pen pen = new Pen(Icolor)) graph.DrawEllipse(pen, (int)arr1[0].X, (int)arr1[0].Y, width1, height1);
				if(m_isFilled) graph.FillEllipse(brush, (int)arr1[0].X, (int)arr1[0].Y, width1, height1);
			}
			brush.Dispose();
		}
	}
	/// <summary>
	/// Line canvas item
	/// </summary>
	[System.Serializable]
	public class LineCanvasItem: CanvasItem
	{
		/// <summary>
		/// Coordinates of the line
		/// </summary>
		public float x1;
		public float y1;
		public float x2;
		public float y2;
		bool is_selected = false;
		public bool m_isFilled = false;

		public LineCanvasItem(float x_1, float y_1, float x_2, float y_2): base()
		{
			x1=x_1;
			y1=y_1;
			x2=x_2;
			y2=y_2;
		}
		public override bool isFilled(){ return m_isFilled; }
		public override void filled(bool m){m_isFilled = m;}

		public override bool isSelected() { return is_selected;}
		public override void select(bool m){ is_selected=m;}
		public override bool isCloseToPoint(PointF pnt, float dist)
		{
			// The segment distance comes back squared, so its root is compared with dist; a
			// distance exactly equal to dist counts as not close.
			double d=Geom.segmentToPointSqrDist(new PointF(x1,y1), new PointF(x2,y2), pnt);
			return (Math.Sqrt(d) < dist);
			
		}		
		public override RectangleF boundingBox()
		{ 
			// Width and height are signed differences, negative when the second end lies left of
			// or above the first.
			return new RectangleF(x1, y1, x2-x1, y2-y1);
		}
		public override float X(){return x1;}
		public override float Y(){return y1;}
		public override void move(PointF p)
		{
			// calculate shift
			float xc =p.X-x1;
			float yc= p.Y-y1;
			x1+=xc; y1+=yc; x2+=xc;y2+=yc;
		}
		public override void moveBy(float xs, float ys){x1+=xs; y1+=ys; x2+=xs; y2+=ys;}
		public override void draw(Graphics graph, Matrix trans)
		{
			PointF[] arr1 = new PointF[] {
											 new PointF(x1, y1),
											 new PointF(x2, y2)};
			// Both ends go through the transform and are then truncated to whole pixels.
			trans.TransformPoints(arr1);
			if(is_selected)
				graph.DrawLine(Pens.Cyan, (int)arr1[0].X, (int)arr1[0].Y, (int)arr1[1].X, (int)arr1[1].Y);
			else using (Pen pen = new Pen(Icolor)) graph.DrawLine(pen, (int)arr1[0].X, (int)arr1[0].Y, (int)arr1[1].X, (int)arr1[1].Y);
		}
	}
	/// <summary>
	/// Polygon item class
	/// </summary>
	[System.Serializable]
	public class PolyCanvasItem: CanvasItem
	{
		/// <summary>
		/// Polygon itself
		/// </summary>
		System.Collections.ArrayList m_points=new System.Collections.ArrayList();
		bool is_selected = false;
		public bool m_isFilled = false;

		/// <summary>
		/// constructor
		/// </summary>
		public PolyCanvasItem(System.Collections.ArrayList points): base()
		{
			// Each entry is unboxed and re-added, so later changes to the caller's list do not
			// reach this item; every element must be a PointF.
			m_points.Clear();
			foreach(PointF  p in points)
			{
				m_points.Add(p);
			}
		}
		/// <summary>
		/// constructor
		/// </summary>
		public PolyCanvasItem(System.Collections.ArrayList points, bool isFilled): base()
		{
			m_points.Clear();
			foreach(PointF  p in points)
			{
				m_points.Add(p);
			}
			m_isFilled = isFilled;
		}

		public override bool isFilled(){return m_isFilled;}
		public override void filled(bool m){m_isFilled=m;}
		
		public override bool isSelected() { return is_selected;}
		public override void select(bool m){ is_selected=m;}
		public override bool isCloseToPoint(PointF pnt, float dist)
		{
			// The search starts from a squared distance of 100000, so with fewer than two points
			// the item counts as close only when dist exceeds about 316.2.
			double res = 100000;
			for(int i=0; i<m_points.Count-1; i++)
			{
				PointF p1 = (PointF)m_points[i];
				PointF p2 = (PointF)m_points[i+1];

				double d=Geom.segmentToPointSqrDist(p1,p2, pnt);
				if(res > d ) res=d;
			}
			return (Math.Sqrt(res) < dist);
			
		}		
		public override RectangleF boundingBox()
		{
			// Reads the first point without a check, so the list must hold at least one point.
			float minx =((PointF)m_points[0]).X; 
			float miny=((PointF)m_points[0]).Y;
			float maxx = ((PointF)m_points[0]).X;
			float maxy = ((PointF)m_points[0]).Y;

			for(int i=0; i<m_points.Count; i++)
			{
				if( ((PointF)m_points[i]).X < minx ) minx = ((PointF)m_points[i]).X; 
					else if( ((PointF)m_points[i]).X > maxx ) maxx = ((PointF)m_points[i]).X;
				if( ((PointF)m_points[i]).Y < miny ) miny = ((PointF)m_points[i]).Y; 
					else if( ((PointF)m_points[i]).Y > maxy ) maxy = ((PointF)m_points[i]).Y;
			}
			return new RectangleF(minx, miny, maxx-minx, maxy-miny);
		}
		public override float X(){return ((PointF)m_points[0]).X;}
		public override float Y(){return ((PointF)m_points[0]).Y;}
		public override void move(PointF p)
		{
			// Shifts all points by the offset that lands the first point on p.
			float xc =p.X-((PointF)m_points[0]).X;
			float yc= p.Y-((PointF)m_points[0]).Y;
			for(int i=0; i< m_points.Count; i++)
			{
				PointF p1 = new PointF(((PointF)m_points[i]).X+xc, ((PointF)m_points[i]).Y+yc);
				m_points[i] = p1;
			}
		}
		public override void moveBy(float dx, float dy)
		{
			for(int i=0; i< m_points.Count; i++)
			{
				PointF p1 = new PointF(((PointF)m_points[i]).X+dx, ((PointF)m_points[i]).Y+dy);
				m_points[i] = p1;
			}
		}
		public override void draw(Graphics graph, Matrix trans)
		{
			// copy points
			PointF[] arr1 = new PointF[m_points.Count];
			m_points.CopyTo(0, arr1, 0, m_points.Count );
		
			trans.TransformPoints(arr1);
			SolidBrush brush=new SolidBrush(Icolor);
			if(is_selected)
				for(int i=0; i<m_points.Count-1; i++)
				{

					graph.DrawLine(Pens.Cyan, (int)arr1[i].X, (int)arr1[i].Y, (int)arr1[i+1].X, (int)arr1[i+1].Y);
					// FillPolygon closes the shape from the last point back to the first, even
					// though the drawn outline stays open.
					if(m_isFilled == true)
						graph.FillPolygon(brush, arr1);
				}
			else
				for(int i=0; i<m_points.Count-1; i++)
			{
				using (Pen pen = new Pen(Icolor)) graph.DrawLine(pen, (int)arr1[i].X, (int)arr1[i].Y, (int)arr1[i+1].X, (int)arr1[i+1].Y);
				if(m_isFilled == true) graph.FillPolygon(brush, arr1);
			}
			brush.Dispose();
		}
	}



	/// <summary>
	/// Text canvas item class
	/// </summary>
	[System.Serializable]
	public class TextCanvasItem: CanvasItem
	{
		/// <summary>
		/// text canvas item attributes 
		/// </summary>
		public float x, y, width, height;
		bool is_selected = false;
		public bool m_isFilled = false;
		private string text;
		public Font m_Font;
		public Color m_Color;
		/// <summary>
		/// Create text canvas item
		/// </summary>
		public TextCanvasItem(string p_text, float px, float py): base()
		{
			text = p_text;
			x=px;
			y=py;
			width=10; 
			height=10;
			// Without a given colour, the text takes the inherited default colour.
			m_Color = Icolor;
		}
	   	public TextCanvasItem(string p_text, float px, float py, Font pFont, Color pColor): base()
		{
			text = p_text;
			x=px;
			y=py;
			width=10;
			height=10;
			m_Font = pFont;
			m_Color = pColor;
		}
	  public override bool isFilled(){return m_isFilled;}
	  public override void filled(bool m){m_isFilled=m;}
	  public override bool isSelected(){return is_selected;}
	  public override void select(bool m){is_selected=m;}
	  public override bool isCloseToPoint(PointF pnt, float dist)
	  {
		  // Same edge-band test as the rectangle, applied over the text's stored box.
		  RectangleF x1 = new RectangleF(x-dist, y-dist, width+dist*2, dist*2);
		  if(x1.Contains(pnt)) return true;
		  RectangleF x2 = new RectangleF(x-dist, y-dist+height, width+dist*2, dist*2);
		  if(x2.Contains(pnt)) return true;
		  RectangleF y1 = new RectangleF(x-dist, y-dist, dist*2, dist*2+height);
		  if(y1.Contains(pnt)) return true;
		  RectangleF y2 = new RectangleF(x-dist+width, y-dist, dist*2, dist*2+height);
		  if(y2.Contains(pnt)) return true;
		  return false;
	  }
	  public override RectangleF boundingBox()
	  { 
		  return new RectangleF(x, y, width, height);
	  }
	  public override float X(){return x;}
	  public override float Y(){return y;}
	  public override void move(PointF p){x=p.X;y=p.Y;}
	  public override void moveBy(float xs, float ys){x+=xs; y+=ys;}
	  public override void draw(Graphics graph, Matrix trans)
	  {
		  PointF[] arr1 = new PointF[] {
										 new PointF(x, y)
									  };
		  // Only the anchor point is transformed; the font size is not scaled by the matrix.
		  trans.TransformPoints(arr1);
		  // Falls back to Arial 10 when no font is set; only that fallback is disposed at the end,
		  // never the font the item was given.
		  Font nFont = new Font("Arial", 10);
		  if(m_Font != null) 
		  {
			  nFont.Dispose();
			  nFont = m_Font;
		  }
		  // m_Color overwrites the inherited colour each time the item is drawn.
		  Icolor = m_Color;
		  SolidBrush brush=new SolidBrush(Icolor);
		  if(is_selected)  
		  {
			  brush.Dispose();
			  brush=new SolidBrush(Color.Cyan);
		  }
		  float x_arr = arr1[0].X;
		  float y_arr = arr1[0].Y;
		  StringFormat sFormat = new StringFormat();
		  sFormat.FormatFlags = StringFormatFlags.DisplayFormatControl;
		  graph.DrawString(text, nFont, brush, x_arr,y_arr,sFormat);
		  brush.Dispose();
		  sFormat.Dispose();
		  if(nFont != m_Font) nFont.Dispose();
	  }
   }
}
