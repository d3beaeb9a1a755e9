/*
 * Holds one parsed point's X, Y and T values together with its stroke index.
 */
namespace DatasetReader
{
   public class Point
  {
	 public float X, Y;
	 public int StrokeID;
	 public float T;
	   public Point(float x, float y, float t, int  strokeId)
	   {
		  X = x; Y = y; T = t; StrokeID = strokeId;
	   }
  }
}
