using System;
using System.IO;
using Xunit;

namespace DatasetReader
{
	public class DatasetReaderTests
	{
		[Fact]
		public void ReadGivesGesturesWithStrokesCountedPerGesture()
		{
			string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			File.WriteAllText(fileName,
				"<Gestures>" +
				"<Gesture><Stroke><Point X=\"1\" Y=\"2\" T=\"3\"/><POINT X=\"4\" Y=\"5\" T=\"6\"/></Stroke>" +
				"<STROKE><point X=\"7.5\" Y=\"8\" T=\"9\"/></STROKE></Gesture>" +
				"<gesture><stroke><Point X=\"10\" Y=\"11\" T=\"12\"/></stroke></gesture>" +
				"</Gestures>");
			try
			{
				Gesture[] gestures = GestureIO.Read(fileName);

				Assert.Equal(2, gestures.Length);
				Assert.Equal(new[] { "1 2 3 0", "4 5 6 0", "7.5 8 9 1" },
					Array.ConvertAll(gestures[0].Points, p => p.X + " " + p.Y + " " + p.T + " " + p.StrokeID));
				Assert.Equal(new[] { "10 11 12 0" },
					Array.ConvertAll(gestures[1].Points, p => p.X + " " + p.Y + " " + p.T + " " + p.StrokeID));
				Assert.All(gestures, g => Assert.Equal("", g.Name));
			}
			finally
			{
				File.Delete(fileName);
			}
			Assert.Empty(GestureIO.Read(fileName));
		}

	}
}
