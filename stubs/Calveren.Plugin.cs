// Stand-in for the CAD system's plug-in API: an in-memory model of objects by id, not the CAD system.
using System;
using System.Collections.Generic;
namespace Calveren.Plugin
{
    public struct Point
    {
        public double x, y, z;
        public Point(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
    }
    public class CadObject
    {
        public List<Point[]> Outlines = new List<Point[]>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }
    public static class CCreateObject
    {
        public static Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;
        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }
        static ulong Add(CadObject o) { Objects[++lastId] = o; return lastId; }
        static void Map(ulong id, Func<Point, Point> f)
        {
            foreach (var outline in Objects[id].Outlines)
                for (int i = 0; i < outline.Length; i++) outline[i] = f(outline[i]);
        }
        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            var o = new CadObject();
            o.Outlines.Add(Read(ref first, count));
            return Add(o);
        }
        public static ulong LoftSolid(ref ulong firstId, int count)
        {
            var o = new CadObject();
            foreach (var id in Read(ref firstId, count)) o.Outlines.Add((Point[])Objects[id].Outlines[0].Clone());
            return Add(o);
        }
        public static void ObjectDelete(ulong id) { Objects.Remove(id); }
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Map(id, p => new Point(p.x * c - p.y * s, p.x * s + p.y * c, p.z));
        }
        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Map(id, p => new Point(p.x + to.x - from.x, p.y + to.y - from.y, p.z + to.z - from.z));
        }
    }
    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) { CCreateObject.Objects[id].XData[key] = value; }
        public static void SetObjectColor(ulong id, byte r, byte g, byte b) { CCreateObject.Objects[id].Color = new[] { r, g, b }; }
    }
}
