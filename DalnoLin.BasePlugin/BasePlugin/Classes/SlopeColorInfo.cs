// Program D's slope-rendering colour ranges and their JSON file reader, missing from the tree: the slope designer
// keeps one colour per slope range (degrees) in <workspace>_SlopeColor.js or the standard SlopeRenderColor.json.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// One slope range, from StartSlope to EndSlope degrees, and its colour (Alpa 0 marks a gap with no colour).
    /// </summary>
    public class SlopeColorInfo : ICloneable
    {
        public int StartSlope { get; set; }
        public int EndSlope { get; set; }
        public int Alpa { get; set; }
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }

        /// <summary>The range's colour from Alpa, Red, Green and Blue (not written to the file).</summary>
        [JsonIgnore]
        public Color SlopeColor => Color.FromArgb(Alpa, Red, Green, Blue);

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Reads and writes the list of slope ranges as a JSON array (UTF-8).
    /// </summary>
    public static class JsonHandeler
    {
        /// <summary>
        /// The ranges in the file; an empty list when the file is empty or holds no array.
        /// </summary>
        public static List<SlopeColorInfo> JsonToObj(string filePath)
        {
            string json = File.ReadAllText(filePath, Encoding.UTF8);
            return JsonConvert.DeserializeObject<List<SlopeColorInfo>>(json) ?? new List<SlopeColorInfo>();
        }

        /// <summary>
        /// Writes the ranges to the file, replacing it.
        /// </summary>
        public static void ObjToJson(List<SlopeColorInfo> infos, string filePath)
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(infos, Formatting.Indented), Encoding.UTF8);
        }
    }
}
