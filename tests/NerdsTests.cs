/*
 * Runs Nerds.exe under mono with one line on standard input and waits six seconds. It then reads
 * screen pixels to check what was drawn, and moves the pointer with xdotool to see whether red
 * follows it.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using Xunit;

public class NerdsTests
{
	private Process nerds;

	private void Start(string input)
	{
		nerds = Process.Start(new ProcessStartInfo("mono", "Nerds.exe") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
		nerds.StandardInput.WriteLine(input);
		Thread.Sleep(6000);
	}

	// The window stands at (22, 22).
	private static bool Shows(string color, int x, int y)
	{
		var screen = new Bitmap(50, 50);
		Graphics.FromImage(screen).CopyFromScreen(22 + x, 22 + y, 0, 0, screen.Size);
		var argb = Color.FromName(color).ToArgb();
		// Looks for an exact ARGB match among the square's 2500 pixels, where index 51 is pixel
		// (1, 1).
		return Enumerable.Range(0, 2500).Any(pixel => screen.GetPixel(pixel % 50, pixel / 50).ToArgb() == argb);
	}

	[Theory]
	[InlineData("", "Green", 30, 80)]
	[InlineData("1", "Green", 300, 300)]
	[InlineData("abc\n2", "Red", 550, 550)]
	public void DrawsAndWaits(string input, string color, int x, int y)
	{
		Start(input);
		Assert.True(Shows(color, x, y));
		// With the window at (22, 22), the pointer goes to window point (400, 400) and then (400,
		// 100). Red is expected there, and gone from (400, 400), only when the input is not empty.
		Process.Start("xdotool", "mousemove 422 422 sleep 3 mousemove 422 122 sleep 3").WaitForExit();
		Assert.Equal(input != "", Shows("Red", 400, 100) && !Shows("Red", 400, 400));
		nerds.Kill();
	}

	[Fact]
	public void BelowOneEnds()
	{
		Start("0");
		Assert.Contains("Press any key", nerds.StandardOutput.ReadToEnd());
		Assert.Equal(0, nerds.ExitCode);
	}
}
