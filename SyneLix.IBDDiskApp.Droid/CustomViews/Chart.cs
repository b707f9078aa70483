/*
 * Draws a circular score chart as an Android view and, separately, onto a PDF page along with a
 * score table. The disk is split into sectionsCount wedges and linesCount concentric rings.
 * ChartValues holds one model per wedge, keyed by the wedge's integer start angle. Each draw pass
 * writes back the position of each model's scores, and the closing polygons are then traced
 * through those positions. Callers set values, path flags, colours, user info and dates through
 * the setters, and none of the setters redraws the view. OnDraw, DrawPDF and touch handling share
 * the geometry fields radius, linesWidth and linesSpace, and touch handling uses radius to decide
 * whether a tap falls inside the disk.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Math = System.Math;
using View = Android.Views.View;
using Android.Graphics.Pdf;
using System.Diagnostics.CodeAnalysis;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Droid.Pdf;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{

	/// <summary>
	/// Tells the Xamarin linker to keep all members, including the constructors Android calls when
	/// it inflates the view from layout XML.
	/// </summary>
	[Preserve(AllMembers = true)]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
	public class Chart: View, IOnTouchListener
	{

		/// <summary>
		/// Receives the model of the touched wedge. When this is null, ManageTouch returns at once.
		/// </summary>
		private IChartListener mChartListener;
		/// <summary>
		/// Scratch rectangle that DrawPDF reuses in turn for each table column, header box, footer
		/// band and legend swatch.
		/// </summary>
		private RectF mDrawBounds;
		/// <summary>
		/// Bounds of the last measured label text. A new one is created before each measurement.
		/// </summary>
		private Rect labelRect;

		/// <summary>
		/// label, xpos and ypos are scratch values overwritten by every text draw, so they carry
		/// nothing between calls.
		/// </summary>
		private string label;
		private float xpos;
		private float ypos;

		/// <summary>
		/// Gap between rings in pixels, computed as Math.Round(0.1 * Xdpi / 160). At 480 dpi this
		/// is round(0.3) = 0, so the rings touch. Because .NET rounds 0.5 to even, the gap only
		/// becomes 1 above 800 dpi.
		/// </summary>
		private float linesSpace;

		/// <summary>
		/// View size in pixels, set in OnSizeChanged. OnDraw and ManageTouch place the disk centre
		/// at half of each value.
		/// </summary>
		private int chartWidth;
		private int chartHeight;
		/// <summary>
		/// Degrees per wedge, 360 / sectionsCount in integer arithmetic, so 36 with ten wedges. The
		/// wedge start angles 0, 36, ..., 324 are also the ChartValues keys.
		/// </summary>
		private float sectionDegree;
		/// <summary>
		/// Half the smaller drawing side. It sets the spoke length and the hit radius for touches.
		/// DrawPDF overwrites it with the page-based value, which stays until the next
		/// OnSizeChanged or OnDraw.
		/// </summary>
		private int radius;
		/// <summary>
		/// Oval bounds reused for every arc. It is replaced if its Java peer has been disposed.
		/// </summary>
		private RectF tempRectf;
		/// <summary>
		/// When IsSiglePath is true, the high-score polygon is skipped. IsThirdPath adds a third
		/// polygon and switches DrawPDF to a narrower disk with an extra table column.
		/// </summary>
		private bool IsSiglePath;
		private bool IsThirdPath;

		/// <summary>
		/// Running sum for the total row of the PDF column being drawn. It is reset before each
		/// column.
		/// </summary>
		private int TotalScore;
		/// <summary>
		/// Page area used for the disk: the full height, and half the width, or two fifths of it
		/// when three paths are shown.
		/// </summary>
		private int PDFWidth;
		private int PDFHeight;

		private Context mContext;

		/// <summary>
		/// Outline paint for the PDF caption column.
		/// </summary>
		private readonly Paint drawTablePaint = new Paint(PaintFlags.AntiAlias);
		/// <summary>
		/// Text paint for the PDF table, headers, name, footer and legend. Its colour and size
		/// change between uses, and each setting carries over to the next text drawn.
		/// </summary>
		private readonly Paint labeltablePaint = new Paint(PaintFlags.AntiAlias);

		/// <summary>
		/// The date fills colour the header boxes and legend swatches, and the matching strokes
		/// outline the value columns, so a date's column and header share a colour.
		/// </summary>
		private readonly Paint drawDate1FillPaint = new Paint(PaintFlags.AntiAlias);
		private readonly Paint drawDate2FillPaint = new Paint(PaintFlags.AntiAlias);

		private readonly Paint drawDate3FillPaint = new Paint(PaintFlags.AntiAlias);

		private readonly Paint drawDate1StrokePaint = new Paint(PaintFlags.AntiAlias);
		private readonly Paint drawDate2StrokePaint = new Paint(PaintFlags.AntiAlias);

		private readonly Paint drawDate3StrokePaint = new Paint(PaintFlags.AntiAlias);

		/// <summary>
		/// Row separator lines inside the PDF table columns.
		/// </summary>
		private readonly Paint drawLinesPaint = new Paint(PaintFlags.AntiAlias);

		/// <summary>
		/// Stroke for the ring arcs. Its colour and alpha are set per wedge and its width per ring
		/// on every pass.
		/// </summary>
		private readonly Paint drawLinePaint = new Paint(PaintFlags.AntiAlias);
		/// <summary>
		/// White spokes drawn from the centre along each wedge boundary, on top of the rings.
		/// </summary>
		private readonly Paint clearPaint = new Paint(PaintFlags.AntiAlias);
		/// <summary>
		/// Paint for the ring score numbers and wedge captions drawn along the arcs.
		/// </summary>
		private readonly Paint labelPaint = new Paint(PaintFlags.AntiAlias);

		/// <summary>
		/// Ring 0 is the filled core, rings 1 to 11 carry the score labels 0 to 10, and the last
		/// ring (12) carries the wedge caption.
		/// </summary>
		private int linesCount = 13;
		private float linesWidth = 13f;
		/// <summary>
		/// Changing this changes sectionDegree and therefore the keys that every ChartValues lookup
		/// expects.
		/// </summary>
		private int sectionsCount = 10;
		/// <summary>
		/// Wedge index under the finger, or -1 when no touch is in progress.
		/// </summary>
		private int currentSectionTouched = -1;

		/// <summary>
		/// The low-score polygon uses a translucent fill, a solid border and a dot on each vertex.
		/// Set 2 serves the high-score polygon and set 3 the third polygon.
		/// </summary>
		private readonly Paint pathPaintFill1 = new Paint(PaintFlags.AntiAlias);
		private readonly Paint pathPaintBorder1 = new Paint(PaintFlags.AntiAlias);
		private readonly Paint pathPaintCircle1 = new Paint(PaintFlags.AntiAlias);

		private readonly Paint pathPaintFill2 = new Paint(PaintFlags.AntiAlias);
		private readonly Paint pathPaintBorder2 = new Paint(PaintFlags.AntiAlias);
		private readonly Paint pathPaintCircle2 = new Paint(PaintFlags.AntiAlias);

		/// <summary>
		/// Grey band across the bottom of the PDF page. It is omitted when the country code is GB.
		/// </summary>
		private readonly Paint BottomRectPaint = new Paint(PaintFlags.AntiAlias);

		private readonly Paint pathPaintFill3 = new Paint(PaintFlags.AntiAlias);
		private readonly Paint pathPaintBorder3 = new Paint(PaintFlags.AntiAlias);
		private readonly Paint pathPaintCircle3 = new Paint(PaintFlags.AntiAlias);

		/// <summary>
		/// One model per wedge, keyed by (int)(index * sectionDegree). Every key from 0 to
		/// (Count-1)*sectionDegree must exist, because both draw passes and the polygon loops index
		/// the dictionary directly.
		/// </summary>
		private Dictionary<int, ChartModel> ChartValues = new Dictionary<int, ChartModel>();

		/// <summary>
		/// Text printed on the PDF page: the name and optional patient ID at top left, and one date
		/// per header box.
		/// </summary>
		private string UserName = "";
		private string PatientID = "";
		private string Date1 = "";
		private string Date2 = "";
		private string Date3 = "";

		/// <summary>
		/// Constructor for creating the view in code. Both constructors call init, so the paints
		/// are configured either way.
		/// </summary>
		public Chart(Context context) : base(context)
		{
			mContext= context;
			init();
		}

		/// <summary>
		/// Constructor used when the view is inflated from layout XML.
		/// </summary>
		public Chart(Context context, IAttributeSet attributes) : base(context, attributes)
		{
			mContext = context;
			init();
		}

		/// <summary>
		/// Caches the new size and derives ring width and radius from the smaller side. For
		/// 1080x1920 the smaller side is 1080, so linesWidth = 1080 / 2 / 14 = 38 in integer
		/// division and radius = 1080 * 13 / 26 = 540, half that side.
		/// </summary>
		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			chartWidth = w;
			chartHeight = h;
			var metrics = Resources.DisplayMetrics;

			linesSpace = (float)Math.Round(0.1 * (metrics.Xdpi / 160f));
			if (chartWidth > chartHeight)
			{
				linesWidth = chartHeight / 2 / 14;
				radius = (int)(((chartHeight * linesCount) * 1f) / (linesCount * 2));
			}
			else
			{
				linesWidth = chartWidth / 2 / 14;
				radius = (int)(((chartWidth * linesCount) * 1f) / (linesCount * 2));
			}


			base.OnSizeChanged(w, h, oldw, oldh);
		}

		/// <summary>
		/// Paints the disk in layers. First come the coloured arcs with labels for each ring and
		/// wedge, then the white spokes, then the high, low and third polygons in that order, so
		/// the low polygon lies over the high one. The ring pass must run first, because it
		/// computes the vertex positions the polygon loops read.
		/// </summary>
		protected override void OnDraw(Canvas canvas)
		{
			float x = (chartWidth / 2);
			float y = (chartHeight / 2);

			var metrics = Resources.DisplayMetrics;

			// Geometry is recomputed here because DrawPDF may have overwritten these shared fields
			// with page-based values since the last OnSizeChanged.
			linesSpace = (float)Math.Round(0.1 * (metrics.Xdpi / 160f));
			if (chartWidth > chartHeight)
			{
				linesWidth = chartHeight / 2 / 14;
				radius = (int)(((chartHeight * linesCount) * 1f) / (linesCount * 2));
			}
			else
			{
				linesWidth = chartWidth / 2 / 14;
				radius = (int)(((chartWidth * linesCount) * 1f) / (linesCount * 2));
			}

			drawLinePaint.StrokeWidth = linesWidth;

			// Ring opacity grows outward. Each ring adds 20 before drawing, giving 75 for ring 0
			// and 75 + 20i after that. The value reaches 255 at ring 9, where the check stops any
			// further growth.
			var alpha = 55;
			//chart lines
			for (int i = 0; i < linesCount; i++)
			{
				var left = 0f;
				var top = 0f;
				var right = 0f;
				var bottom = 0f;
				// The outer caption ring is spaced 0.78 px more per step and stroked 18 px wider
				// to hold its text. With linesWidth 38 and no gap, its path radius is 38.78 * 12 +
				// 19 ≈ 484, and its stroke reaches about 512, inside the 540 spoke radius.
				if (linesCount - 1 == i)
				{
					left = x - ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					top = y - ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					right = x + ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					bottom = y + ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					drawLinePaint.StrokeWidth = linesWidth + 18;
				}
				else
				{
					// Half the oval size is the radius to the middle of the stroke: ring i sits at
					// (linesWidth + linesSpace) * i + linesWidth / 2. Ring 0 therefore sits at 19
					// with a 38 px stroke, which fills the centre solid.
					left = x - ((linesWidth + linesSpace) * i + linesWidth / 2);
					top = y - ((linesWidth + linesSpace) * i + linesWidth / 2);
					right = x + ((linesWidth + linesSpace) * i + linesWidth / 2);
					bottom = y + ((linesWidth + linesSpace) * i + linesWidth / 2);
				}

				if (alpha < 255)
				{
					alpha = alpha + 20;
				}
				//chart sections
				for (int j = 0; j < sectionsCount; j++)
				{
					// Android measures arc angles clockwise from three o'clock, so wedge 0 spans 0
					// to 36 degrees. The truncated start angle is the dictionary key.
					var startAngle = j * sectionDegree;
					var sweepAngle = sectionDegree;
					ChartModel model = ChartValues[(int)startAngle];
					// FillColor is a colour resource id. Alpha must be set after the colour,
					// because assigning Color replaces the alpha too.
					drawLinePaint.Color = Resources.GetColor(model.FillColor);
					drawLinePaint.Alpha = alpha;

					var arcPath = new Path();
					// Set throws ObjectDisposedException if the wrapper's Java object was
					// released. A fresh RectF lets drawing continue.
					try
					{
						tempRectf.Set(left, top, right, bottom);
					}
					catch (ObjectDisposedException)
					{
						tempRectf = new RectF();
						tempRectf.Set(left, top, right, bottom);
					}

					canvas.DrawArc(tempRectf, startAngle, sweepAngle, false, drawLinePaint);

					//create arch
					arcPath.AddArc(tempRectf, startAngle, sweepAngle);

					//label

					if (i != 0 && i != linesCount - 1)
					{
						// Each inner ring other than the core shows its score value i - 1. When a
						// model's score equals that value, the vertex for that score's polygon is
						// placed on this ring.
						label = (i - 1) + "";
						float radians = 0;
						labelRect = new Rect();

						if (!IsSiglePath)
						{
							if (model.HighScore == i - 1)
							{
								// The vertex goes at the wedge's middle angle, pushed outward by
								// half the label width and then moved left by the same amount.
								// Example: wedge 0 (middle 18°), score 5 on ring 6 of radius 247,
								// label width 10. The distance is 252, so x ≈ cx + 0.951*252 - 5 ≈
								// cx + 234.7 and y ≈ cy + 0.309*252 ≈ cy + 77.9.
								radians = ((startAngle + sweepAngle / 2) * (float)(System.Math.PI / 180f));
								labelPaint.GetTextBounds(label, 0, label.Length, labelRect);

								float tX = tempRectf.CenterX() + (float)System.Math.Cos(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);
								float tY = tempRectf.CenterY() + (float)System.Math.Sin(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);

								tX = tX - labelRect.Width() / 2;

								Point pt = new Point(tX, tY);
								// Stored on the model so the polygon loop below can read it. A
								// score outside 0 to 10 matches no ring and leaves the earlier
								// point unchanged.
								model.HighPoint = pt;
							}
						}

						// The low-score vertex is computed in every mode, because the low polygon
						// is always drawn.
						if (model.LowScore == i - 1)
						{
							radians = ((startAngle + sweepAngle / 2) * (float)(System.Math.PI / 180f));
							labelPaint.GetTextBounds(label, 0, label.Length, labelRect);

							float tX = tempRectf.CenterX() + (float)System.Math.Cos(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);
							float tY = tempRectf.CenterY() + (float)System.Math.Sin(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);

							tX = tX - labelRect.Width() / 2;

							Point pt = new Point(tX, tY);
							model.LowPoint = pt;
						}


						if (IsThirdPath)
						{
							if (model.ThirdScore == i - 1)
							{
								radians = ((startAngle + sweepAngle / 2) * (float)(System.Math.PI / 180f));
								labelPaint.GetTextBounds(label, 0, label.Length, labelRect);

								float tX = tempRectf.CenterX() + (float)System.Math.Cos(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);
								float tY = tempRectf.CenterY() + (float)System.Math.Sin(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);

								tX = tX - labelRect.Width() / 2;

								Point pt = new Point(tX, tY);
								model.ThirdPoint = pt;
							}
						}


						// Paint settings are reapplied for each label because the caption ring
						// switches labelPaint to white.
						labelPaint.Color = Color.ParseColor("#000000");
						labelPaint.TextSize = 20;
						labelPaint.TextAlign = Paint.Align.Center;
						
						// The number follows the arc just drawn, offset 5 px from the path.
						canvas.DrawTextOnPath(label, arcPath, 0, 5, labelPaint);
					}

					if (i == linesCount - 1)
					{
						label = model.SectionValue;
						string[] array = null;

                        if (label.Contains("\n"))
                        {
	                        array = label.Split('\n');
                        }


						labelPaint.Color = Color.ParseColor("#ffffff");
						labelPaint.TextSize = 20;
						labelPaint.TextAlign = Paint.Align.Center;

						if (array != null && array.Length == 2)
						{
							canvas.DrawTextOnPath(array[0], arcPath, 0, 0, labelPaint);
							canvas.DrawTextOnPath(array[1], arcPath, 0, 20, labelPaint);
						}
						else
						{
							canvas.DrawTextOnPath(label, arcPath, 0, 5, labelPaint);
						}
					}

					// Writes the model back under its own key so the computed points stay in the
					// dictionary.
					ChartValues[(int)startAngle] = model;
				}
			}

			//chart internal lines
			for (var i = 0; i < sectionsCount; i++)
			{
				// Spokes run along each wedge boundary out to radius. The long constant converts
				// degrees to radians.
				var angle = i * sectionDegree;
				var dx = Math.Cos((0.0174532925199433333333333333333333 * angle));
				var dy = Math.Sin((0.0174532925199433333333333333333333 * angle));
				canvas.DrawLine(x, y, x + (float)(dx * radius), y + (float)(dy * radius), clearPaint);
			}


			//Second path
			
			if (!IsSiglePath)
			{
				// High-score polygon, with vertices in wedge order 0, 36, 72 and so on, closed
				// back to the first vertex. Each vertex also gets a 10 px dot.
				var path2 = new Path();
				// The loop covers Count entries, so the dictionary must hold exactly the
				// consecutive wedge keys.
				for (int i = 0; i < ChartValues.Count; i++)
				{
					var startAngle = i * sectionDegree;

					ChartModel model = ChartValues[(int)startAngle];
					Point pt = model.HighPoint;


					if (i == 0)
					{
						path2.MoveTo(pt.x, pt.y);
					}
					else
					{
						path2.LineTo(pt.x, pt.y);
					}

					canvas.DrawCircle(pt.x, pt.y, 10f, pathPaintCircle2);
				}
				path2.Close();
				//Fill the Path
				canvas.DrawPath(path2, pathPaintFill2);

				//Set path border
				canvas.DrawPath(path2, pathPaintBorder2);
			}
			

			//First 
			var path = new Path();
			// The low-score polygon is always drawn, after the high one, so it appears on top.
			for (int i = 0; i < ChartValues.Count; i++)
			{
				var startAngle = i * sectionDegree;

				ChartModel model = ChartValues[(int)startAngle];
				Point pt = model.LowPoint;


				if (i == 0)
				{
					path.MoveTo(pt.x, pt.y);
				}
				else
				{
					path.LineTo(pt.x, pt.y);
				}

				canvas.DrawCircle(pt.x, pt.y, 10f, pathPaintCircle1);
			}
			path.Close();
			//Fill the Path
			canvas.DrawPath(path, pathPaintFill1);

			//Set path border
			canvas.DrawPath(path, pathPaintBorder1);


			//Third 
			if (IsThirdPath)
			{
				// The third polygon is drawn last, so it lies over both others. Its default fill
				// is stronger than theirs.
				var path3 = new Path();
				for (int i = 0; i < ChartValues.Count; i++)
				{
					var startAngle = i * sectionDegree;

					ChartModel model = ChartValues[(int)startAngle];
					Point pt = model.ThirdPoint;


					if (i == 0)
					{
						path3.MoveTo(pt.x, pt.y);
					}
					else
					{
						path3.LineTo(pt.x, pt.y);
					}

					canvas.DrawCircle(pt.x, pt.y, 10f, pathPaintCircle3);
				}

				path3.Close();
				//Fill the Path
				canvas.DrawPath(path3, pathPaintFill3);
				//Set path border
				canvas.DrawPath(path3, pathPaintBorder3);
			}

			base.OnDraw(canvas);
		}

		/// <summary>
		/// Sets the wedge angle and the default paint styles and colours. It runs from each
		/// constructor, before any setter can recolour the paths.
		/// </summary>
		private void init()
		{
			tempRectf =new RectF();
			// Integer division gives 360 / 10 = 36. A count that does not divide 360 evenly would
			// leave a gap at the end of the circle, for example 7 * 51 = 357.
			sectionDegree = 360 / (sectionsCount);

			drawLinePaint.SetStyle(Paint.Style.Stroke);
			clearPaint.SetStyle(Paint.Style.FillAndStroke);
			clearPaint.Color = Color.ParseColor("#ffffff");
			clearPaint.StrokeWidth = 2;

			//First path
			pathPaintBorder1.SetStyle(Paint.Style.Stroke);
			pathPaintBorder1.Color = Color.ParseColor("#FA5903");
			pathPaintBorder1.StrokeWidth = 4;
			pathPaintBorder1.AntiAlias = true;

			pathPaintFill1.SetStyle(Paint.Style.Fill);
			pathPaintFill1.Color = Color.ParseColor("#FA5903");
			pathPaintFill1.StrokeWidth = 4;
			pathPaintFill1.AntiAlias = true;
			// The default fills are faint: alpha 10 here and for the second path, 50 for the
			// third. SetPathColor1 and SetPathColor2 raise theirs to 50.
			pathPaintFill1.Alpha = 10;

			pathPaintCircle1.SetStyle(Paint.Style.FillAndStroke);
			pathPaintCircle1.Color = Color.ParseColor("#FA5903");

			//Second path
			pathPaintBorder2.SetStyle(Paint.Style.Stroke);
			pathPaintBorder2.Color = Color.ParseColor("#2072C3");
			pathPaintBorder2.StrokeWidth = 4;
			pathPaintBorder2.AntiAlias = true;

			pathPaintFill2.SetStyle(Paint.Style.Fill);
			pathPaintFill2.Color = Color.ParseColor("#2072C3");
			pathPaintFill2.StrokeWidth = 4;
			pathPaintFill2.AntiAlias = true;
			pathPaintFill2.Alpha = 10;

			pathPaintCircle2.SetStyle(Paint.Style.FillAndStroke);
			pathPaintCircle2.Color = Color.ParseColor("#2072C3");

			//Third path
			pathPaintBorder3.SetStyle(Paint.Style.Stroke);
			pathPaintBorder3.Color = Color.ParseColor("#9000FF");
			pathPaintBorder3.StrokeWidth = 4;
			pathPaintBorder3.AntiAlias = true;

			pathPaintFill3.SetStyle(Paint.Style.Fill);
			pathPaintFill3.Color = Color.ParseColor("#9000FF");
			pathPaintFill3.StrokeWidth = 4;
			pathPaintFill3.AntiAlias = true;
			pathPaintFill3.Alpha = 50;

			pathPaintCircle3.SetStyle(Paint.Style.FillAndStroke);
			pathPaintCircle3.Color = Color.ParseColor("#9000FF");


			drawTablePaint.SetStyle(Paint.Style.Stroke);
			drawTablePaint.Color = Color.ParseColor("#FFE0D2");
			drawTablePaint.StrokeWidth = 4;

			drawDate1FillPaint.SetStyle(Paint.Style.FillAndStroke);
			drawDate1FillPaint.Color = Color.ParseColor("#FF672D");

			drawDate2FillPaint.SetStyle(Paint.Style.FillAndStroke);
			drawDate2FillPaint.Color = Color.ParseColor("#368CFB");

			drawDate3FillPaint.SetStyle(Paint.Style.FillAndStroke);
			drawDate3FillPaint.Color = Color.ParseColor("#9000FF");

			drawDate1StrokePaint.SetStyle(Paint.Style.Stroke);
			drawDate1StrokePaint.Color = Color.ParseColor("#FF672D");
			drawDate1StrokePaint.StrokeWidth = 4;

			drawDate2StrokePaint.SetStyle(Paint.Style.Stroke);
			drawDate2StrokePaint.Color = Color.ParseColor("#368CFB");
			drawDate2StrokePaint.StrokeWidth = 4;

			drawDate3StrokePaint.SetStyle(Paint.Style.Stroke);
			drawDate3StrokePaint.Color = Color.ParseColor("#9000FF");
			drawDate3StrokePaint.StrokeWidth = 4;

			labeltablePaint.Color = Color.ParseColor("#000000");
			labeltablePaint.TextSize = 50;

			drawLinesPaint.SetStyle(Paint.Style.Stroke);
			drawLinesPaint.Color = Color.ParseColor("#E6F7FD");
			drawLinesPaint.StrokeWidth = 3;

			BottomRectPaint.SetStyle(Paint.Style.FillAndStroke);
			BottomRectPaint.Color = Color.ParseColor("#ECF0F3");


		}

		/// <summary>
		/// Returns true for every event, which consumes the touch, so the view keeps receiving the
		/// move and up events of the gesture.
		/// </summary>
		public bool OnTouch(View v, MotionEvent e)
		{
			ManageTouch(v, e);
			return true;
		}

		/// <summary>
		/// Maps a touch inside the disk to a wedge and reports that wedge's model to the listener.
		/// Up or cancel clears the selection. A touch outside the radius only triggers a redraw.
		/// </summary>
		private void ManageTouch(View v, MotionEvent e)
		{
			if (mChartListener == null)
			{
				return;
			}


			// Offset from the disk centre. The distance check uses whatever radius was computed
			// last.
			var x = e.GetX() - (chartWidth / 2);
			var y = e.GetY() - (chartHeight / 2);
			if (Math.Sqrt((x * x) + (y * y)) < radius)
			{

				// With y pointing down, Atan2 gives angles clockwise from three o'clock, as the
				// arcs use, in the range -180 to 180. Negative angles are shifted into 0 to 360.
				// Example: a touch 100 px straight above the centre gives -90°, which becomes
				// 270°, so the wedge is (270/360)*10 = 7.5, truncated to 7, key 252.
				var touchAngle = System.Math.Atan2(e.GetY() - (chartHeight / 2), e.GetX() - (chartWidth / 2));
				var angleDegree = touchAngle * 57.29577951308232;
				if (angleDegree < 0d)
				{
					angleDegree += 360d;
				}

				if (e.Action == MotionEventActions.Down)
				{
					// Truncation picks the wedge. A touch straight below the centre gives 90°, so
					// 2.5 becomes wedge 2, key 72.
					currentSectionTouched = (int)((angleDegree / 360d) * sectionsCount);
				}
				else if (e.Action == MotionEventActions.Move)
				{
					currentSectionTouched = (int)((angleDegree / 360d) * sectionsCount);
				}
				else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
				{
					// Returning here means the listener is never called with a cleared selection.
					currentSectionTouched = -1;
					Invalidate();
					return;
				}


				// For any other action the previous wedge is kept and reported again. During a
				// move the same wedge is reported repeatedly.
				if (mChartListener != null &&
					currentSectionTouched > -1)
				{
					// Converts the wedge index back to its start-angle key: 7 * 36 = 252.
					int key = (int)(currentSectionTouched * sectionDegree);
					ChartModel model = ChartValues[key];

					mChartListener.OnClickSection(model);
				}
			}

			Invalidate();
		}


		/// <summary>
		/// The view registers itself as touch listener only while a listener is set. Passing null
		/// detaches touch handling completely.
		/// </summary>
		public void SetChartListener(IChartListener chartListener)
		{
			mChartListener = chartListener;
			if (chartListener == null)
			{
				SetOnTouchListener(null);
				return;
			}
			SetOnTouchListener(this);
		}

		//User Defined values
		public void SetPathColor1(Color color)
		{
			// Recolours the low polygon together with its date header box, legend swatch and
			// column outline. Fill alpha is reapplied after the colour because setting Color
			// resets alpha.
			pathPaintBorder1.Color = color;
			pathPaintFill1.Color = color;
			pathPaintCircle1.Color = color;

			pathPaintFill1.Alpha = 50;

			drawDate1FillPaint.Color = color;
			drawDate1StrokePaint.Color = color;
		}

		/// <summary>
		/// Same as SetPathColor1, for the high polygon and the second date's box, swatch and column
		/// outline.
		/// </summary>
		public void SetPathColor2(Color color)
		{
			pathPaintBorder2.Color = color;
			pathPaintFill2.Color = color;
			pathPaintCircle2.Color = color;

			pathPaintFill2.Alpha = 50;

			drawDate2FillPaint.Color = color;
			drawDate2StrokePaint.Color = color;
		}

		/// <summary>
		/// Keeps the caller's dictionary itself, not a copy. Later draws write points into it, and
		/// nothing here redraws the view.
		/// </summary>
		public void SetChartValues(Dictionary<int, ChartModel> chartValues)
		{
			ChartValues = chartValues;
		}

		/// <summary>
		/// Takes effect on the next draw. OnDraw and DrawPDF read the flag while they lay out the
		/// chart.
		/// </summary>
		public void SetSiglePath(bool path)
		{
			IsSiglePath = path;
		}

		public void SetThirdPath(bool path)
		{
			IsThirdPath = path;
		}

		/// <summary>
		/// Name and patient ID for the PDF header. The ID is printed only for HCP users and only
		/// when it is non-empty.
		/// </summary>
		public void SetUserInfo(string Name, string userid)
		{
			UserName = Name;
			PatientID = userid;
		}

		/// <summary>
		/// Header texts for the first, second and third value columns.
		/// </summary>
		public void SetDates(string date1, string date2, string date3)
		{
			Date1 = date1;
			Date2 = date2;
			Date3 = date3;
		}

		/// <summary>
		/// Renders the disk at the left of the page, then a caption column and one score column per
		/// path, coloured date headers, the name, a footer and a colour legend. It repeats the
		/// OnDraw geometry with page-based sizes and larger text. Afterwards radius, linesWidth and
		/// linesSpace keep the page values.
		/// </summary>
		public void DrawPDF(PdfDocument.Page page, Context context)
		{
			Android.Graphics.Canvas canvas = page.Canvas;

			// With three paths the disk shrinks to two fifths of the width, which makes room for a
			// fourth table column.
			if (IsThirdPath)
			{
				PDFWidth = (canvas.Width * 2) / 5;
			}
			else
			{
				PDFWidth = (canvas.Width) / 2;
			}
			PDFHeight = canvas.Height;

			var metrics = Resources.DisplayMetrics;

			linesSpace = (float)Math.Round(0.1 * (metrics.Xdpi / 160f));
			// Example: on a 1600 px wide page with three paths, PDFWidth is 640. If that is the
			// smaller side, linesWidth = 640 / 2 / 14 = 22 and radius = 320.
			if (PDFWidth > PDFHeight)
			{
				linesWidth = PDFHeight / 2 / 14;
				radius = (int)(((PDFHeight * linesCount) * 1f) / (linesCount * 2));
			}
			else
			{
				linesWidth = PDFWidth / 2 / 14;
				radius = (int)(((PDFWidth * linesCount) * 1f) / (linesCount * 2));
			}

			float x = (PDFWidth / 2);
			float y = (PDFHeight / 2);

			drawLinePaint.StrokeWidth = linesWidth;

			var alpha = 55;
			//chart lines
			for (int i = 0; i < linesCount; i++)
			{
				var left = 0f;
				var top = 0f;
				var right = 0f;
				var bottom = 0f;

				if (linesCount - 1 == i)
				{
					left = x - ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					top = y - ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					right = x + ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					bottom = y + ((linesWidth + linesSpace + 0.78f) * i + linesWidth / 2);
					drawLinePaint.StrokeWidth = linesWidth + 18;
				}
				else
				{
					left = x - ((linesWidth + linesSpace) * i + linesWidth / 2);
					top = y - ((linesWidth + linesSpace) * i + linesWidth / 2);
					right = x + ((linesWidth + linesSpace) * i + linesWidth / 2);
					bottom = y + ((linesWidth + linesSpace) * i + linesWidth / 2);
				}
				

				if (alpha < 255)
				{
					alpha = alpha + 20;
				}
				//chart sections
				for (int j = 0; j < sectionsCount; j++)
				{
					var startAngle = j * sectionDegree;
					var sweepAngle = sectionDegree;
					ChartModel model = ChartValues[(int)startAngle];
					// Resolves the colour resource through the supplied context rather than
					// through the view's Resources.
					drawLinePaint.Color = HelperMethods.GetColorFromResourceId(model.FillColor, context);
					drawLinePaint.Alpha = alpha;

					var arcPath = new Path();
					try
					{
						tempRectf.Set(left, top, right, bottom);
					}
					catch (ObjectDisposedException)
					{
						tempRectf = new RectF();
						tempRectf.Set(left, top, right, bottom);
					}

					canvas.DrawArc(tempRectf, startAngle, sweepAngle, false, drawLinePaint);

					//create arch
					arcPath.AddArc(tempRectf, startAngle, sweepAngle);

					//label

					if (i != 0 && i != linesCount - 1)
					{
						label = (i - 1) + "";
						float radians = 0;
						labelRect = new Rect();

						if (!IsSiglePath)
						{
							if (model.HighScore == i - 1)
							{
								radians = ((startAngle + sweepAngle / 2) * (float)(System.Math.PI / 180f));
								labelPaint.GetTextBounds(label, 0, label.Length, labelRect);

								float tX = tempRectf.CenterX() + (float)System.Math.Cos(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);
								float tY = tempRectf.CenterY() + (float)System.Math.Sin(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);

								tX = tX - labelRect.Width() / 2;

								Point pt = new Point(tX, tY);
								model.HighPoint = pt;
							}
						}

						if (model.LowScore == i - 1)
						{
							radians = ((startAngle + sweepAngle / 2) * (float)(System.Math.PI / 180f));
							labelPaint.GetTextBounds(label, 0, label.Length, labelRect);

							float tX = tempRectf.CenterX() + (float)System.Math.Cos(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);
							float tY = tempRectf.CenterY() + (float)System.Math.Sin(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);

							tX = tX - labelRect.Width() / 2;

							Point pt = new Point(tX,tY);
							model.LowPoint = pt;
						}

						if (IsThirdPath)
						{
							if (model.ThirdScore == i - 1)
							{
								radians = ((startAngle + sweepAngle / 2) * (float)(System.Math.PI / 180f));
								labelPaint.GetTextBounds(label, 0, label.Length, labelRect);

								float tX = tempRectf.CenterX() + (float)System.Math.Cos(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);
								float tY = tempRectf.CenterY() + (float)System.Math.Sin(radians) * (tempRectf.Width() / 2 + labelRect.Width() / 2);

								tX = tX - labelRect.Width() / 2;

								Point pt = new Point(tX, tY);
								model.ThirdPoint = pt;
							}
						}

						labelPaint.Color = Color.ParseColor("#000000");
						// Text here is 30 px instead of 20 on screen, and two-line captions use a
						// 30 px line gap.
						labelPaint.TextSize = 30;
						labelPaint.TextAlign = Paint.Align.Center;

						canvas.DrawTextOnPath(label, arcPath, 0, 5, labelPaint);
					}

					if (i == linesCount - 1)
					{
						label = model.SectionValue;


						string[] array = null;

						if (label.Contains("\n"))
						{
							array = label.Split('\n');
						}


						labelPaint.Color = Color.ParseColor("#ffffff");
						labelPaint.TextSize = 30;
						labelPaint.TextAlign = Paint.Align.Center;

						if (array != null && array.Length == 2)
						{
							canvas.DrawTextOnPath(array[0], arcPath, 0, 0, labelPaint);
							canvas.DrawTextOnPath(array[1], arcPath, 0, 30, labelPaint);
						}
						else
						{
							canvas.DrawTextOnPath(label, arcPath, 0, 5, labelPaint);
						}
					}

					ChartValues[(int)startAngle] = model;
				}
			}
			//chart internal lines
			for (var i = 0; i < sectionsCount; i++)
			{
				var angle = i * sectionDegree;
				var dx = Math.Cos((0.0174532925199433333333333333333333 * angle));
				var dy = Math.Sin((0.0174532925199433333333333333333333 * angle));
				canvas.DrawLine(x, y, x + (float)(dx * radius), y + (float)(dy * radius), clearPaint);
			}

			//Second path

			if (!IsSiglePath)
			{
				var path2 = new Path();
				for (int i = 0; i < ChartValues.Count; i++)
				{
					var startAngle = i * sectionDegree;

					ChartModel model = ChartValues[(int)startAngle];
					Point pt = model.HighPoint;


					if (i == 0)
					{
						path2.MoveTo(pt.x, pt.y);
					}
					else
					{
						path2.LineTo(pt.x, pt.y);
					}

					canvas.DrawCircle(pt.x, pt.y, 10f, pathPaintCircle2);
				}
				path2.Close();
				//Fill the Path
				canvas.DrawPath(path2, pathPaintFill2);

				//Set path border
				canvas.DrawPath(path2, pathPaintBorder2);
			}

			//First 
			var path = new Path();
			for (int i = 0; i < ChartValues.Count; i++)
			{
				var startAngle = i * sectionDegree;

				ChartModel model = ChartValues[(int)startAngle];
				Point pt = model.LowPoint;

				if (i == 0)
				{
					path.MoveTo(pt.x, pt.y);
				}
				else
				{
					path.LineTo(pt.x, pt.y);
				}

				canvas.DrawCircle(pt.x, pt.y, 10f, pathPaintCircle1);
			}
			path.Close();
			//Fill the Path
			canvas.DrawPath(path, pathPaintFill1);

			//Set path border
			canvas.DrawPath(path, pathPaintBorder1);

			//Third 
			if (IsThirdPath)
			{
				var path3 = new Path();
				for (int i = 0; i < ChartValues.Count; i++)
				{
					var startAngle = i * sectionDegree;

					ChartModel model = ChartValues[(int)startAngle];
					Point pt = model.ThirdPoint;


					if (i == 0)
					{
						path3.MoveTo(pt.x, pt.y);
					}
					else
					{
						path3.LineTo(pt.x, pt.y);
					}

					canvas.DrawCircle(pt.x, pt.y, 10f, pathPaintCircle3);
				}
				path3.Close();
				//Fill the Path
				canvas.DrawPath(path3, pathPaintFill3);

				//Set path border
				canvas.DrawPath(path3, pathPaintBorder3);
			}

			// The table area starts 150 px down and stops 160 px above the bottom edge, which
			// leaves room for headers above and the footer below.
			var Width = canvas.Width;
			var Height = canvas.Height - 150;

			// Caption column bounds by mode, for a 1600 px page: three paths 640 to 984, two paths
			// 800 to 1200, single path 800 to 1400.
			if (IsThirdPath)
			{
				mDrawBounds = new RectF(Width * 2 / 5, 150, Width * 8/ 13, Height-10);
			}
			else
			{
				if (!IsSiglePath)
				{
					mDrawBounds = new RectF(Width / 2, 150, Width * 3 / 4, Height - 10);
				}
				else
				{
					mDrawBounds = new RectF(Width / 2, 150, Width * 7 / 8, Height - 10);
				}
			}
			
			

			canvas.DrawRect(mDrawBounds, drawTablePaint);

			// The table has twelve equal rows: row 1 is blank, rows 2 to 11 list the ten wedges,
			// and row 12 holds the totals.
			var LineHeight = mDrawBounds.Height() / 12f;

			labeltablePaint.Color = Color.ParseColor("#000000");
			labeltablePaint.TextSize = 38;

			//Number at the left 
			for (int i = 1; i < 13; i++)
			{
				// Row lines are drawn under rows 1 to 11. The last row is closed by the
				// rectangle's own border.
				var y1 = LineHeight * i;
				if (i != 12)
				{
					canvas.DrawLine(mDrawBounds.Left, mDrawBounds.Top + y1, mDrawBounds.Right, mDrawBounds.Top + y1, drawLinesPaint);
				}

				switch (i)
				{
					case 1:
						break;
					case 12:
						break;
					default:
						// Maps rows to wedges so the table starts at wedge 7 (252 to 288 degrees,
						// centred on twelve o'clock) and continues clockwise. Rows 2 to 4 give val
						// 9 to 11, which are wedges 7 to 9. Rows 5 to 11 give val 2 to 8, which
						// are wedges 0 to 6.
						int val = 0;
						if (i == 2)
							val = 9;
						if (i == 3)
							val = 10;
						if (i == 4)
							val = 11;

						if (i == 5)
							val = 2;
						if (i == 6)
							val = 3;
						if (i == 7)
							val = 4;
						if (i == 8)
							val = 5;
						if (i == 9)
							val = 6;
						if (i == 10)
							val = 7;
						if (i == 11)
							val = 8;

						var startAngle3 = (val - 2) * sectionDegree;

						ChartModel model3 = ChartValues[(int)startAngle3];
						label = model3.SectionValue;

						labelRect = new Rect();
						labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

						// For country code IL, captions are centred in the column. Elsewhere they
						// start 30 px from its left edge.
						if (AppSettings.CountryCode.Equals("IL"))
						{

							xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
						}else
						{

							xpos = mDrawBounds.Left + 30f;
						}
						// Centres the text vertically in its row. Row i spans y1 - LineHeight to
						// y1, so the baseline goes at the row middle plus half the text height.
						ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

						canvas.DrawText(label, xpos, ypos, labeltablePaint);


						break;
				}

				// The last row of the caption column shows a fixed resource string in the total
				// colour at 50 px. It is upper-cased for AU and NZ.
				if (i == 12)
				{
					labeltablePaint.TextSize = 50;
					labeltablePaint.Color = Color.ParseColor("#C1999B");
					label = Resources.GetString(Resource.String.Red);
					if (AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
					{
						label = label.ToUpper();
					}
					labelRect = new Rect();
					labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);
					if (AppSettings.CountryCode.Equals("IL"))
					{

						xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
					}else
					{
						xpos = mDrawBounds.Left + 30f;
					}
					ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

					canvas.DrawText(label, xpos, ypos, labeltablePaint);
				}
			}

			//Values
			labeltablePaint.Color = Color.ParseColor("#000000");
			labeltablePaint.TextSize = 50;
			TotalScore = 0;

			// The low-score column exists only with two or more paths. It starts 10 px right of
			// the caption column: 994 to 1200 with three paths, or 1210 to 1400 with two, on a
			// 1600 px page.
			if (!IsSiglePath)
			{
				if (IsThirdPath)
				{
					mDrawBounds = new RectF(Width * 8 / 13 + 10, 150, Width * 3 / 4, Height - 10);
				}
				else
				{
					mDrawBounds = new RectF(Width * 3 / 4 + 10, 150, Width * 7 / 8, Height - 10);
				}

				LineHeight = mDrawBounds.Height() / 12f;

				for (int i = 1; i < 13; i++)
				{
					var y1 = LineHeight * i;
					if (i != 12)
					{
						canvas.DrawLine(mDrawBounds.Left, mDrawBounds.Top + y1, mDrawBounds.Right, mDrawBounds.Top + y1, drawLinesPaint);
					}

					switch (i)
					{
						case 1:
							break;
						case 12:
							break;
						default:
							int val = 0;
							if (i == 2)
								val = 9;
							if (i == 3)
								val = 10;
							if (i == 4)
								val = 11;

							if (i == 5)
								val = 2;
							if (i == 6)
								val = 3;
							if (i == 7)
								val = 4;
							if (i == 8)
								val = 5;
							if (i == 9)
								val = 6;
							if (i == 10)
								val = 7;
							if (i == 11)
								val = 8;

							var startAngle3 = (val - 2) * sectionDegree;

							ChartModel model3 = ChartValues[(int)startAngle3];

							
							// Adds up the same ten wedges shown, so the figure in row 12 is their
							// total.
							label = model3.LowScore+"";
							TotalScore = TotalScore + model3.LowScore;

							labelRect = new Rect();
							labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

							xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
							ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

							canvas.DrawText(label, xpos, ypos, labeltablePaint);


							break;
					}

					if (i == 12)
					{
						labeltablePaint.Color = Color.ParseColor("#C1999B");
						label = TotalScore + "";
						labelRect = new Rect();
						labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

						xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
						ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

						canvas.DrawText(label, xpos, ypos, labeltablePaint);
					}
				}

				// Outlined in the first date's colour to match its header box.
				canvas.DrawRect(mDrawBounds, drawDate1StrokePaint);
			}

			// The high-score column is drawn in every mode. It sits in the rightmost slot unless a
			// third column follows, and with a single path it is the only value column.
			TotalScore = 0;
			labeltablePaint.Color = Color.ParseColor("#000000");

			if (IsThirdPath)
			{
				mDrawBounds = new RectF(Width * 3 / 4 + 10, 150, Width * 7 / 8, Height - 10);
			}
			else
			{
				mDrawBounds = new RectF(Width * 7 / 8 + 10, 150, Width - 10, Height - 10);
			}

			LineHeight = mDrawBounds.Height() / 12f;

			for (int i = 1; i < 13; i++)
			{
				var y1 = LineHeight * i;
				if (i != 12)
				{
					canvas.DrawLine(mDrawBounds.Left, mDrawBounds.Top + y1, mDrawBounds.Right, mDrawBounds.Top + y1, drawLinesPaint);
				}

				switch (i)
				{
					case 1:
						break;
					case 12:
						break;
					default:
						int val = 0;
						if (i == 2)
							val = 9;
						if (i == 3)
							val = 10;
						if (i == 4)
							val = 11;

						if (i == 5)
							val = 2;
						if (i == 6)
							val = 3;
						if (i == 7)
							val = 4;
						if (i == 8)
							val = 5;
						if (i == 9)
							val = 6;
						if (i == 10)
							val = 7;
						if (i == 11)
							val = 8;

						var startAngle3 = (val - 2) * sectionDegree;

						ChartModel model3 = ChartValues[(int)startAngle3];
						label = model3.HighScore + "";
						TotalScore = TotalScore + model3.HighScore;
						labelRect = new Rect();
						labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

						xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
						ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

						canvas.DrawText(label, xpos, ypos, labeltablePaint);


						break;
				}

				if (i == 12)
				{
					labeltablePaint.Color = Color.ParseColor("#C1999B");
					label = TotalScore + "";
					labelRect = new Rect();
					labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

					xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
					ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

					canvas.DrawText(label, xpos, ypos, labeltablePaint);
				}
			}
			// Outlined in the second date's colour.
			canvas.DrawRect(mDrawBounds, drawDate2StrokePaint);

			// The third-score column takes the rightmost slot and is outlined in the third date's
			// colour.
			if (IsThirdPath)
			{
				TotalScore = 0;
				labeltablePaint.Color = Color.ParseColor("#000000");
				mDrawBounds = new RectF(Width * 7 / 8 + 10, 150, Width - 10, Height - 10);
				LineHeight = mDrawBounds.Height() / 12f;

				for (int i = 1; i < 13; i++)
				{
					var y1 = LineHeight * i;
					if (i != 12)
					{
						canvas.DrawLine(mDrawBounds.Left, mDrawBounds.Top + y1, mDrawBounds.Right, mDrawBounds.Top + y1, drawLinesPaint);
					}

					switch (i)
					{
						case 1:
							break;
						case 12:
							break;
						default:
							int val = 0;
							if (i == 2)
								val = 9;
							if (i == 3)
								val = 10;
							if (i == 4)
								val = 11;

							if (i == 5)
								val = 2;
							if (i == 6)
								val = 3;
							if (i == 7)
								val = 4;
							if (i == 8)
								val = 5;
							if (i == 9)
								val = 6;
							if (i == 10)
								val = 7;
							if (i == 11)
								val = 8;

							var startAngle3 = (val - 2) * sectionDegree;

							ChartModel model3 = ChartValues[(int)startAngle3];
							label = model3.ThirdScore + "";
							TotalScore = TotalScore + model3.ThirdScore;
							labelRect = new Rect();
							labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

							xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
							ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

							canvas.DrawText(label, xpos, ypos, labeltablePaint);


							break;
					}

					if (i == 12)
					{
						labeltablePaint.Color = Color.ParseColor("#C1999B");
						label = TotalScore + "";
						labelRect = new Rect();
						labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

						xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
						ypos = mDrawBounds.Top + y1 - LineHeight / 2 + labelRect.Height() / 2;

						canvas.DrawText(label, xpos, ypos, labeltablePaint);
					}
				}
				canvas.DrawRect(mDrawBounds, drawDate3StrokePaint);
			}

			//Square

			if (IsThirdPath)
			{
				// Date header boxes sit in the 10 to 140 px band, one above each value column. The
				// first box is placed according to the same mode tests as the columns.
				mDrawBounds = new RectF(Width * 8 / 13 + 10, 10, Width * 3 / 4, 140);
			}
			else
			{
				if (!IsSiglePath)
				{
					mDrawBounds = new RectF(Width * 3 / 4 + 10, 10, Width*7/8, 140);
				}
				else
				{
					mDrawBounds = new RectF(Width * 7 / 8 + 10, 10, Width-10, 140);
				}
			}
			
			canvas.DrawRect(mDrawBounds, drawDate1FillPaint);

			// The white text colour set here stays in effect for the second and third header texts
			// as well.
			labeltablePaint.Color = Color.ParseColor("#ffffff");
			label = Date1;
			labelRect = new Rect();
			labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

			xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
			ypos = ((mDrawBounds.Top + mDrawBounds.Bottom) / 2) + (labelRect.Height() / 2);

			canvas.DrawText(label, xpos, ypos, labeltablePaint);

			if (!IsSiglePath)
			{
				if (IsThirdPath)
				{
					mDrawBounds = new RectF(Width * 3/ 4 + 10, 10, Width*7/8, 140);
				}
				else
				{
					mDrawBounds = new RectF(Width*7/8 + 10, 10, Width-10, 140);
				}
				canvas.DrawRect(mDrawBounds, drawDate2FillPaint);

				label = Date2;
				labelRect = new Rect();
				labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

				xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
				ypos = ((mDrawBounds.Top + mDrawBounds.Bottom) / 2) + (labelRect.Height() / 2);

				canvas.DrawText(label, xpos, ypos, labeltablePaint);
			}


			if (IsThirdPath)
			{
				mDrawBounds = new RectF(Width*7/8 + 10, 10, Width-10, 140);
				canvas.DrawRect(mDrawBounds, drawDate3FillPaint);
				label = Date3;
				labelRect = new Rect();
				labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

				xpos = ((mDrawBounds.Left + mDrawBounds.Right) / 2) - (labelRect.Width() / 2);
				ypos = ((mDrawBounds.Top + mDrawBounds.Bottom) / 2) + (labelRect.Height() / 2);

				canvas.DrawText(label, xpos, ypos, labeltablePaint);
			}

			//Name

			labeltablePaint.Color = Color.ParseColor("#000000");
			// The name is drawn with its baseline at (60, 150), in black at the 50 px size left
			// from the table.
			label = UserName;
			labelRect = new Rect();
			labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

			xpos = 60;
			ypos = 150;

			canvas.DrawText(label, xpos, ypos, labeltablePaint);

			// The patient ID is printed in grey just below the name, and only for HCP users with a
			// non-empty ID.
			if (AppSettings.UserType == "HCP" && PatientID != null && !PatientID.Equals(""))
			{
				//PatientID
				labeltablePaint.Color = Color.ParseColor("#B5B6B9");
				label = PatientID;
				labelRect = new Rect();
				labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

				xpos = 60;
				ypos = 150+labelRect.Height()+10;

				canvas.DrawText(label, xpos, ypos, labeltablePaint);
			}

			//Drawing bottom rectangle
			if (!AppSettings.CountryCode.Equals("GB"))
			{
				// Grey band over the bottom 140 px. It is skipped for GB, which uses that area for
				// fixed footer lines.
				mDrawBounds  = new RectF(0,PDFHeight-140,Width,PDFHeight);

				canvas.DrawRect(mDrawBounds, BottomRectPaint);
			}
			//Date colors
			if (!IsThirdPath)
			{
				// The colour legend appears only with one or two paths. Its text keeps the paint's
				// last colour, which is black, or grey when a patient ID was printed.
				if (!IsSiglePath)
				{
					// Each swatch sits left of its text, between 85 and 40 px above the page
					// bottom. With a single path only one swatch and label appear, further to the
					// right.
					mDrawBounds = new RectF(Width * 9 / 16 - 40, PDFHeight - 40, Width * 9 / 16 - 5, PDFHeight - 85);
				}
				else
				{
					mDrawBounds = new RectF(Width * 13 / 16 + 20, PDFHeight - 40, Width * 13 / 16 + 65, PDFHeight - 85);
				}
				canvas.DrawRect(mDrawBounds, drawDate1FillPaint);

				
				label = Resources.GetString(Resource.String.Green);
				labelRect = new Rect();
				labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

				if (!IsSiglePath)
				{
					xpos = Width * 9 / 16 ;
				}
				else
				{
					xpos = Width * 13 / 16 +70;
				}
				ypos = PDFHeight - 70 + (labelRect.Height() / 2);

				canvas.DrawText(label, xpos, ypos, labeltablePaint);

				if (!IsSiglePath)
				{
					mDrawBounds = new RectF(Width * 13 / 16 - 40, PDFHeight - 40, Width * 13 / 16 - 5, PDFHeight - 85);
					canvas.DrawRect(mDrawBounds, drawDate2FillPaint);

					label = Resources.GetString(Resource.String.Blue);
					labelRect = new Rect();
					labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

					xpos = Width * 13 / 16 ;
					ypos = PDFHeight - 70 + (labelRect.Height() / 2);

					canvas.DrawText(label, xpos, ypos, labeltablePaint);
				}
			}
			
			// GB pages get three fixed text lines at 60 px from the left, with their middles 180,
			// 110 and 60 px above the bottom edge.
			if (AppSettings.CountryCode.Equals("GB"))
			{
				
					labeltablePaint.Color = Color.ParseColor("#000000");

					label = "IBD Disk is funded and developed by SyneLix";
					labelRect = new Rect();
					labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

					xpos = 60;
					ypos = PDFHeight- 180 + (labelRect.Height() / 2);

					canvas.DrawText(label, xpos, ypos, labeltablePaint);

					label = "UK-HUG-180131";
					labelRect = new Rect();
					labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

					xpos = 60;
					ypos = PDFHeight - 110 + (labelRect.Height() / 2);

					canvas.DrawText(label, xpos, ypos, labeltablePaint);

					label = "April 2019";
					labelRect = new Rect();
					labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

					xpos = 60;
					ypos = PDFHeight-60 + (labelRect.Height() / 2);

					canvas.DrawText(label, xpos, ypos, labeltablePaint);
				
			}

			// IL pages add a data-privacy resource string a quarter of the way across, near the
			// bottom edge.
			if (AppSettings.CountryCode.Equals("IL"))
			{
				labeltablePaint.Color = Color.ParseColor("#000000");
				label = Resources.GetString(Resource.String.DataPrivacy);
				
				labelRect = new Rect();
				labeltablePaint.GetTextBounds(label, 0, label.Length, labelRect);

				xpos = Width/4;
				ypos = PDFHeight - 60 + (labelRect.Height() / 2);

				canvas.DrawText(label, xpos, ypos, labeltablePaint);
			}

		}

	}
}
