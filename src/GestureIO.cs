/*
 * Turns a gesture XML file into Gesture objects in a single forward pass over its nodes. A Gesture
 * start tag opens a new point list. Each Stroke start tag moves the stroke index forward, and each
 * Point adds a parsed point to the open list. A Gesture end tag wraps that list into a Gesture.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace DatasetReader
{
    public class GestureIO
    {
        public static Gesture[] Read(String fileName)
        {
            // A missing file gives an empty array instead of an exception.
            if (!File.Exists(fileName)) return new Gesture[] {};
            List<Gesture> gestures = new List<Gesture>();

            using (XmlTextReader reader = new XmlTextReader(File.OpenText(fileName)))
            {
                reader.XmlResolver = null;
                List<Point> points = null;
                int strokeId = -1;
                while (reader.Read())
                {
					// Uppercasing makes tag names match regardless of case, but the attributes
					// must still be exactly X, Y and T.
					string name = reader.Name.ToUpperInvariant();
					
					if (name == "GESTURE"){
					    switch (reader.NodeType)
					    {
						case XmlNodeType.Element:
							points = new List<Point>();
							// Resetting to -1 means each gesture's first Stroke gets index 0, and
							// points before any Stroke keep -1.
							strokeId = -1;
							break;
						case XmlNodeType.EndElement:
							gestures.Add(new Gesture(points.ToArray(), ""));
							break;
					    }						
					}
					
					if (name == "STROKE"){
						if (reader.NodeType == XmlNodeType.Element)
							strokeId++;
						continue;
					} 
					
					if (name == "POINT"){
						// The point is always an element node when inside a gesture node 
						Point p = new Point(float.Parse(reader["X"], CultureInfo.InvariantCulture), float.Parse(reader["Y"], CultureInfo.InvariantCulture), float.Parse(reader["T"], CultureInfo.InvariantCulture), strokeId);
						points.Add(p);
					}
                }

            }
            return gestures.ToArray();
        }
    }
}
