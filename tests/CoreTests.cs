using System.Drawing;
using EdgeWrite;
using Xunit;

namespace EdgeWrite.Tests
{
	public class CoreTests
	{
		static Recognizer NewRecognizer()
		{
			Recognizer ew = new Recognizer(new EwRectangle(0, 0, 100, 100));
			return ew;
		}

		static PointF At(EwRegion corner)
		{
			switch (corner)
			{
			case EwRegion.TopLeft: return new PointF(2, 2);
			case EwRegion.TopRight: return new PointF(98, 2);
			case EwRegion.BottomRight: return new PointF(98, 98);
			default: return new PointF(2, 98);
			}
		}

		static EwResult Stroke(Recognizer ew, params EwRegion[] corners)
		{
			foreach (EwRegion c in corners)
				ew.AddPoint(At(c));
			return ew.Recognize(false);
		}

		[Fact]
		public void StrokeThroughCornersIsTheCharsetsCharacter()
		{
			EwResult r = Stroke(NewRecognizer(), EwRegion.TopLeft, EwRegion.TopRight);
			Assert.Equal("a", r.DisplayString);
		}
	}
}
