/*
 * Plane geometry helpers built on the slope-intercept form y = m·x + q. The intersection methods
 * derive m and q for both lines and treat a line whose dx is under 1e-7 as vertical, fixing xi to
 * its x instead. They reject two vertical lines and equal slopes, and otherwise solve m1·x + q1 =
 * m2·x + q2. The variants differ only in what they bounds-check: a line against a segment, two
 * segments, or two unbounded lines. Alongside these are a guarded division, an 8-bit binary
 * formatter and an angle on a 400-unit circle built from two signed distances.
 */
using System;

using welveVan.Topografia;

namespace welveVan.Varie
{
    public class Matematica
    {
        /// <summary>
        /// Tolerance of 1e-7 used by IntersezRettaSegmento for the vertical test, the parallel test
        /// and the bounds checks; the other intersection methods repeat the same value as a
        /// literal.
        /// </summary>
        static double Infinitesimo = 0.0000001 ;


        // input : retta per punti ( x1,y1,ang1 ) , retta per punti ( x3, y3, x4, y4 )
        // output : punto d'intersezione ( xi, yi )
        static public bool IntersezRettaSegmento(double x1, double y1, double ang1,
                                                  double x3, double y3, double x4, double y4,
                                                  ref double xi, ref double yi)
        {
            // estraggo coord secondo punto
            double x2 = 100 * Math.Cos(ang1) + x1;
            // The second point lies 100 units from (x1,y1) in direction ang1, taken in radians by
            // Math.Cos and Math.Sin; for example, x1=0, y1=0, ang1=0 gives (100,0). The line is
            // unbounded both ways, since only the segment (x3,y3)-(x4,y4) is bounds-checked below.
            double y2 = 100 * Math.Sin(ang1) + y1;
         
            // m1 e q1 sono le incognite della retta 1, m2 e q2 quelle della retta 2. x,y sono l'intersezione


            double m1 = 0, m2 = 0, q1 = 0, q2 = 0;

            double dx = x2 - x1;
            double dx2 = x4 - x3;

            // The slope and intercept are computed only for a non-vertical line; for a vertical
            // one m1 and q1 stay 0 and are unused, because the vertical branch takes xi from x1.
            if (Math.Abs(dx)>= Infinitesimo)
            {  m1 = (y2 - y1) / dx;
                q1 = -m1 * x1 + y1;
            }

            if (Math.Abs(dx2) >= Infinitesimo)
            {
                m2 = (y4 - y3) / dx2;
                q2 = -m2 * x3 + y3;
            }


            

            // Two vertical lines give false even when they coincide.
            if (Math.Abs(dx) < Infinitesimo && Math.Abs(dx2) < Infinitesimo)
            {
                return false;
            }

            // First line vertical: the crossing is at x = x1 on the segment's line. For example,
            // x1=3, y1=0, ang1=π/2 gives a dx of about 6e-15, which counts as vertical; with the
            // segment (0,0)-(6,6) this yields xi=3, yi=3, which is inside the box, so the result
            // is true.
            if (Math.Abs(dx) < Infinitesimo)
            {
                xi = x1;
                yi = m2 * xi + q2;

                // The point already lies on the segment's line, so testing it against the
                // segment's bounding box, widened by the tolerance, is enough to place it on the
                // segment.
                if( xi + Infinitesimo >= Math.Min(x3,x4) && xi - Infinitesimo<= Math.Max(x3, x4) &&
                    yi + Infinitesimo >= Math.Min(y3, y4) && yi - Infinitesimo<= Math.Max(y3, y4))
                    return true;
                else
                    return false;
            }

            // Segment vertical: xi is x3 and yi comes from the first line. For example, x1=0,
            // y1=0, ang1=0 with the segment (5,-1)-(5,1) gives (5,0), which is inside the box, so
            // the result is true.
            if (Math.Abs(dx2) < Infinitesimo)
            {
                xi = x3;
                yi = m1 * xi + q1;

                if (xi + Infinitesimo >= Math.Min(x3, x4) && xi - Infinitesimo <= Math.Max(x3, x4) &&
                    yi + Infinitesimo >= Math.Min(y3, y4) && yi - Infinitesimo <= Math.Max(y3, y4))
                    return true;
                else
                    return false;

            }
            // Equal slopes, whether parallel or coincident, count as no intersection, and xi and
            // yi keep their incoming values.
            if (Math.Abs(m1 - m2) < Infinitesimo)
                return false;

            xi = (q2 - q1) / (m1 - m2);
            yi = m1 * xi + q1;


            if (xi + Infinitesimo >= Math.Min(x3, x4) && xi - Infinitesimo <= Math.Max(x3, x4) &&
                  yi + Infinitesimo >= Math.Min(y3, y4) && yi - Infinitesimo <= Math.Max(y3, y4))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tighter tolerance of 1e-10, used only by dividi.
        /// </summary>
        const double _Infinitesimo = 0.0000000001;

        /// <summary>
        /// Returns num/den, or def when |den| is below 1e-10. For example, dividi(6, 3, 0) is 2 and
        /// dividi(6, 1e-11, -1) is -1.
        /// </summary>
        static public double dividi(double num, double den, double def)
        {
            if (Math.Abs(den) < _Infinitesimo)
            {
                return def;
            }
            else
            {
                try
                {
                    return num / den;
                }
                catch
                {
                    return def;
                }
            }
            
        }


        
        /// <summary>
        /// Integer wrapper over IntersezSegmentiR; the casts truncate toward zero, so 2.7 becomes 2
        /// and -2.7 becomes -2. The outputs are set even when false is returned, either to the
        /// rejected point or to 0.
        /// </summary>
        static public bool IntersezSegmentiI(int _x1, int _y1, int _x2, int _y2,
                                              int _x3, int _y3, int _x4, int _y4,
                                              out int _xi, out int _yi)
        {  
            double xi = 0;
            double yi = 0;
            bool ret = IntersezSegmentiR(_x1, _y1, _x2, _y2, _x3, _y3, _x4, _y4, out xi, out yi);
            _xi = (int)xi;
            _yi = (int)yi;
            return ret;
        }


         // input : 2 rette per punti  (x1,y1) (x2,y2) (x3,y3) (x4,y4)
         // output : punto d'intersezione ( xi, yi )
        static public bool IntersezSegmentiR(double x1, double y1, double x2, double y2,
                                              double x3, double y3, double x4, double y4,
                                              out double xi, out double yi)
        {
            // m1 e q1 sono le incognite della retta 1, m2 e q2 quelle della retta 2. x,y sono l'intersezione


            double m1 = 0, m2 = 0, q1 = 0, q2 = 0;

            // Out parameters must be assigned before any return; 0 is what callers get when both
            // segments are vertical or their slopes match.
            xi = 0;
            yi = 0;

            double dx = x2 - x1;
            double dx2 = x4 - x3;

       
            

            // estraggo i coefficienti angolari per le sostituzioni
            if (Math.Abs(dx) >= 0.0000001)
            {
                m1 = (y2 - y1) / dx;
                q1 = -m1 * x1 + y1;
            }

            if (Math.Abs(dx2) >= 0.0000001)
            {
                m2 = (y4 - y3) / dx2;
                q2 = -m2 * x3 + y3;
            }


            

            // Two vertical or single-point segments give false, even when they overlap.
            if (Math.Abs(dx) < 0.0000001 & Math.Abs(dx2) < 0.0000001)
                return false;

            // una retta "primo lato" è scorretta come punti. o sono due punti identici, oppure linea verticale  (prolungamento)
            if (Math.Abs(dx) < 0.0000001)
            {
                // estraggo il punto.
                xi = x1;

                // sostituisco l'ignota X, data dall'intercetta del "primolato" nella retta su "secondolato"
                // come valore di ascissa da controllare.
                yi = m2 * xi + q2;

                // se l'ascissa (xi) è compresa coerentemente nella "retta secondolato",
                // posso procedere con il controllo dell'ordinata "yi"
                // perchè l'ascissa si trova entro i vertici della retta su "secondolato"

                if (xi + 0.0000001 >= Math.Min(x3, x4) & xi - 0.0000001 <= Math.Max(x3, x4) &
                   yi + 0.0000001 >= Math.Min(y3, y4) & yi - 0.0000001 <= Math.Max(y3, y4) &
                   xi + 0.0000001 >= Math.Min(x1, x2) & xi - 0.0000001 <= Math.Max(x1, x2) &
                   yi + 0.0000001 >= Math.Min(y1, y2) & yi - 0.0000001 <= Math.Max(y1, y2))
                    return true;
                else
                    return false;
            }


            // Second segment vertical: xi is x3 and yi comes from the first segment's line, and
            // both bounding boxes must contain the point.
            if (Math.Abs(dx2) < 0.0000001)
            {
                xi = x3;
                yi = m1 * xi + q1;

                if (xi + 0.0000001 >= Math.Min(x3, x4) & xi - 0.0000001 <= Math.Max(x3, x4) &
                  yi + 0.0000001 >= Math.Min(y3, y4) & yi - 0.0000001 <= Math.Max(y3, y4) &
                  xi + 0.0000001 >= Math.Min(x1, x2) & xi - 0.0000001 <= Math.Max(x1, x2) &
                  yi + 0.0000001 >= Math.Min(y1, y2) & yi - 0.0000001 <= Math.Max(y1, y2))
                    return true;
                else
                    return false;

            }
            // Equal slopes give false, including collinear segments that overlap.
            if (Math.Abs(m1 - m2) < 0.0000001)
                return false;

            xi = (q2 - q1) / (m1 - m2);
            yi = m1 * xi + q1;


            // The point must lie inside both boxes, each widened by 1e-7. For example, (0,0)-(2,2)
            // and (0,2)-(2,0) give m1=1, q1=0, m2=-1, q2=2, so xi=(2-0)/(1+1)=1 and yi=1, which is
            // inside both, so the result is true.
            if (xi + 0.0000001 >= Math.Min(x3, x4) & xi - 0.0000001 <= Math.Max(x3, x4) &
               yi + 0.0000001 >= Math.Min(y3, y4) & yi - 0.0000001 <= Math.Max(y3, y4) &
               xi + 0.0000001 >= Math.Min(x1, x2) & xi - 0.0000001 <= Math.Max(x1, x2) &
               yi + 0.0000001 >= Math.Min(y1, y2) & yi - 0.0000001 <= Math.Max(y1, y2))
                return true;
            else
                return false;
        }

        #region

        /// <summary>
        /// Returns exactly eight characters, most significant bit first, built from the lowest
        /// eight bits; each step takes the parity of the value and halves it with Math.Floor. For
        /// example, 5 gives 00000101, and 300 gives 00101100, the same as 44. Because Floor rounds
        /// down, a negative value yields its low byte in two's complement: -1 gives 11111111 and -2
        /// gives 11111110.
        /// </summary>
        static public string DecToBin(int DecimalValue)
        {
            // Convert Decimal to Binary

            string binaryValue = "";
            double tmpValue = DecimalValue;

            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;
            tmpValue = Math.Floor(tmpValue / 2);
            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;
            tmpValue = Math.Floor(tmpValue / 2);
            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;
            tmpValue = Math.Floor(tmpValue / 2);
            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;
            tmpValue = Math.Floor(tmpValue / 2);
            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;
            tmpValue = Math.Floor(tmpValue / 2);
            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;
            tmpValue = Math.Floor(tmpValue / 2);
            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;
            tmpValue = Math.Floor(tmpValue / 2);
            binaryValue = (tmpValue % 2 != 0 ? "1" : "0") + binaryValue;

            return binaryValue;
        }
        #endregion

        /// <summary>
        /// Angle on a 400-unit circle from a signed horizontal distance DistRid and a signed height
        /// difference Disliv: 0 is straight up, 100 is level with positive DistRid, 200 is straight
        /// down and 300 is level with negative DistRid. The conditions below are mutually
        /// exclusive, so their order does not matter. If RadToDeg yields degrees, dividing by 0.9
        /// maps 90 onto 100.
        /// </summary>
        static public double calcolaZenith(double DistRid, double Disliv)
        {
            double ret = 0 ;
            
            if (Disliv == 0 & DistRid == 0) ret = 0;
            // Each quadrant adds its own offset. For example, DistRid=10, Disliv=10 gives
            // 100-50=50; DistRid=10, Disliv=-10 gives -50+200=150; DistRid=-10, Disliv=-10 gives
            // 50+200=250; and DistRid=-10, Disliv=10 gives 400-50=350.
            if (DistRid > 0 & Disliv > 0) ret = 100 - Solutore.RadToDeg(Math.Atan(Disliv / DistRid)) / 0.9;
            if (DistRid > 0 & Disliv < 0)  ret = Solutore.RadToDeg(Math.Atan(DistRid / Disliv)) / 0.9 + 200;
            if (DistRid < 0 & Disliv < 0) ret = Solutore.RadToDeg(Math.Atan(DistRid / Disliv)) / 0.9 + 200;
            if (DistRid < 0 & Disliv > 0) ret = 400 + Solutore.RadToDeg(Math.Atan(DistRid / Disliv)) / 0.9;

            if (Disliv < 0 & DistRid == 0) ret = 200;
            if (Disliv > 0 & DistRid == 0) ret = 0;
            if (DistRid < 0 & Disliv == 0) ret = 300;
            if (DistRid > 0 & Disliv == 0) ret = 100;

            
            return ret;
        }


        /// <summary>
        /// Intersection of two unbounded lines, each through two points, with the same vertical and
        /// parallel handling as IntersezSegmentiR but no bounds check; on false, xi and yi keep
        /// their incoming values. For example, (0,0)-(1,1) and (0,1)-(1,0) give m1=1, q1=0, m2=-1,
        /// q2=1, so the result is (0.5, 0.5).
        /// </summary>
        static public bool IntersezRetteP(double x1, double y1, double x2, double y2,
                                               double x3, double y3, double x4, double y4,
                                               ref double xi, ref double yi)
        {
            bool ok = false;
            double m1 = 0, m2 = 0, q1 = 0, q2 = 0;
            
            double dx = x2 - x1;
            double dx2 = x4 - x3;

            // estraggo i coefficienti angolari per le sostituzioni
            if (Math.Abs(dx) >= 0.0000001)
            {
                m1 = (y2 - y1) / dx;
                q1 = -m1 * x1 + y1;
            }

            if (Math.Abs(dx2) >= 0.0000001)
            {
                m2 = (y4 - y3) / dx2;
                q2 = -m2 * x3 + y3;
            }


            

            if (Math.Abs(dx) < 0.0000001 & Math.Abs(dx2) < 0.0000001)
                ok = false;   // entrambe le rette sono puntuali

            // una retta è puntuale
            else if (Math.Abs(dx) < 0.0000001)
            {
                xi = x1;
                yi = m2 * xi + q2;
                ok = true;
            }
            else if (Math.Abs(dx2) < 0.0000001)
            {
                xi = x3;
                yi = m1 * xi + q1;
                ok = true;
            }
            else
            {
                if (Math.Abs(m1 - m2) < 0.0000001)
                    ok = false; // parallele
                else
                {
                    xi = (q2 - q1) / (m1 - m2);
                    yi = m1 * xi + q1;
                    ok = true;
                }

            }

            return ok;
        }

 
    }
}
