/*
 * Builds one solid from numeric parameters and registers it as a drawing routine under the key
 * "ZBT_3Z_Y_CT_N". The delegate makes two closed four-point cross-sections and lofts between them.
 * It then deletes the sections, rotates the solid about Z and moves it from the origin to (x, y,
 * z). Finally it tags the solid with every input entry as extended data and colours it from
 * s["color"].
 */
using Calveren.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Point = Calveren.Plugin.Point;
namespace DrawMethod_ZBT_3Z_Y_CT_N
{
    public class DrawMethod_ZBT_3Z_Y_CT_N : MainFormWithIterface.IDrawMethod
    {
        public ValueTuple<string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>
            DrawMethod()
        {
            return ValueTuple.Create(new[] { "ZBT_3Z_Y_CT_N" }, (Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>)delegate (Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
            {
                double ctH = d["CTH"];
                double ctW1 = d["CTW1"];
                double ctW2 = d["CTW2"];
                double ctL1 = d["CTL1"];
                double ctL2 = d["CTL2"];
                double PAngle = d["P"] * Math.PI / 180;
                double w = d["W"];
                double a = d["a"] * Math.PI / 180;
                // With a = 90°, sin is 1 and tan(0) is 0, so AA = CTW1 + CTW2 and BB = W. For
                // example, CTW1 2, CTW2 1 and W 1 give sections spanning x 2 to 3. An a of 0 makes
                // AA and BB infinite.
                double AA = ctW1 / Math.Sin(a) + ctW2;
                double BB = w / Math.Sin(a) + ctL1 * Math.Tan(Math.PI / 2 - a);
                double angle1 = PAngle, angle2 = PAngle;
                // 北偏角 gets no degree conversion, unlike P and a.
                double x = d["x"], y = d["y"], z = d["z"], angle = d["北偏角"]+a- Math.PI / 2;
                // The top edge lies on a plane through x = BB sloping at P. The bottom drops by
                // CTH / cos(P), so the thickness square to that slope is CTH.
                var poses1 = new[]
                {
                    new Point(AA - ctW2 , -ctL2, -(AA - ctW2 - BB)*Math.Tan(angle1)),
                    new Point(AA - ctW2 , -ctL2, -(AA - ctW2 - BB)*Math.Tan(angle1)- ctH/Math.Cos(angle1)),
                    new Point(AA , -ctL2, -(AA - BB)*Math.Tan(angle1)-ctH/Math.Cos(angle1)),
                    new Point(AA , -ctL2, -(AA - BB)*Math.Tan(angle1))
                }
                ;
                var poses2 = new[]
                {
                    new Point(AA - ctW2 , -ctL1, -(AA - ctW2 - BB)*Math.Tan(angle2)),
                    new Point(AA - ctW2 , -ctL1, -(AA - ctW2 - BB)*Math.Tan(angle2)- ctH/Math.Cos(angle2)),
                    new Point(AA , -ctL1, -(AA - BB)*Math.Tan(angle2)-ctH/Math.Cos(angle2)),
                    new Point(AA , -ctL1, -( AA - BB)*Math.Tan(angle2))
                }
                ;
                // Flipping y puts the sections at +CTL2 and +CTL1, the span the loft covers.
                poses1 = poses1.Select(n => new Point(n.x, -n.y, n.z)).ToArray();
                poses2 = poses2.Select(n => new Point(n.x, -n.y, n.z)).ToArray();
                ulong cxid = CCreateObject.CreatePline(ref poses1[0], poses1.Length, true);
                ulong cxid2 = CCreateObject.CreatePline(ref poses2[0], poses2.Length, true);
                var objectIds = new[] { cxid, cxid2};
                ulong id3 = CCreateObject.LoftSolid(ref objectIds[0], objectIds.Length);
                CCreateObject.ObjectDelete(cxid);
                CCreateObject.ObjectDelete(cxid2);
                // Rotation comes before the move, so the solid turns about the origin it was built
                // around.
                CCreateObject.ObjectTransform_Z(id3, angle);
                CCreateObject.ObjectMove(id3, default(Point), new Point(x, y, z));
                foreach (var item in s)
                    Tools.AddXData(id3, item.Key, item.Value);
                // Numbers are stored as text via ToString, so their format follows the current
                // culture.
                foreach (var item in d)
                    Tools.AddXData(id3, item.Key, item.Value.ToString());
                // s must hold "color" as a name or hex value that the web colour converter
                // accepts.
                var color = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(id3, color.R, color.G, color.B);
            }
            );
        }
    }
}
