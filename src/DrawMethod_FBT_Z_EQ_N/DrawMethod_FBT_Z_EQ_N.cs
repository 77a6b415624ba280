/*
 * Builds one sloped, skew-angled pier solid from named dimensions and registers it as a named
 * drawing method. The returned action reads every size from the double dictionary. It turns them
 * into three closed four-point profiles at increasing Y positions, lofts neighbouring profiles and
 * unions the two lofts. It then deletes the profiles, rotates and moves the solid into place, and
 * tags it with every input value and a color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_FBT_Z_EQ_N {
    public class DrawMethod_FBT_Z_EQ_N : MainFormWithIterface.IDrawMethod {
        /// <summary>
        /// Returns the method names paired with the drawing action; the action's third argument is
        /// not read.
        /// </summary>
        public (string[] methodName, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod() {
            return (
                new string[] {
                    "FBT_Z_EQ_N",
                }, (strDict, doubleDict, tempIds) => {
                    // 扶臂墩-Z型(斜坡,几字型,带尾墙) 尺寸
                    double EQH1 = doubleDict["EQH1"]; //墩身宽
                    double EQH2 = doubleDict["EQH2"]; //帽梁宽
                    double EQH3 = doubleDict["EQH3"]; //墩身高
                    double BQL = doubleDict["BQL"]; //板桥长
                    double EQL1 = doubleDict["EQL1"]; //墩身斜面长
                    double EQL2 = doubleDict["EQL2"]; //帽梁长

                    double EQW1 = doubleDict["EQW1"]; //墩身厚
                    double EQW2 = doubleDict["EQW2"]; //帽梁厚
                    // P and a arrive in degrees and are converted to radians here.
                    double p = doubleDict["P"] * Math.PI / 180; //斜板角度;
                    double W = doubleDict["W"]; //挡墙厚
                    double a = doubleDict["a"] * Math.PI / 180; //墩身倾斜角
                    // Full height of the first two profiles; the third profile drops only EQH1.
                    double mid = EQH1 + EQH2;
                    // Dividing by sin(a) stretches a thickness along the skewed axis; with a = 90°
                    // it stays unchanged.
                    double ridH1 = EQW1 / Math.Sin(a);
                    double ridH2 = EQW2 / Math.Sin(a);

                    double ridL1 = EQL1 * Math.Sin(a) - BQL;

                    double ridL3 = EQL1 * Math.Sin(a); //墩身顶长
                    double longW = W / Math.Sin(a); //挡土墙长
                    // Shortens ridH1 by the skew offset at Y = BQL; e.g. EQW1 = 1.732, a = 60°,
                    // BQL = 2 gives ridH1 = 2 and 2 − 2·tan30° ≈ 0.845.
                    double ridL1_1 = ridH1 - BQL*Math.Tan(Math.PI/2 - a);//墩身慢坡底长

                    double ridL1_2 = ridH1 - ridL3*Math.Tan(Math.PI/2 - a);//墩身慢坡顶长

                    double ridL1_3 = ridH1 - (BQL+EQL2)*Math.Tan(Math.PI/2 - a);

                    double longL1 = longW - BQL*Math.Tan(Math.PI/2 - a);//挡土墙慢坡长

                    double longL1_1 = longW - ridL3*Math.Tan(Math.PI/2 - a);//挡土墙快坡长

                    double longL2 = longW - (BQL+EQL2)*Math.Tan(Math.PI/2 - a);//挡土墙总长

                    // All three slope angles equal P, so every profile top falls at the same rate
                    // along X.
                    double ridAngle1 = p;
                    double longAngle1 = p;
                    double longAngle2 = p;

                    double x = doubleDict["x"];
                    double y = doubleDict["y"];
                    double z = doubleDict["z"];
                    double beipianjiao = doubleDict["北偏角"];

                    // Profile at Y = BQL, ridH2 wide in X; its Z values start from EQH3/cos(p) and
                    // shift by tan(p) times the X offset against longL1, giving a sloped top.
                    Point[] ridPoints1 = {
                        new Point(-ridL1_1,BQL,EQH3/Math.Cos(longAngle1)-(ridL1_1-longL1)*Math.Tan(longAngle1)),
                        new Point(-ridL1_1,BQL,(EQH3-mid)/Math.Cos(longAngle1)-(ridL1_1-longL1)*Math.Tan(longAngle1)),
                        new Point(-ridL1_1+ridH2,BQL,(EQH3-mid)/Math.Cos(longAngle1)-(ridL1_1-longL1-ridH2)*Math.Tan(longAngle1)),
                        new Point(-ridL1_1+ridH2,BQL,EQH3/Math.Cos(longAngle1)-(ridL1_1-longL1-ridH2)*Math.Tan(longAngle1)),
                    };
                    // Same shape at Y = BQL + EQL2, using the offsets for that Y.
                    Point[] ridPoints2 = {
                        new Point(-ridL1_3,BQL+EQL2,EQH3/Math.Cos(longAngle2)-(ridL1_3-longL2)*Math.Tan(longAngle2)),
                        new Point(-ridL1_3,BQL+EQL2,(EQH3-mid)/Math.Cos(longAngle2)-(ridL1_3-longL2)*Math.Tan(longAngle2)),
                        new Point(-(ridL1_3-ridH2),BQL+EQL2,(EQH3-mid)/Math.Cos(longAngle2)-(ridL1_3-ridH2-longL2)*Math.Tan(longAngle2)),
                        new Point(-(ridL1_3-ridH2),BQL+EQL2,EQH3/Math.Cos(longAngle2)-(ridL1_3-ridH2-longL2)*Math.Tan(longAngle2))
                    };
                    // Third profile at Y = BQL + ridL1, only EQH1 deep.
                    Point[] longPoints1 = {
                        new Point(-ridL1_2,BQL+ridL1,EQH3/Math.Cos(ridAngle1)-(ridL1_2-longL1_1)*Math.Tan(ridAngle1)),
                        new Point(-ridL1_2,BQL+ridL1,(EQH3-EQH1)/Math.Cos(ridAngle1)-(ridL1_2-longL1_1)*Math.Tan(ridAngle1)),
                        new Point(-(ridL1_2-ridH2),BQL+ridL1,(EQH3-EQH1)/Math.Cos(ridAngle1)-(ridL1_2-ridH2-longL1_1)*Math.Tan(ridAngle1)),
                        new Point(-(ridL1_2-ridH2),BQL+ridL1,EQH3/Math.Cos(ridAngle1)-(ridL1_2-ridH2-longL1_1)*Math.Tan(ridAngle1))
                    };

                    // The true flag closes each polyline so it can serve as a loft section.
                    ulong ridSection1 = CCreateObject.CreatePline(ref ridPoints1[0], ridPoints1.Length,true);
                    ulong ridSection2 = CCreateObject.CreatePline(ref ridPoints2[0], ridPoints2.Length,true);
                    ulong longSection1 = CCreateObject.CreatePline(ref longPoints1[0], longPoints1.Length,true);
                    ulong[] ridSections1 = { ridSection1, ridSection2 };
                    // The middle profile is shared by both lofts, so the two pieces meet on the
                    // same face.
                    ulong[] ridSections2 = { ridSection2, longSection1 };

                    ulong loftSolidRid1 = CCreateObject.LoftSolid(ref ridSections1[0], ridSections1.Length);
                    ulong loftSolidRid2 = CCreateObject.LoftSolid(ref ridSections2[0], ridSections2.Length);
                    ulong[] solids = { loftSolidRid1, loftSolidRid2 };
                    // Only the union's handle is used from here on.
                    ulong loftSolid = CCreateObject.BoolUnion(ref solids[0], solids.Length);
                    // Profiles are deleted only after both lofts have read them.
                    CCreateObject.ObjectDelete(ridSection1);
                    CCreateObject.ObjectDelete(ridSection2);
                    CCreateObject.ObjectDelete(longSection1);


                    // Rotates about Z by the bearing plus the skew correction; with a = 90° the
                    // turn equals beipianjiao alone.
                    CCreateObject.ObjectTransform_Z(loftSolid, beipianjiao + a - Math.PI / 2);
                    // Moving from the origin places the solid at (x, y, z) after rotation, so the
                    // rotation pivots on the local origin.
                    CCreateObject.ObjectMove(loftSolid, new Point(0, 0, 0), new Point(x, y, z));
                    // Every string input, including color, is stored on the solid as extended
                    // data.
                    foreach (var item in strDict) {
                        Tools.AddXData(loftSolid, item.Key, item.Value);
                    }

                    // Numbers are stored as text using the current culture's formatting.
                    foreach (var item in doubleDict) {
                        Tools.AddXData(loftSolid, item.Key, item.Value.ToString());
                    }

                    // Accepts a color name or #RRGGBB text; a missing color key throws.
                    Color c = (Color) new WebColorConverter().ConvertFromString(strDict["color"]);
                    Tools.SetObjectColor(loftSolid, c.R, c.G, c.B);
                }
            );
        }
    }
}
