using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

/// <summary>
/// Represents the Sub-Routine for Triangles program.
/// </summary>
internal sealed class _SmallBasicProgram
{
	/// <summary>
	/// Defines the entry point of the program.
	/// </summary>
	internal static void Main()
	{
		SmallBasicApplication.BeginProgram();
		GraphicsWindow.Height = 600; // Sets the height of the graphics window to 600 pixels.
		GraphicsWindow.Width = 600; // Sets the width of the graphics window to 600 pixels.
		GraphicsWindow.BackgroundColor = "Black"; // Sets the graphics window's background color to black.
		GraphicsWindow.BrushColor = "Green"; // Sets the brush color of the graphics window to green.
		GraphicsWindow.PenColor = "Yellow"; // Sets the pen color of the graphics window to yellow.
		GraphicsWindow.DrawBoundText(30, 80, 100, "Enter 1 or 2 into the text window for some cool effects. Then mouse over for a message.");
		x = TextWindow.ReadNumber();
		if (x == 1) // If x equals 1
		{
			TextWindow.Hide(); // Hides the text window.
			GraphicsWindow.DrawEllipse(225, 225, 150, 150); // Draws an ellipse on the graphics window at cordinate (225, 225), that is 150 pixels wide and 150 pixels high.
			GraphicsWindow.FillEllipse(226, 226, 149, 149);  // Fills an ellipse on the graphics window at the cordinate (226, 226), that is 149 pixels wide and 149 pixels high.
			triangle = Shapes.AddTriangle(75, 125, 50, 180, 25, 125); // Adds the triangle shape to the graphics window.
			Shapes.Animate(triangle, 450, 400, 2000); // Moves the triangle to the position x = 450 and y = 400, in 2 second(s)
			// The 2500 ms wait outlasts the 2000 ms move, so the triangle arrives before it is
			// sent back.
			Program.Delay(2500); // Freezes the program for 2500 milliseconds
			Shapes.Animate(triangle, 50, 25, 2000);
			// Setting the brush before AddText makes the text red.
			GraphicsWindow.BrushColor = "Red"; // Sets the brush color of the graphics window to red.
			nerds = Shapes.AddText("NERDS RULE!"); // Adds the text shape to the graphics window.
			// This loop has no exit, so the program keeps running here until the window is closed
			// and never reaches the lines after this branch.
			while (true)
			{
				mx = GraphicsWindow.MouseX;
				my = GraphicsWindow.MouseY;
				Shapes.Animate(nerds, mx, my, 500); // Moves the text shape to the mouse position, in 0.5 second(s).
			}
		}
		// Any value other than 1 that is above 1, such as 1.5, lands here, since the branch above
		// never falls through.
		if (x > 1) // If x is greater than 1
		{
			TextWindow.Hide(); // Hides the text window.
			GraphicsWindow.BrushColor = "Red"; // Sets the brush color of the graphics window to red.
			GraphicsWindow.FillTriangle(100, 25, 125, 125, 100, 25); // Draws a filled triangle on the graphics window at the co-ordinates (100, 25), (125, 125) and (100, 25). 
			GraphicsWindow.FillRectangle(500, 500, 100, 100); // Draws a rectangle on the graphics window at co-ordinate (500, 500) that is 100 pixels wide and 100 pixels high.
			rectangle = Shapes.AddRectangle(100, 100); // Adds a rectangle shape, 100 pixels wide and 100 pixels high, to the graphics window.
			Shapes.Animate(rectangle, 500, 500, 2000); // Moves the rectangle to the position x = 500 and y = 500, in 2 second(s)
			Program.Delay(2500); // Freezes the program for 2500 milliseconds
			Shapes.Animate(rectangle, 100, 100, 2000);
			// The text appears while the rectangle is still moving back, since 200 ms is shorter
			// than its 2000 ms move.
			Program.Delay(200); // Freezes the program for 200 milliseconds
			nerds = Shapes.AddText("NERDS RULE!"); // Adds the text shape to the graphics window.
			while (true)
			{
				mx = GraphicsWindow.MouseX;
				my = GraphicsWindow.MouseY;
				// A 100 ms move makes the text reach the pointer sooner than the 500 ms used in
				// the other branch.
				Shapes.Animate(nerds, mx, my, 100);
			}
		}
		// Reached only when x is below 1, because both branches above loop forever.
		TextWindow.PauseIfVisible(); // Pauses the program if the text window is visible.
		SmallBasicApplication.EndProgram();
	}
	/// <summary>
	/// Represents the x.
	/// </summary>
	private static Primitive x;
	/// <summary>
	/// Represents the triangle.
	/// </summary>
	private static Primitive triangle;
	/// <summary>
	/// Represents the mx.
	/// </summary>
	private static Primitive mx;
	/// <summary>
	/// Represents the my.
	/// </summary>
	private static Primitive my;
	/// <summary>
	/// Represents the nerds.
	/// </summary>
	private static Primitive nerds;
	/// <summary>
	/// Represents the rectangle.
	/// </summary>
	private static Primitive rectangle;
}
