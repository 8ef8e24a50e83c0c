// A stand-in for the Small Basic library, which no registry serves: only what Nerds calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	// A number, or a shape for its name.
	public struct Primitive
	{
		/// <summary>
		/// Holds a boxed float or the Shape object itself, whereas Small Basic's Primitive holds
		/// text and names a shape by a string.
		/// </summary>
		internal object Value;
		public static implicit operator Primitive(float value) => new Primitive { Value = value };
		public static implicit operator float(Primitive primitive) => (float)primitive.Value;
	}

	internal sealed class Shape
	{
		internal Action<Graphics> Draw;
		internal Func<PointF> Offset = () => PointF.Empty;
	}

	internal sealed class Window : Form
	{
		internal readonly List<Shape> Drawings = new List<Shape>();
		internal Point Mouse;

		internal Window(EventWaitHandle shown)
		{
			DoubleBuffered = true;
			Shown += (sender, e) => shown.Set();
			new System.Windows.Forms.Timer { Interval = 20, Enabled = true }.Tick += (sender, e) => Invalidate();
		}

		protected override void OnFormClosed(FormClosedEventArgs e) => Environment.Exit(0);
		protected override void OnMouseMove(MouseEventArgs e) => Mouse = e.Location;

		protected override void OnPaint(PaintEventArgs e)
		{
			foreach (var shape in Drawings)
			{
				var offset = shape.Offset();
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
		public static float MouseX => Window.Mouse.X;
		public static float MouseY => Window.Mouse.Y;

		public static void DrawBoundText(float x, float y, float width, string text) => Add((graphics, pen, brush) => graphics.DrawString(text, Control.DefaultFont, brush, new RectangleF(x, y, width, 0)));
		public static void DrawEllipse(float x, float y, float width, float height) => Add((graphics, pen, brush) => graphics.DrawEllipse(pen, x, y, width, height));
		public static void FillEllipse(float x, float y, float width, float height) => Add((graphics, pen, brush) => graphics.FillEllipse(brush, x, y, width, height));
		public static void FillRectangle(float x, float y, float width, float height) => Add((graphics, pen, brush) => graphics.FillRectangle(brush, x, y, width, height));
		public static void FillTriangle(float x1, float y1, float x2, float y2, float x3, float y3) => Add((graphics, pen, brush) => graphics.FillPolygon(brush, new[] { new PointF(x1, y1), new PointF(x2, y2), new PointF(x3, y3) }));

		internal static Primitive Add(Action<Graphics, Pen, Brush> draw)
		{
			var pen = new Pen(Color.FromName(PenColor));
			var brush = new SolidBrush(Color.FromName(BrushColor));
			var shape = new Shape { Draw = graphics => draw(graphics, pen, brush) };
			Invoke(() => Window.Drawings.Add(shape));
			return new Primitive { Value = shape };
		}

		private static void Invoke(Action action) => Window.Invoke(action);
	}

	public static class Shapes
	{
		public static Primitive AddRectangle(float width, float height) => AddPolygon(PointF.Empty, new PointF(width, 0), new PointF(width, height), new PointF(0, height));
		public static Primitive AddText(string text) => GraphicsWindow.Add((graphics, pen, brush) => graphics.DrawString(text, Control.DefaultFont, brush, 0, 0));
		public static Primitive AddTriangle(float x1, float y1, float x2, float y2, float x3, float y3) => AddPolygon(new PointF(x1, y1), new PointF(x2, y2), new PointF(x3, y3));

		private static Primitive AddPolygon(params PointF[] points) => GraphicsWindow.Add((graphics, pen, brush) =>
		{
			graphics.FillPolygon(brush, points);
			graphics.DrawPolygon(pen, points);
		});

		public static void Animate(Primitive name, float x, float y, float milliseconds)
		{
			var shape = (Shape)name.Value;
			var from = shape.Offset();
			var start = Environment.TickCount;
			shape.Offset = () =>
			{
				var done = Math.Min(1, (Environment.TickCount - start) / milliseconds);
				return new PointF(from.X + (x - from.X) * done, from.Y + (y - from.Y) * done);
			};
		}
	}

	public static class TextWindow
	{
		/// <summary>
		/// Reads whole lines, retries on a line that is not a number and gives 0 at the end of
		/// input, whereas Small Basic's ReadNumber ignores typed keys that cannot be part of a
		/// number.
		/// </summary>
		public static float ReadNumber()
		{
			var line = Console.ReadLine();
			return line == null ? 0 : float.TryParse(line, out var number) ? number : ReadNumber();
		}

		// A terminal stays visible.
		public static void Hide()
		{
		}

		/// <summary>
		/// Always prints and waits for a key, while Small Basic waits only when its text window is
		/// open.
		/// </summary>
		public static void PauseIfVisible()
		{
			Console.WriteLine("Press any key to continue...");
			Console.ReadKey();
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
		public static void BeginProgram()
		{
			var shown = new ManualResetEvent(false);
			new Thread(() => Application.Run(GraphicsWindow.Window = new Window(shown))).Start();
			shown.WaitOne();
		}

		public static void EndProgram() => Environment.Exit(0);
	}
}
