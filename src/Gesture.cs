/*
 * Holds one gesture's points together with a name string.
 */
namespace DatasetReader
{
   public class Gesture
  {	 
	 public Point[] Points;	
	 public string Name = "";
	 public Gesture(Point[] points, string gestureName = "")   
	 {
		 Name = gestureName;
		Points = points;
	 }
   }
}
