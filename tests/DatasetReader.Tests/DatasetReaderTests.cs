/*
 * Tests the gesture reader and the program's entry point. The first test writes a temporary XML
 * file, reads it back under a German culture and checks each point and stroke index. It then
 * checks that reading the deleted file gives an empty result. The second test runs the entry point
 * from the sample data folder, with empty input and captured output, and looks for exact summary
 * lines.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace DatasetReader
{
	// One class, so that the tests never run side by side: the summary test changes the
	// working directory and the console.
	public class DatasetReaderTests
	{
		[Fact]
		public void ReadGivesGesturesWithStrokesCountedPerGesture()
		{
			string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			// Element names differ in case, so every point is only read if names are matched
			// without regard to case.
			File.WriteAllText(fileName,
				"<Gestures>" +
				"<Gesture><Stroke><Point X=\"1\" Y=\"2\" T=\"3\"/><POINT X=\"4\" Y=\"5\" T=\"6\"/></Stroke>" +
				"<STROKE><point X=\"7.5\" Y=\"8\" T=\"9\"/></STROKE></Gesture>" +
				"<gesture><stroke><Point X=\"10\" Y=\"11\" T=\"12\"/></stroke></gesture>" +
				"</Gestures>");
			CultureInfo culture = CultureInfo.CurrentCulture;
			try
			{
				// Coordinates are read the same under a culture with a decimal comma.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				Gesture[] gestures = GestureIO.Read(fileName);
				// Restoring the culture before the asserts makes the expected strings use the
				// original culture, not de-DE, which would write 7.5 as 7,5.
				CultureInfo.CurrentCulture = culture;

				Assert.Equal(2, gestures.Length);
				// StrokeID counts from 0 within each gesture: the second stroke of the first
				// gesture gives 1, and the second gesture starts again at 0.
				Assert.Equal(new[] { "1 2 3 0", "4 5 6 0", "7.5 8 9 1" },
					Array.ConvertAll(gestures[0].Points, p => p.X + " " + p.Y + " " + p.T + " " + p.StrokeID));
				Assert.Equal(new[] { "10 11 12 0" },
					Array.ConvertAll(gestures[1].Points, p => p.X + " " + p.Y + " " + p.T + " " + p.StrokeID));
				Assert.All(gestures, g => Assert.Equal("", g.Name));
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
				File.Delete(fileName);
			}
			// The file is gone here, so reading a missing file must return an empty array rather
			// than throw.
			Assert.Empty(GestureIO.Read(fileName));
		}

		[Fact]
		public void MainSummarizesTheSampleDataset()
		{
			string folder = Directory.GetCurrentDirectory();
			TextWriter stdout = Console.Out;
			TextReader stdin = Console.In;
			StringWriter output = new StringWriter();
			try
			{
				Directory.SetCurrentDirectory(Path.Combine(AppContext.BaseDirectory, "data"));
				// Empty input means any console read gets end of input at once instead of waiting.
				Console.SetIn(new StringReader(""));
				Console.SetOut(output);
				// Null for both target and arguments fits a static entry point with no parameters.
				typeof(GestureIO).Assembly.EntryPoint.Invoke(null, null);
			}
			finally
			{
				Directory.SetCurrentDirectory(folder);
				Console.SetIn(stdin);
				Console.SetOut(stdout);
			}

			// The output is split into whole lines, so each Contains needs an exact match,
			// including padding spaces and the ".0%" form.
			string[] lines = output.ToString().Split(Environment.NewLine);
			Assert.Contains("Number of participants: 54, of which 27 participants with visual impairments", lines);
			Assert.Contains("Gender: 23 males and 31 females", lines);
			Assert.Contains("Mean age 29.2 years for participants with visual impairments and 28.9 years for participants without visual impairments.", lines);
			Assert.Contains("reading data for p.ID# 101_VI ...   2 samples (completion rate: 1.7%)", lines);
			Assert.Contains("reading data for p.ID# 001  ...   4 samples (completion rate: 3.3%)", lines);
			Assert.Contains("reading data for p.ID# 002  ...   0 samples (completion rate: .0%)", lines);
			Assert.Contains("Total: 6 gesture samples, of which 2 from participants with visual impairments.", lines);
		}
	}
}
