/*
 * Scans form-definition files on disk for controls that lie entirely within a grid's area. Each
 * file's text is wrapped in a DW root and parsed as XML. Grid objects and all other objects are
 * then gathered into name-to-rectangle maps, each rectangle moved to absolute coordinates by
 * adding the Location of every ancestor. Any non-grid rectangle contained in a grid rectangle is
 * reported, and the result is a list of text lines ready to display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    static class FloatingControlsFinder
    {
        /// <summary>
        /// For each file with hits, returns a header line, the comma-joined control names and a
        /// blank line. Files that do not exist are skipped, and with no hits at all the list holds
        /// only "No results found.".
        /// </summary>
        public static List<string> FindFloatingControlsInDWs(List<string> fileNames)
        {
            var retVal = new List<string>();

            foreach (var fileName in fileNames)
            {
                var xmlString = DWToXML(fileName);
                if (xmlString == null) continue;

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xmlString);

                var gridsAndLocations = 
                    GetRelevantGridsWithLocations(xmldoc);

                var nonGridControlsAndLocations =
                    GetRelevantControlsWithLocations(xmldoc);

                var overlaps = GetListOfOverlappingControls(
                    gridsAndLocations, nonGridControlsAndLocations);

                if (overlaps.Count > 0)
                {
                    retVal.Add(string.Format("Possible Floating controls inside {0}:", fileName));
                    retVal.Add(string.Join(",", overlaps));
                    retVal.Add("");
                }
            }

            if(retVal.Count == 0)
            {
                retVal.Add("No results found.");
            }

            return retVal;
        }

        /// <summary>
        /// Returns null for a missing path, which the caller treats as a skip.
        /// </summary>
        private static string DWToXML(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            string s;
            using (StreamReader sr = new StreamReader(path))
            {
                s = sr.ReadToEnd();
            }

            // *****
            // wrapping each DW in a pair of "DW" tags to enable traversal of all files:
            //First, add an opening "DW" tag right at the beginning before the existing opening tag.
            s = s.Insert(0, "<DW>");
            // Second, add the closing "DW" tag at the end.
            s = s.Insert(s.Length, "</DW>");
            // now it is a well formed xml.
            // *****  

            return s;
        }

        /// <summary>
        /// Checks every grid against every other control, and a name is added once per grid that
        /// contains it, so a control inside two grids appears twice. Rectangle.Contains needs the
        /// whole control inside, e.g. grid (0,0,100,100) holds (10,10,20,20) but not (90,90,20,20),
        /// which reaches 110.
        /// </summary>
        private static List<string> GetListOfOverlappingControls(
            Dictionary<string, Rectangle> gridsAndLocations,
            Dictionary<string, Rectangle> nonGridControlsAndLocations)
        {
            var retVal = new List<string>();

            foreach (var gridName in gridsAndLocations.Keys)
            {
                var gridRectangle = gridsAndLocations[gridName];

                foreach (var nonGridControlName in nonGridControlsAndLocations.Keys)
                {
                    var nonGridControlRectangle = nonGridControlsAndLocations[nonGridControlName];

                    if (gridRectangle.Contains(nonGridControlRectangle))
                    {
                        retVal.Add(nonGridControlName);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Collects grid objects by the type prefix. Each one must have a name, Location and Size,
        /// each value written as "x,y", e.g. "10,20". A missing one, or a value that is not two
        /// integers, throws, and two grids with the same name make Add throw.
        /// </summary>
        private static Dictionary<string, Rectangle> 
            GetRelevantGridsWithLocations(XmlDocument xmldoc)
        {
            var retVal = new Dictionary<string, Rectangle>();

            XmlNodeList nodeList =
                xmldoc.SelectNodes("//Object[starts-with(@type,\"Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Grid.DataGridTable\")]");

            foreach (XmlNode node in nodeList)
            {
                // user name of object:
                var nameAttribute = node.Attributes["name"].Value;

                // get the objects location propery:
                var locationString = node.SelectSingleNode("Property[@name='Location']").InnerText;
                var sizeString = node.SelectSingleNode("Property[@name='Size']").InnerText;

                var locationSplit = locationString.Split(',');
                var sizeSplit = sizeString.Split(',');

                var location = new Point(Convert.ToInt32(locationSplit[0]), Convert.ToInt32(locationSplit[1]));
                var size = new Size(Convert.ToInt32(sizeSplit[0]), Convert.ToInt32(sizeSplit[1]));

                // go up ancestor chain and find absolute location:
                var absoluteLocation = CalculateAbsoluteLocation(xmldoc, nameAttribute, location);

                retVal.Add(nameAttribute, new Rectangle(absoluteLocation, size));
            }

            return retVal;
        }

        /// <summary>
        /// Collects every object that is not a grid, skipping any that has a RunTimeHide property
        /// whatever its value, has no name, or lacks Location or Size. Nested objects are included,
        /// so a container and its children can all be reported, and duplicate names make Add throw.
        /// </summary>
        private static Dictionary<string, Rectangle> 
            GetRelevantControlsWithLocations(XmlDocument xmldoc)
        {
            var retVal = new Dictionary<string, Rectangle>();

            XmlNodeList nodeList =
                xmldoc.SelectNodes("//Object[not(starts-with(@type,\"Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Grid.DataGridTable\"))]");

            foreach (XmlNode node in nodeList)
            {
                if (node.SelectSingleNode("Property[@name='RunTimeHide']") != null)
                {
                    // this control is hidden pretty much =>
                    // => it is not floating on top of another.
                    continue;
                }

                // user name of object:
                var nameAttribute = node.Attributes["name"];
                if (nameAttribute == null) continue;

                var nameAttributeValue = nameAttribute.Value;

                var locationProperty =
                    node.SelectSingleNode("Property[@name='Location']");
                var sizeProperty =
                    node.SelectSingleNode("Property[@name='Size']");

                if (locationProperty == null || sizeProperty == null)
                {
                    continue;
                }

                // get the objects location propery:
                var locationString = locationProperty.InnerText;
                var sizeString = sizeProperty.InnerText;

                var locationSplit = locationString.Split(',');
                var sizeSplit = sizeString.Split(',');

                var location = new Point(Convert.ToInt32(locationSplit[0]), Convert.ToInt32(locationSplit[1]));
                var size = new Size(Convert.ToInt32(sizeSplit[0]), Convert.ToInt32(sizeSplit[1]));

                // go up ancestor chain and find absolute location:
                var absoluteLocation = CalculateAbsoluteLocation(xmldoc, nameAttributeValue, location);


                retVal.Add(nameAttributeValue, new Rectangle(absoluteLocation, size));
            }

            return retVal;
        }

        /// <summary>
        /// Adds the Location of every ancestor to the control's own offset, e.g. "5,5" inside a
        /// panel at "10,20" on a form at "0,0" gives (15,25). The control's own Location is a
        /// child, not an ancestor, so it is not counted twice. The query matches by name, so the
        /// ancestors of every object sharing that name are summed.
        /// </summary>
        private static Point CalculateAbsoluteLocation(XmlDocument xmldoc, string ctrName, Point p)
        {
            Point newPoint = new Point();
            newPoint.X = p.X;
            newPoint.Y = p.Y;

            // get a list of location properties of all ancestors of this control. add them up.
            // this should give the absolute location
            XmlNodeList ancestorsList =
                xmldoc.SelectNodes("//Object[@name=\"" + ctrName +
                "\"]/ancestor::*/Property[@name=\"Location\"]");
            foreach (XmlNode ancestorNode in ancestorsList)
            {
                // FirstChild is the text node that holds the "x,y" value.
                var ancestorLocationString = ancestorNode.FirstChild.Value;
                var ancestorLocationSplit = ancestorLocationString.Split(',');

                newPoint.X += Convert.ToInt32(ancestorLocationSplit[0]);
                newPoint.Y += Convert.ToInt32(ancestorLocationSplit[1]);
            }

            return newPoint;
        }
    }
}
