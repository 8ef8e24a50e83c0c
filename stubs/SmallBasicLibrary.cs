// A stand-in for the Small Basic library (Microsoft.SmallBasic.Library), which no package registry serves:
// only the members that Nerds calls, drawn with Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	/// <summary>
	/// A value of the program: a number or a text, kept as text.
	/// </summary>
	public struct Primitive
	{
		private string value;
		public static implicit operator Primitive(string value) => new Primitive { value = value };
		public static implicit operator Primitive(float value) => value.ToString(CultureInfo.InvariantCulture);
		public static implicit operator string(Primitive primitive) => primitive.value;
		public static implicit operator float(Primitive primitive) => float.Parse(primitive.value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A drawing, painted at its offset, which slides from one point to another over a time.
	/// </summary>
	internal sealed class Shape
	{
		internal Action<Graphics> Draw;
		internal PointF From, To;
		internal DateTime Start;
		internal double Milliseconds;

		internal PointF Offset
		{
			get
			{
				var done = (float)Math.Min(1, (DateTime.Now - Start).TotalMilliseconds / Milliseconds);
				return new PointF(From.X + (To.X - From.X) * done, From.Y + (To.Y - From.Y) * done);
			}
		}
	}

	/// <summary>
	/// The form of the graphics window: it paints every drawing again 50 times a second.
	/// </summary>
	internal sealed class Window : Form
	{
		internal readonly List<Shape> Drawings = new List<Shape>();
		internal float MouseX, MouseY;

		internal Window()
		{
			DoubleBuffered = true;
			new System.Windows.Forms.Timer { Interval = 20, Enabled = true }.Tick += (sender, e) => Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			MouseX = e.X;
			MouseY = e.Y;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			foreach (var shape in Drawings)
			{
				var offset = shape.Offset;
				e.Graphics.TranslateTransform(offset.X, offset.Y);
				shape.Draw(e.Graphics);
				e.Graphics.ResetTransform();
			}
		}
	}

	public static class GraphicsWindow
	{
		internal static Window Window;
		public static string BrushColor { get; set; }
		public static string PenColor { get; set; }
		public static string BackgroundColor { set => Invoke(() => Window.BackColor = Color.FromName(value)); }
		public static int Height { set => Invoke(() => Window.ClientSize = new Size(Window.ClientSize.Width, value)); }
		public static int Width { set => Invoke(() => Window.ClientSize = new Size(value, Window.ClientSize.Height)); }
		public static float MouseX => Window.MouseX;
		public static float MouseY => Window.MouseY;

		public static void DrawBoundText(float x, float y, float width, string text) => Add((graphics, pen, brush) => graphics.DrawString(text, Control.DefaultFont, brush, new RectangleF(x, y, width, Window.ClientSize.Height)));
		public static void DrawEllipse(float x, float y, float width, float height) => Add((graphics, pen, brush) => graphics.DrawEllipse(pen, x, y, width, height));
		public static void FillEllipse(float x, float y, float width, float height) => Add((graphics, pen, brush) => graphics.FillEllipse(brush, x, y, width, height));
		public static void FillRectangle(float x, float y, float width, float height) => Add((graphics, pen, brush) => graphics.FillRectangle(brush, x, y, width, height));

		public static void FillTriangle(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			var points = new[] { new PointF(x1, y1), new PointF(x2, y2), new PointF(x3, y3) };
			Add((graphics, pen, brush) => graphics.FillPolygon(brush, points));
		}

		/// <summary>
		/// Keeps a drawing in the colours set now, and returns it.
		/// </summary>
		internal static Shape Add(Action<Graphics, Pen, Brush> draw)
		{
			var pen = new Pen(Color.FromName(PenColor));
			var brush = new SolidBrush(Color.FromName(BrushColor));
			var shape = new Shape { Draw = graphics => draw(graphics, pen, brush) };
			Invoke(() => Window.Drawings.Add(shape));
			return shape;
		}

		internal static void Invoke(Action action) => Window.Invoke(action);
	}

	public static class Shapes
	{
		private static readonly Dictionary<string, Shape> named = new Dictionary<string, Shape>();

		public static string AddRectangle(float width, float height) => Add((graphics, pen, brush) =>
		{
			graphics.FillRectangle(brush, 0, 0, width, height);
			graphics.DrawRectangle(pen, 0, 0, width, height);
		});

		public static string AddText(string text) => Add((graphics, pen, brush) => graphics.DrawString(text, Control.DefaultFont, brush, 0, 0));

		public static string AddTriangle(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			var points = new[] { new PointF(x1, y1), new PointF(x2, y2), new PointF(x3, y3) };
			return Add((graphics, pen, brush) =>
			{
				graphics.FillPolygon(brush, points);
				graphics.DrawPolygon(pen, points);
			});
		}

		public static void Animate(string name, float x, float y, double milliseconds) => GraphicsWindow.Invoke(() =>
		{
			var shape = named[name];
			shape.From = shape.Offset;
			shape.To = new PointF(x, y);
			shape.Start = DateTime.Now;
			shape.Milliseconds = milliseconds;
		});

		private static string Add(Action<Graphics, Pen, Brush> draw)
		{
			var name = "Shape" + (named.Count + 1);
			named[name] = GraphicsWindow.Add(draw);
			return name;
		}
	}

	public static class TextWindow
	{
		private static bool hidden;

		/// <summary>
		/// Reads lines until one is a number; at the end of input, 0.
		/// </summary>
		public static float ReadNumber()
		{
			string line;
			float number;
			while ((line = Console.ReadLine()) != null)
			{
				if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				{
					return number;
				}
			}
			return 0;
		}

		public static void Hide() => hidden = true;

		public static void PauseIfVisible()
		{
			if (!hidden)
			{
				Console.WriteLine("Press any key to continue...");
				Console.ReadKey(true);
			}
		}
	}

	public static class Program
	{
		public static void Delay(int milliseconds) => Thread.Sleep(milliseconds);
	}
}

namespace Microsoft.SmallBasic.Library.Internal
{
	public static class SmallBasicApplication
	{
		/// <summary>
		/// Opens the graphics window on a thread of its own, and returns once it is shown.
		/// Closing it ends the program.
		/// </summary>
		public static void BeginProgram()
		{
			var shown = new ManualResetEvent(false);
			new Thread(() =>
			{
				GraphicsWindow.Window = new Window();
				GraphicsWindow.Window.Shown += (sender, e) => shown.Set();
				GraphicsWindow.Window.FormClosed += (sender, e) => Environment.Exit(0);
				Application.Run(GraphicsWindow.Window);
			}).Start();
			shown.WaitOne();
		}

		public static void EndProgram() => Environment.Exit(0);
	}
}
