// Stand-in for the Mrx CAD system's plug-in API (Mrx.Plugin): no CAD system, only a drawing kept in memory,
// each object a list of points with its XData and colour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin {
    public struct Point {
        public double X, Y, Z;

        public Point(double x, double y, double z) {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawingObject {
        public List<Point> Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte R, G, B;
    }

    public static class Drawing {
        public static readonly Dictionary<ulong, DrawingObject> Objects = new Dictionary<ulong, DrawingObject>();
        private static ulong lastId;

        internal static ulong Add(IEnumerable<Point> points) {
            Objects[++lastId] = new DrawingObject { Points = points.ToList() };
            return lastId;
        }

        // The count items that lie one after another from first on, as the API's callers pass arrays.
        internal static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged {
            var items = new T[count];
            fixed (T* p = &first) {
                for (int i = 0; i < count; i++) {
                    items[i] = p[i];
                }
            }
            return items;
        }
    }

    public static class CCreateObject {
        public static ulong CreatePline(ref Point first, int count, bool closed) {
            return Drawing.Add(Drawing.Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count) {
            return Drawing.Add(Drawing.Read(ref first, count).SelectMany(id => Drawing.Objects[id].Points));
        }

        public static ulong BoolUnion(ref ulong first, int count) {
            var ids = Drawing.Read(ref first, count);
            ulong union = Drawing.Add(ids.SelectMany(id => Drawing.Objects[id].Points).Distinct());
            foreach (var id in ids) {
                Drawing.Objects.Remove(id);
            }
            return union;
        }

        public static void ObjectDelete(ulong id) {
            Drawing.Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle) {
            var points = Drawing.Objects[id].Points;
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            for (int i = 0; i < points.Count; i++) {
                var p = points[i];
                points[i] = new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z);
            }
        }

        public static void ObjectMove(ulong id, Point from, Point to) {
            var points = Drawing.Objects[id].Points;
            for (int i = 0; i < points.Count; i++) {
                var p = points[i];
                points[i] = new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z);
            }
        }
    }

    public static class Tools {
        public static void AddXData(ulong id, string key, string value) {
            Drawing.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) {
            var o = Drawing.Objects[id];
            o.R = r;
            o.G = g;
            o.B = b;
        }
    }
}
