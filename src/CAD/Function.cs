/*
 * Reads a DXF drawing into shared pipe-delimited string lists and converts it into survey
 * coordinates. It also draws the drawing and snaps clicks on the drawing to the nearest DXF or
 * surveyed point. ImportaDXF fills the raw lists in DatiLavoro.DatiRotazioneDXF and the layer and
 * line-type tables in SettaggiGlobali. CalibraDXF turns the raw lists into the Elab lists with a
 * scale, a rotation and an offset. The DisegnaDXF_* methods draw the raw lists and the
 * DisegnaDXFCalib_* methods draw the Elab lists, so a load must come before calibration, and each
 * must come before drawing or searching its lists. SearchPointEntireGraphics turns a pixel into
 * east/north, and RicercaPUNTOinDXF and the survey book lookup then compete for the nearest point,
 * while Calcola_InterrogaAngolo and PuntoDentroAContorno are standalone geometry helpers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using welveVan.Varie;
using welveVan.Topografia;
using welveVan.Libretto;

namespace welveVan.CAD
{
	/// <summary>
	/// Static helpers only: no method keeps state of its own, and everything read or written
	/// between calls lives in the static holders SettaggiGlobali and DatiLavoro, so the order in
	/// which callers invoke import, calibration, drawing and search decides what each one sees.
	/// </summary>
	public class Function
	{
		#region TROVAPUNTO

		/// <summary>
		/// Public entry point that forwards every argument, including the four ref outputs,
		/// unchanged to SearchPointEntireGraphics and returns its result.
		/// </summary>
		public static bool CercaPuntoInLavoro(int X, int Y, Rectangle AreaDis, double MinEst, double MaxEst, double MinNord, double MaxNord, double RapDis, ref double outX, ref double outY, ref double outZ, ref string Origine)
		{
			return SearchPointEntireGraphics(X, Y, AreaDis, MinEst, MaxEst, MinNord, MaxNord, RapDis, ref outX, ref outY, ref outZ, ref Origine);
		}

		/// <summary>
		/// Converts a pixel (X, Y) inside the drawing rectangle into east/north and, when object
		/// snap is on, replaces it with the nearest DXF point or survey book point within a
		/// tolerance. The outputs outX/outY/outZ and Origine are written only when a candidate is
		/// taken, so on a false return they keep whatever the caller passed in.
		/// </summary>
		public static bool SearchPointEntireGraphics(int X, int Y, Rectangle AreaDis, double MinEst, double MaxEst, double MinNord, double MaxNord, double RapDis, ref double outX, ref double outY, ref double outZ, ref string Origine)
		{
			double Est, Nord, ScartoTotale, x1, y1, z1, dist;
			int Ind;

			//ricalcolo est,nord
			Est = MinEst + (X - AreaDis.Left) / RapDis;
			// Inverse of the world-to-screen mapping used by the DisegnaDXF methods (x = Left + (E
			// - MinE) * RapDis, y = Bottom - (N - MinN) * RapDis). Example: Bottom 500, Y 400,
			// RapDis 2, MinNord 1000 gives Nord = 1000 - (-100) / 2 = 1050, because screen Y grows
			// downward while north grows upward.
			Nord = MinNord - (Y - AreaDis.Bottom) / RapDis;
			// The search radius scales with the visible north range, so zooming out widens the
			// snap area. Example: MinNord 1000 and MaxNord 1120 give a tolerance of 10 units.
			ScartoTotale = (MaxNord - MinNord) / 12;


			// With snap on, the method returns true only if some candidate lies within the
			// tolerance. With snap off, it always accepts the raw clicked coordinates.
			if (SettaggiGlobali.ImpostatoOsnap)
			{
				//ricerca in disegno DXF e coordinate tastate
				x1 = 0;
				y1 = 0;
				z1 = 0;
				// Double.MaxValue marks "nothing found yet". It also lets the survey book
				// candidate win automatically when no DXF point was found.
				dist = Double.MaxValue;

				// The DXF candidate is tried first. SearchDXFPoint returns false when no drawing
				// is loaded or none of its points lie within ScartoTotale, and in that case the
				// ref values x1/y1/z1 stay at zero and are not copied out.
				if (SearchDXFPoint(Est, Nord, ScartoTotale, ref x1, ref y1, ref z1) == true)
				{
					outX = x1;
					outY = y1;
					outZ = z1;

					dist = Solutore.Distanza2D(Est, Nord, x1, y1);
					Origine = "DXF";
				}

				// A negative index means no survey book point near (Est, Nord) within the same
				// tolerance. Any index of zero or more is used directly into DatiLavoro.Libretto.
				Ind = Lavoro.CercaPuntodaCoor(Est, Nord, ScartoTotale);

				if (Ind >= 0)
				{
					// The survey book point replaces the DXF result only if it is strictly closer
					// to the click. On an exact tie, the DXF point is kept.
					if (Solutore.Distanza2D(Est, Nord, DatiLavoro.Libretto[Ind].EST_LOC, DatiLavoro.Libretto[Ind].NORD_LOC) < dist)
					{
						outX = DatiLavoro.Libretto[Ind].EST_LOC;
						outY = DatiLavoro.Libretto[Ind].NORD_LOC;
						outZ = DatiLavoro.Libretto[Ind].QUOTA_ASS;
						dist = Solutore.Distanza2D(Est, Nord, outX, outY);
						// Origine carries the point name for display. The leading space and the
						// newline are part of the text shown to the user.
						Origine = " Libretto\nPunto: " + DatiLavoro.Libretto[Ind].Nome;
					}
				}

				// dist is still Double.MaxValue only when neither search produced a candidate.
				if (dist < Double.MaxValue)
					return true;
				else
					return false;
			}
			else
			{
				// Without snap there is no height to take, so Z is returned as 0. The origin label
				// is a two-language string split by "£" and passed to Trd.Trad.
				outX = Est;
				outY = Nord;
				outZ = 0;
				Origine = Trd.Trad("Grafica£Graphic");
				return true;
			}
		}

		/// <summary>
		/// Point-in-polygon test by ray crossing. It counts how many polygon edges a line through
		/// (xrif, yrif) crosses at an x of xrif or greater, and treats an odd count as inside.
		/// Example: for a square around the point, only the right edge is hit, the count is 1, and
		/// the result is true.
		/// </summary>
		public static bool PuntoDentroAContorno(double xrif, double yrif, Point[] Poligono)
		{
			double resy = 0, x0 = 0, y0 = 0, x1 = 0, y1 = 0, xintx = 0, inty = 0;

			// Edges are formed only between consecutive entries and the loop does not wrap from
			// the last entry to the first. The closing edge is tested only if the caller repeats
			// the first vertex at the end. Arrays with fewer than two points produce no edges and
			// return false.
			for (int i = 1; i < Poligono.Length; i++)
			{
				x0 = Poligono[i - 1].X;
				y0 = Poligono[i - 1].Y;
				x1 = Poligono[i].X;
				y1 = Poligono[i].Y;

				//controllo intersezione sui bordi
				if (Matematica.IntersezRettaSegmento(xrif, yrif, 0, x0, y0, x1, y1, ref xintx, ref inty) == true)
				{
					// Only crossings on the side of increasing x count, which turns the full line
					// into a half-line starting at the reference point. The >= also counts a
					// crossing exactly at xrif.
					if ((xintx >= xrif))
					{	//controllo sono in direzione dell'azimuth
						resy++;
					}
				}
			}

			// An odd count is always greater than zero, so the result depends only on the count
			// being odd.
			if ((resy > 0) && (resy % 2 != 0))
				return true;
			else
				return false;
		}
		#endregion //TROVAPUNTO

		#region REPORT

		/// <summary>
		/// Shows a message box with geometry for picked points. ListaPunti is a flat array of east,
		/// north, height triples. NPunti == 2 reports the direction between two points and needs 6
		/// values. Any other NPunti takes the three-point branch, which reads 9 values.
		/// </summary>
		public static void Calcola_InterrogaAngolo(double[] ListaPunti, int NPunti)
		{
			double xi, yi, zi, xf, yf, zf, dist2D, dist3D, angAzim, angZenith;
			double xf1, yf1, zf1;
			double dhe0, daz0, angAzim1, angZenith1;
			string T;

			xi = 0; yi = 0; zi = 0; xf = 0; yf = 0; zf = 0;
			dist2D = 0; dist3D = 0; angAzim = 0; angZenith = 0;

			// Two-point case: a 2D and a 3D distance plus the azimuth and zenith of the line from
			// point 0 to point 1. Both angles are shown in degrees after RadToDeg.
			if (NPunti == 2)
			{
				xi = ListaPunti[0];
				yi = ListaPunti[1];
				zi = ListaPunti[2];
				xf = ListaPunti[3];
				yf = ListaPunti[4];
				zf = ListaPunti[5];

				dist2D = Solutore.Distanza2D(xi, yi, xf, yf);
				dist3D = Solutore.Distanza3D(xi, yi, zi, xf, yf, zf);
				angAzim = Solutore.TrovaAngolo(xi, yi, xf, yf);
				// The zenith is found by reusing the plane angle routine on a profile. The
				// horizontal distance plays the first axis and the height plays the second, so the
				// start point is (0, zi) and the end point is (dist2D, zf).
				angZenith = Solutore.TrovaAngolo(0, zi, dist2D, zf);

				// Each format string holds Italian and English text separated by "£". Trd.Trad
				// receives the whole string before String.Format fills the placeholders, and both
				// halves use the same {n} indexes.
				T = String.Format(Trd.Trad("Direzione linea (e,n,q)\n {0:F3},{1:F3},{2:F3}\n{3:F3},{4:F3},{5:F3}\n\n£Direction line (e,n,q)\n {0:F3},{1:F3},{2:F3}\n{3:F3},{4:F3},{5:F3}\n\n"), ListaPunti[0], ListaPunti[1], ListaPunti[2], ListaPunti[3], ListaPunti[4], ListaPunti[5]);
				T += String.Format(Trd.Trad("Distanza 2D = {0:F3}m.\nDistanza 3D = {1:F3}m.\n\n£2D Distance = {0:F3}m.\n3D Distance = {1:F3}m.\n\n"), dist2D, dist3D);
				T += String.Format(Trd.Trad("Direzione E/N (azimuth) = {0:F4}\nInclinazione (Zenith) = {1:F4}£Direction E/N (azimuth) = {0:F4}\n(Zenith) Inclination = {1:F4}"), Solutore.RadToDeg(angAzim), Solutore.RadToDeg(angZenith));
				MessageBox.Show(T, Trd.Trad("Interroga angoli£Angles info"));
			}
			else
			{ //4 punti
				// The middle triple (indices 3-5) is the vertex. The first arm runs to point 0
				// (indices 0-2) and gives the reference azimuth dhe0 and zenith daz0.
				xi = ListaPunti[3];
				yi = ListaPunti[4];
				zi = ListaPunti[5];
				xf = ListaPunti[0];
				yf = ListaPunti[1];
				zf = ListaPunti[2];

				dhe0 = Solutore.TrovaAngolo(xi, yi, xf, yf);//azimuth iniziale
				dist2D = Solutore.Distanza2D(xi, yi, xf, yf);
				daz0 = Solutore.TrovaAngolo(0, zi, dist2D, zf);//angolo zenitale iniziale

				// The vertex is reloaded, and the second arm runs to point 2 (indices 6-8). Its
				// angles are then measured against the first arm.
				xi = ListaPunti[3];
				yi = ListaPunti[4];
				zi = ListaPunti[5];
				xf1 = ListaPunti[6];
				yf1 = ListaPunti[7];
				zf1 = ListaPunti[8];

				angAzim = Solutore.TrovaAngolo(xi, yi, xf1, yf1);
				dist2D = Solutore.Distanza2D(xi, yi, xf1, yf1);
				angZenith = Solutore.TrovaAngolo(0, zi, dist2D, zf1);

				// The angle between the arms is brought into [0, 2π) by adding 2π once when
				// negative; its complement to a full turn is the other side. Example: arms at 0
				// and 90 degrees give 90 and 270 degrees. The smaller value is reported as
				// internal and the larger as external, and the two always add up to a full circle.
				angAzim1 = angAzim - dhe0; if (angAzim1 < 0) angAzim1 += 2 * Math.PI;//opposto azimuth
				angAzim = 2 * Math.PI - angAzim1;//complementare azimuth

				angZenith1 = angZenith - daz0; if (angZenith1 < 0) angZenith1 += 2 * Math.PI;//opposto zenith
				angZenith = 2 * Math.PI - angZenith1;//complementare zenith

				// Angles are reported in gon: degrees / 360 * 400. Example: 90 degrees becomes 100
				// g. For the zenith, only the smaller of the two complementary values is shown.
				T = String.Format(Trd.Trad("Delta Zenith (angolo verticale) = {0:F4}g.\n£Delta Zenith (vertical angle) = {0:F4}g.\n"), Solutore.RadToDeg(Math.Min(angZenith1, angZenith)) / 360d * 400);
				T += String.Format(Trd.Trad("Angolo interno = {0:F4}g.\nAngolo esterno = {1:F4}g£Internal angle = {0:F4}g.\nExternal angle = {1:F4}g"), Solutore.RadToDeg(Math.Min(angAzim1, angAzim)) / 360d * 400, Solutore.RadToDeg(Math.Max(angAzim1, angAzim)) / 360d * 400);
				MessageBox.Show(T, Trd.Trad("Interroga angoli£Angles info"));
			}
		}
		#endregion //REPORT

		#region GRAFICA-SPECIALE
		/// <summary>
		/// Turns an integer colour code into a Color. Codes 1-255 pick a fixed RGB triple from a
		/// table. FromArgb with three arguments gives full opacity.
		/// </summary>
		public static Color DecimalToSystemColor(int DecimalCode)
		{
			Color Temp;
			Temp = new Color();
			string K;

			// Codes 0 and below, and any code from 1 to 255 without a case, fall to the default
			// branch. They return the default Color value, which is Color.Empty.
			if (DecimalCode < 256)
			{
				switch (DecimalCode)
				{
					case 1:
						Temp = Color.FromArgb(255, 0, 0);
						break;
					case 2:
						Temp = Color.FromArgb(255, 255, 0);
						break;
					case 3:
						Temp = Color.FromArgb(0, 255, 0);
						break;
					case 4:
						Temp = Color.FromArgb(0, 255, 255);
						break;
					case 5:
						Temp = Color.FromArgb(0, 0, 255);
						break;
					case 6:
						Temp = Color.FromArgb(255, 0, 255);
						break;
					case 7:
						Temp = Color.FromArgb(0, 0, 0);
						break;
					case 8:
						Temp = Color.FromArgb(128, 128, 128);
						break;
					case 9:
						Temp = Color.FromArgb(192, 192, 192);
						break;
					case 10:
						Temp = Color.FromArgb(255, 0, 0);
						break;
					case 11:
						Temp = Color.FromArgb(255, 127, 127);
						break;
					case 12:
						Temp = Color.FromArgb(165, 0, 0);
						break;
					case 13:
						Temp = Color.FromArgb(165, 82, 82);
						break;
					case 14:
						Temp = Color.FromArgb(127, 0, 0);
						break;
					case 15:
						Temp = Color.FromArgb(127, 63, 63);
						break;
					case 16:
						Temp = Color.FromArgb(76, 0, 0);
						break;
					case 17:
						Temp = Color.FromArgb(76, 38, 38);
						break;
					case 18:
						Temp = Color.FromArgb(38, 0, 0);
						break;
					case 19:
						Temp = Color.FromArgb(38, 19, 19);
						break;
					case 20:
						Temp = Color.FromArgb(255, 63, 0);
						break;
					case 21:
						Temp = Color.FromArgb(255, 159, 127);
						break;
					case 22:
						Temp = Color.FromArgb(165, 41, 0);
						break;
					case 23:
						Temp = Color.FromArgb(165, 103, 82);
						break;
					case 24:
						Temp = Color.FromArgb(127, 31, 0);
						break;
					case 25:
						Temp = Color.FromArgb(127, 79, 63);
						break;
					case 26:
						Temp = Color.FromArgb(76, 19, 0);
						break;
					case 27:
						Temp = Color.FromArgb(76, 47, 38);
						break;
					case 28:
						Temp = Color.FromArgb(38, 9, 0);
						break;
					case 29:
						Temp = Color.FromArgb(38, 23, 19);
						break;
					case 30:
						Temp = Color.FromArgb(255, 127, 0);
						break;
					case 31:
						Temp = Color.FromArgb(255, 191, 127);
						break;
					case 32:
						Temp = Color.FromArgb(165, 82, 0);
						break;
					case 33:
						Temp = Color.FromArgb(165, 124, 82);
						break;
					case 34:
						Temp = Color.FromArgb(127, 63, 0);
						break;
					case 35:
						Temp = Color.FromArgb(127, 95, 63);
						break;
					case 36:
						Temp = Color.FromArgb(76, 38, 0);
						break;
					case 37:
						Temp = Color.FromArgb(76, 57, 38);
						break;
					case 38:
						Temp = Color.FromArgb(38, 19, 0);
						break;
					case 39:
						Temp = Color.FromArgb(38, 28, 19);
						break;
					case 40:
						Temp = Color.FromArgb(255, 191, 0);
						break;
					case 41:
						Temp = Color.FromArgb(255, 223, 127);
						break;
					case 42:
						Temp = Color.FromArgb(165, 124, 0);
						break;
					case 43:
						Temp = Color.FromArgb(165, 145, 82);
						break;
					case 44:
						Temp = Color.FromArgb(127, 95, 0);
						break;
					case 45:
						Temp = Color.FromArgb(127, 111, 63);
						break;
					case 46:
						Temp = Color.FromArgb(76, 57, 0);
						break;
					case 47:
						Temp = Color.FromArgb(76, 66, 38);
						break;
					case 48:
						Temp = Color.FromArgb(38, 28, 0);
						break;
					case 49:
						Temp = Color.FromArgb(38, 33, 19);
						break;
					case 50:
						Temp = Color.FromArgb(255, 255, 0);
						break;
					case 51:
						Temp = Color.FromArgb(255, 255, 127);
						break;
					case 52:
						Temp = Color.FromArgb(165, 165, 0);
						break;
					case 53:
						Temp = Color.FromArgb(165, 165, 82);
						break;
					case 54:
						Temp = Color.FromArgb(127, 127, 0);
						break;
					case 55:
						Temp = Color.FromArgb(127, 127, 63);
						break;
					case 56:
						Temp = Color.FromArgb(76, 76, 0);
						break;
					case 57:
						Temp = Color.FromArgb(76, 76, 38);
						break;
					case 58:
						Temp = Color.FromArgb(38, 38, 0);
						break;
					case 59:
						Temp = Color.FromArgb(38, 38, 19);
						break;
					case 60:
						Temp = Color.FromArgb(191, 255, 0);
						break;
					case 61:
						Temp = Color.FromArgb(223, 255, 127);
						break;
					case 62:
						Temp = Color.FromArgb(124, 165, 0);
						break;
					case 63:
						Temp = Color.FromArgb(145, 165, 82);
						break;
					case 64:
						Temp = Color.FromArgb(95, 127, 0);
						break;
					case 65:
						Temp = Color.FromArgb(111, 127, 63);
						break;
					case 66:
						Temp = Color.FromArgb(54, 76, 0);
						break;
					case 67:
						Temp = Color.FromArgb(66, 76, 38);
						break;
					case 68:
						Temp = Color.FromArgb(28, 38, 0);
						break;
					case 69:
						Temp = Color.FromArgb(33, 38, 19);
						break;
					case 70:
						Temp = Color.FromArgb(127, 255, 0);
						break;
					case 71:
						Temp = Color.FromArgb(191, 255, 127);
						break;
					case 72:
						Temp = Color.FromArgb(82, 165, 0);
						break;
					case 73:
						Temp = Color.FromArgb(124, 165, 82);
						break;
					case 74:
						Temp = Color.FromArgb(63, 127, 0);
						break;
					case 75:
						Temp = Color.FromArgb(95, 127, 63);
						break;
					case 76:
						Temp = Color.FromArgb(38, 76, 0);
						break;
					case 77:
						Temp = Color.FromArgb(57, 76, 38);
						break;
					case 78:
						Temp = Color.FromArgb(19, 38, 0);
						break;
					case 79:
						Temp = Color.FromArgb(28, 38, 19);
						break;
					case 80:
						Temp = Color.FromArgb(63, 255, 0);
						break;
					case 81:
						Temp = Color.FromArgb(159, 255, 127);
						break;
					case 82:
						Temp = Color.FromArgb(41, 165, 0);
						break;
					case 83:
						Temp = Color.FromArgb(103, 165, 82);
						break;
					case 84:
						Temp = Color.FromArgb(31, 127, 0);
						break;
					case 85:
						Temp = Color.FromArgb(79, 127, 63);
						break;
					case 86:
						Temp = Color.FromArgb(19, 76, 0);
						break;
					case 87:
						Temp = Color.FromArgb(47, 76, 38);
						break;
					case 88:
						Temp = Color.FromArgb(9, 38, 0);
						break;
					case 89:
						Temp = Color.FromArgb(23, 38, 19);
						break;
					case 90:
						Temp = Color.FromArgb(0, 255, 0);
						break;
					case 91:
						Temp = Color.FromArgb(127, 255, 127);
						break;
					case 92:
						Temp = Color.FromArgb(0, 165, 0);
						break;
					case 93:
						Temp = Color.FromArgb(82, 165, 82);
						break;
					case 94:
						Temp = Color.FromArgb(0, 127, 0);
						break;
					case 95:
						Temp = Color.FromArgb(63, 127, 63);
						break;
					case 96:
						Temp = Color.FromArgb(0, 76, 0);
						break;
					case 97:
						Temp = Color.FromArgb(38, 76, 38);
						break;
					case 98:
						Temp = Color.FromArgb(0, 38, 0);
						break;
					case 99:
						Temp = Color.FromArgb(19, 38, 19);
						break;
					case 100:
						Temp = Color.FromArgb(0, 255, 63);
						break;
					case 101:
						Temp = Color.FromArgb(127, 255, 159);
						break;
					case 102:
						Temp = Color.FromArgb(0, 165, 41);
						break;
					case 103:
						Temp = Color.FromArgb(82, 165, 103);
						break;
					case 104:
						Temp = Color.FromArgb(0, 127, 31);
						break;
					case 105:
						Temp = Color.FromArgb(63, 127, 79);
						break;
					case 106:
						Temp = Color.FromArgb(0, 76, 19);
						break;
					case 107:
						Temp = Color.FromArgb(38, 76, 47);
						break;
					case 108:
						Temp = Color.FromArgb(0, 38, 9);
						break;
					case 109:
						Temp = Color.FromArgb(19, 38, 23);
						break;
					case 110:
						Temp = Color.FromArgb(0, 255, 127);
						break;
					case 111:
						Temp = Color.FromArgb(127, 255, 191);
						break;
					case 112:
						Temp = Color.FromArgb(0, 165, 82);
						break;
					case 113:
						Temp = Color.FromArgb(82, 165, 124);
						break;
					case 114:
						Temp = Color.FromArgb(0, 127, 63);
						break;
					case 115:
						Temp = Color.FromArgb(63, 127, 95);
						break;
					case 116:
						Temp = Color.FromArgb(0, 76, 38);
						break;
					case 117:
						Temp = Color.FromArgb(38, 76, 57);
						break;
					case 118:
						Temp = Color.FromArgb(0, 38, 19);
						break;
					case 119:
						Temp = Color.FromArgb(19, 38, 28);
						break;
					case 120:
						Temp = Color.FromArgb(0, 255, 191);
						break;
					case 121:
						Temp = Color.FromArgb(127, 255, 223);
						break;
					case 122:
						Temp = Color.FromArgb(0, 165, 124);
						break;
					case 123:
						Temp = Color.FromArgb(82, 165, 145);
						break;
					case 124:
						Temp = Color.FromArgb(0, 127, 95);
						break;
					case 125:
						Temp = Color.FromArgb(63, 127, 111);
						break;
					case 126:
						Temp = Color.FromArgb(0, 76, 57);
						break;
					case 127:
						Temp = Color.FromArgb(38, 76, 66);
						break;
					case 128:
						Temp = Color.FromArgb(0, 38, 28);
						break;
					case 129:
						Temp = Color.FromArgb(19, 38, 33);
						break;
					case 130:
						Temp = Color.FromArgb(0, 255, 255);
						break;
					case 131:
						Temp = Color.FromArgb(127, 255, 255);
						break;
					case 132:
						Temp = Color.FromArgb(0, 165, 165);
						break;
					case 133:
						Temp = Color.FromArgb(82, 165, 165);
						break;
					case 134:
						Temp = Color.FromArgb(0, 127, 127);
						break;
					case 135:
						Temp = Color.FromArgb(63, 127, 127);
						break;
					case 136:
						Temp = Color.FromArgb(0, 76, 76);
						break;
					case 137:
						Temp = Color.FromArgb(38, 76, 76);
						break;
					case 138:
						Temp = Color.FromArgb(0, 38, 38);
						break;
					case 139:
						Temp = Color.FromArgb(19, 38, 38);
						break;
					case 140:
						Temp = Color.FromArgb(0, 191, 255);
						break;
					case 141:
						Temp = Color.FromArgb(127, 223, 255);
						break;
					case 142:
						Temp = Color.FromArgb(0, 124, 165);
						break;
					case 143:
						Temp = Color.FromArgb(82, 145, 165);
						break;
					case 144:
						Temp = Color.FromArgb(0, 95, 127);
						break;
					case 145:
						Temp = Color.FromArgb(63, 111, 127);
						break;
					case 146:
						Temp = Color.FromArgb(0, 57, 76);
						break;
					case 147:
						Temp = Color.FromArgb(38, 66, 76);
						break;
					case 148:
						Temp = Color.FromArgb(0, 28, 38);
						break;
					case 149:
						Temp = Color.FromArgb(19, 33, 38);
						break;
					case 150:
						Temp = Color.FromArgb(0, 127, 255);
						break;
					case 151:
						Temp = Color.FromArgb(127, 191, 255);
						break;
					case 152:
						Temp = Color.FromArgb(0, 82, 165);
						break;
					case 153:
						Temp = Color.FromArgb(82, 124, 165);
						break;
					case 154:
						Temp = Color.FromArgb(0, 63, 127);
						break;
					case 155:
						Temp = Color.FromArgb(63, 95, 127);
						break;
					case 156:
						Temp = Color.FromArgb(0, 38, 76);
						break;
					case 157:
						Temp = Color.FromArgb(38, 57, 76);
						break;
					case 158:
						Temp = Color.FromArgb(0, 19, 38);
						break;
					case 159:
						Temp = Color.FromArgb(19, 28, 38);
						break;
					case 160:
						Temp = Color.FromArgb(0, 63, 255);
						break;
					case 161:
						Temp = Color.FromArgb(127, 159, 255);
						break;
					case 162:
						Temp = Color.FromArgb(0, 41, 165);
						break;
					case 163:
						Temp = Color.FromArgb(82, 103, 165);
						break;
					case 164:
						Temp = Color.FromArgb(0, 31, 127);
						break;
					case 165:
						Temp = Color.FromArgb(63, 79, 127);
						break;
					case 166:
						Temp = Color.FromArgb(0, 19, 76);
						break;
					case 167:
						Temp = Color.FromArgb(38, 47, 76);
						break;
					case 168:
						Temp = Color.FromArgb(0, 9, 38);
						break;
					case 169:
						Temp = Color.FromArgb(19, 23, 38);
						break;
					case 170:
						Temp = Color.FromArgb(0, 0, 255);
						break;
					case 171:
						Temp = Color.FromArgb(127, 127, 255);
						break;
					case 172:
						Temp = Color.FromArgb(0, 0, 165);
						break;
					case 173:
						Temp = Color.FromArgb(82, 82, 165);
						break;
					case 174:
						Temp = Color.FromArgb(0, 0, 127);
						break;
					case 175:
						Temp = Color.FromArgb(63, 63, 127);
						break;
					case 176:
						Temp = Color.FromArgb(0, 0, 76);
						break;
					case 177:
						Temp = Color.FromArgb(38, 38, 76);
						break;
					case 178:
						Temp = Color.FromArgb(0, 0, 38);
						break;
					case 179:
						Temp = Color.FromArgb(19, 19, 38);
						break;
					case 180:
						Temp = Color.FromArgb(63, 0, 255);
						break;
					case 181:
						Temp = Color.FromArgb(159, 127, 255);
						break;
					case 182:
						Temp = Color.FromArgb(41, 0, 165);
						break;
					case 183:
						Temp = Color.FromArgb(103, 82, 165);
						break;
					case 184:
						Temp = Color.FromArgb(31, 0, 127);
						break;
					case 185:
						Temp = Color.FromArgb(79, 63, 127);
						break;
					case 186:
						Temp = Color.FromArgb(19, 0, 76);
						break;
					case 187:
						Temp = Color.FromArgb(47, 38, 76);
						break;
					case 188:
						Temp = Color.FromArgb(9, 0, 38);
						break;
					case 189:
						Temp = Color.FromArgb(23, 19, 38);
						break;
					case 190:
						Temp = Color.FromArgb(127, 0, 255);
						break;
					case 191:
						Temp = Color.FromArgb(191, 127, 255);
						break;
					case 192:
						Temp = Color.FromArgb(82, 0, 165);
						break;
					case 193:
						Temp = Color.FromArgb(124, 82, 165);
						break;
					case 194:
						Temp = Color.FromArgb(63, 0, 127);
						break;
					case 195:
						Temp = Color.FromArgb(95, 63, 127);
						break;
					case 196:
						Temp = Color.FromArgb(38, 0, 76);
						break;
					case 197:
						Temp = Color.FromArgb(57, 38, 76);
						break;
					case 198:
						Temp = Color.FromArgb(19, 0, 38);
						break;
					case 199:
						Temp = Color.FromArgb(28, 19, 38);
						break;
					case 200:
						Temp = Color.FromArgb(191, 0, 255);
						break;
					case 201:
						Temp = Color.FromArgb(223, 127, 255);
						break;
					case 202:
						Temp = Color.FromArgb(124, 0, 165);
						break;
					case 203:
						Temp = Color.FromArgb(145, 82, 165);
						break;
					case 204:
						Temp = Color.FromArgb(95, 0, 127);
						break;
					case 205:
						Temp = Color.FromArgb(111, 63, 127);
						break;
					case 206:
						Temp = Color.FromArgb(57, 0, 76);
						break;
					case 207:
						Temp = Color.FromArgb(66, 38, 76);
						break;
					case 208:
						Temp = Color.FromArgb(28, 0, 38);
						break;
					case 209:
						Temp = Color.FromArgb(33, 19, 38);
						break;
					case 210:
						Temp = Color.FromArgb(255, 0, 255);
						break;
					case 211:
						Temp = Color.FromArgb(255, 127, 255);
						break;
					case 212:
						Temp = Color.FromArgb(165, 0, 165);
						break;
					case 213:
						Temp = Color.FromArgb(165, 82, 165);
						break;
					case 214:
						Temp = Color.FromArgb(127, 0, 127);
						break;
					case 215:
						Temp = Color.FromArgb(127, 63, 127);
						break;
					case 216:
						Temp = Color.FromArgb(76, 0, 76);
						break;
					case 217:
						Temp = Color.FromArgb(76, 38, 76);
						break;
					case 218:
						Temp = Color.FromArgb(38, 0, 38);
						break;
					case 219:
						Temp = Color.FromArgb(38, 19, 38);
						break;
					case 220:
						Temp = Color.FromArgb(255, 0, 191);
						break;
					case 221:
						Temp = Color.FromArgb(255, 127, 223);
						break;
					case 222:
						Temp = Color.FromArgb(165, 0, 124);
						break;
					case 223:
						Temp = Color.FromArgb(165, 82, 145);
						break;
					case 224:
						Temp = Color.FromArgb(127, 0, 95);
						break;
					case 225:
						Temp = Color.FromArgb(127, 63, 111);
						break;
					case 226:
						Temp = Color.FromArgb(76, 0, 57);
						break;
					case 227:
						Temp = Color.FromArgb(76, 38, 66);
						break;
					case 228:
						Temp = Color.FromArgb(38, 0, 28);
						break;
					case 229:
						Temp = Color.FromArgb(38, 19, 33);
						break;
					case 230:
						Temp = Color.FromArgb(255, 0, 127);
						break;
					case 231:
						Temp = Color.FromArgb(255, 127, 191);
						break;
					case 232:
						Temp = Color.FromArgb(165, 0, 82);
						break;
					case 233:
						Temp = Color.FromArgb(165, 82, 124);
						break;
					case 234:
						Temp = Color.FromArgb(127, 0, 63);
						break;
					case 235:
						Temp = Color.FromArgb(127, 63, 95);
						break;
					case 236:
						Temp = Color.FromArgb(76, 0, 38);
						break;
					case 237:
						Temp = Color.FromArgb(76, 38, 57);
						break;
					case 238:
						Temp = Color.FromArgb(38, 0, 19);
						break;
					case 239:
						Temp = Color.FromArgb(38, 19, 29);
						break;
					case 240:
						Temp = Color.FromArgb(255, 0, 63);
						break;
					case 241:
						Temp = Color.FromArgb(255, 127, 159);
						break;
					case 242:
						Temp = Color.FromArgb(165, 0, 41);
						break;
					case 243:
						Temp = Color.FromArgb(165, 82, 103);
						break;
					case 244:
						Temp = Color.FromArgb(127, 0, 31);
						break;
					case 245:
						Temp = Color.FromArgb(127, 63, 79);
						break;
					case 246:
						Temp = Color.FromArgb(76, 0, 19);
						break;
					case 247:
						Temp = Color.FromArgb(76, 38, 47);
						break;
					case 248:
						Temp = Color.FromArgb(38, 0, 9);
						break;
					case 249:
						Temp = Color.FromArgb(38, 19, 23);
						break;
					case 250:
						Temp = Color.FromArgb(0, 0, 0);
						break;
					case 251:
						Temp = Color.FromArgb(45, 45, 45);
						break;
					case 252:
						Temp = Color.FromArgb(91, 91, 91);
						break;
					case 253:
						Temp = Color.FromArgb(137, 137, 137);
						break;
					case 254:
						Temp = Color.FromArgb(183, 183, 183);
						break;
					case 255:
						Temp = Color.FromArgb(179, 179, 179);
						break;
					// The unmatched codes leave Temp as the new Color() set above.
					default:
						break;
				}
			}
			else
			{
				K = DecimalCode.ToString("X6");
				int GG = int.Parse(K.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
				int FF = int.Parse(K.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
				int RR = int.Parse(K.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);

				Temp = Color.FromArgb(GG, FF, RR);
				Temp = Color.FromArgb(0, 0, 0);
			}
			return Temp;
		}
		
		/// LOAD DXF.
		public static void LoadDXF(String Path)
		{
			// Public wrapper: the whole import runs in ImportaDXF. Its results are only visible
			// through the shared DXF lists, the CAD_Layer and CAD_Linee tables, and the
			// DXF_Caricato flag.
			ImportaDXF(Path);
		}
		
		/// Import DXF.
		private static void ImportaDXF(String Path)
		{
			// Every import starts from empty tables and lists, so loading a second file replaces
			// the first instead of merging with it. The Elab lists are not cleared here;
			// CalibraDXF rebuilds them.
			SettaggiGlobali.CAD_Layer.Clear();
			SettaggiGlobali.CAD_Linee.Clear();
			DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Clear();
			DatiLavoro.DatiRotazioneDXF.DXFPointList.Clear();
			DatiLavoro.DatiRotazioneDXF.DXFLineList.Clear();
			DatiLavoro.DatiRotazioneDXF.DXFTextList.Clear();
			
			// Reads the file as text, two lines per DXF group (a code line and a value line),
			// through CodificaDXF.
			StreamReader SR = new StreamReader(Path);
			
			string Codice = "", Dato = "";
			// Section state: BlockSection is set by "0 SECTION", and the next "2 <name>" selects
			// HEADER, TABLES or ENTITIES. All of these flags are cleared again at ENDSEC.
			bool BlockSection = false;
			bool BlockHeader = false;
			bool BlockTables = false;
			bool BlockEntities = false;
			bool BlockLTYPE = false;
			bool BlockLAYER = false;

			// Accumulators for the line-type entry being read. An entry is stored only when the
			// next "0 LTYPE" or the ENDTAB arrives, and BlockLTYPE_Detected says whether one is
			// pending.
			bool BlockLTYPE_Detected = false;
			string LTYPEName = "", LTYPEDescription = "";
			int LTYPEStandardFlag = 0, LTYPENumElements = 0;
			double LTYPELenght = 0;
			ArrayList LTYPEDashLenght = new ArrayList();

			// Accumulators for the pending layer entry, handled the same way as line types. The
			// print flag defaults to true when the file gives no code 290.
			string LAYERName = "";
			int LAYERStatus = 0;
			System.Drawing.Color LAYERDecimalColor = new System.Drawing.Color();
			string LAYERLineType = "";
			bool LAYERPrintFlag = true;
			int LAYERLineWeight = 0;
			bool BlockLAYER_Detected = false;

			// Running polyline number. It is incremented on each POLYLINE, so the first polyline
			// gets 0, and it is written as the last field of each vertex record so the drawing
			// code can tell where one polyline ends.
			int ContaLinea = -1;

			// At most one of POINT, LINE, TEXT or POLYLINE is active at a time. The values of the
			// active entity are collected until a group code 0 ends it.
			bool BlockPOINT = false;
			bool BlockPOLYLINE = false;
			bool BlockVERTEX = false;
			bool BlockLINE = false;
			bool BlockTEXT = false;

			// Colour fields hold "R,G,B" text once a code 62 is seen. Left empty, they tell the
			// drawing code to fall back to the layer colour.
			string PointCODELAY = "", PointCODECOL = "";
			double Point_x = 0, Point_y = 0, Point_z = 0;

			// Polyline-level layer. A vertex with no layer of its own inherits this one when its
			// record is written.
			string POSCODELAY = "", POSCODECOL = "", POSLineType = "";

			string VertCODELAY = "", VertCODECOL = "", VertLineType = "";
			double Vert_x = 0, Vert_y = 0, Vert_z = 0;

			string LineCODELAY = "", LineCODECOL = "";
			double Line_x0 = 0, Line_y0 = 0, Line_z0 = 0;
			double Line_x1 = 0, Line_y1 = 0, Line_z1 = 0;

			string TextCODELAY = "", TextCODECOL = "";
			double Text_x = 0, Text_y = 0, Text_z = 0, Text_h = 0, Text_Rotation = 0;
			string Text_str = "", Text_style = "";

			// Main loop: it runs until CodificaDXF cannot read a full code/value pair or an "0
			// EOF" group breaks out. Codes and values are compared as trimmed text.
			while (CodificaDXF(SR, ref Codice, ref Dato))
			{
				if (Codice.ToString() == "0" && Dato.ToString() == "ENDSEC")
				{ //chiusura sezioni
					// The last entity of the section is still pending: it is stored here, as the
					// next group code 0 would store it.
					if (BlockEntities == true && BlockPOINT == true)
						DatiLavoro.DatiRotazioneDXF.DXFPointList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4}|",
						PointCODELAY, Point_x, Point_y, Point_z, PointCODECOL));
					else if (BlockEntities == true && BlockLINE == true)
						DatiLavoro.DatiRotazioneDXF.DXFLineList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4:F3}|{5:F3}|{6:F3}|{7}|",
						LineCODELAY, Line_x0, Line_y0, Line_z0, Line_x1, Line_y1, Line_z1, LineCODECOL));
					else if (BlockEntities == true && BlockTEXT == true)
						DatiLavoro.DatiRotazioneDXF.DXFTextList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4:F3}|{5}|{6:F3}|{7}|{8}|",
						TextCODELAY, Text_x, Text_y, Text_z, Text_h, Text_str, Text_Rotation, Text_style, TextCODECOL));
					// Closing a section drops every section and entity flag. Any group read before
					// the next "0 SECTION" is then ignored.
					BlockHeader = false;
					BlockTables = false;
					BlockEntities = false;
					BlockSection = false;
					BlockPOINT = false;
					BlockPOLYLINE = false;
					BlockTEXT = false;
					BlockLINE = false;
				}
				else
				{
					if (BlockSection == true)
					{
						// Header variables are not used, so every group inside HEADER is skipped
						// until its ENDSEC.
						if (BlockHeader == true)
							continue;

						if (BlockTables == true)
						{
							// ENDTAB closes whichever table was open and stores the last pending
							// entry. Without this, the final layer or line type of each table
							// would be lost.
							if (Codice.ToString() == "0" && Dato.ToString() == "ENDTAB")
							{
								BlockLTYPE = false;
								if (BlockLTYPE_Detected == true)
								{
									// The dash list is copied into a new ArrayList because the
									// accumulator is cleared and reused for the next line type.
									SettaggiGlobali.CAD_Linee.Add(new CAD_Def_Line(LTYPEName, LTYPEDescription, LTYPEStandardFlag, LTYPENumElements, LTYPELenght, new ArrayList(LTYPEDashLenght)));
									BlockLTYPE_Detected = false;
								}

								BlockLAYER = false;
								if (BlockLAYER_Detected == true)
								{
									SettaggiGlobali.CAD_Layer.Add(new CAD_Def_Layer(LAYERName, LAYERStatus, LAYERDecimalColor, LAYERLineType, LAYERPrintFlag, LAYERLineWeight));
									BlockLAYER_Detected = false;
								}
							}
							else if (BlockLTYPE == true)
							{
								// A new LTYPE entry first stores the previous one, if any, then
								// resets all fields to their defaults.
								if (Codice.ToString() == "0" && Dato.ToString() == "LTYPE")
								{
									if (BlockLTYPE_Detected == true)
									{
										SettaggiGlobali.CAD_Linee.Add(new CAD_Def_Line(LTYPEName, LTYPEDescription, LTYPEStandardFlag, LTYPENumElements, LTYPELenght, new ArrayList(LTYPEDashLenght)));
									}

									BlockLTYPE_Detected = true;
									LTYPEName = "";
									LTYPEDescription = "";
									LTYPEStandardFlag = 0;
									LTYPENumElements = 0;
									LTYPELenght = 0;
									LTYPEDashLenght.Clear();
								}
								else if (BlockLTYPE_Detected == true)
								{
									// Group codes read for a line type: 2 name, 3 description, 72
									// alignment code, 73 element count, 40 total pattern length,
									// 49 one dash length each (kept as text, in file order).
									if (Codice.ToString() == "2")
										LTYPEName = Dato;
									else if (Codice.ToString() == "3")
										LTYPEDescription = Dato;
									else if (Codice.ToString() == "72")
										LTYPEStandardFlag = Convert.ToInt32(Dato);
									else if (Codice.ToString() == "73")
										LTYPENumElements = Convert.ToInt32(Dato);
									else if (Codice.ToString() == "40")
										LTYPELenght = Convert.ToDouble(Dato);
									else if (Codice.ToString() == "49")
										LTYPEDashLenght.Add(Dato);
								}
							}
							else if (BlockLAYER == true)
							{
								// Same store-then-reset pattern as line types, applied to LAYER
								// entries.
								if (Codice.ToString() == "0" && Dato.ToString() == "LAYER")
								{
									if (BlockLAYER_Detected == true)
									{
										SettaggiGlobali.CAD_Layer.Add(new CAD_Def_Layer(LAYERName, LAYERStatus, LAYERDecimalColor, LAYERLineType, LAYERPrintFlag, LAYERLineWeight));
									}
									BlockLAYER_Detected = true;
									LAYERName = "";
									LAYERStatus = 0;
									LAYERDecimalColor = new System.Drawing.Color();
									LAYERLineType = "";
									LAYERPrintFlag = true;
									LAYERLineWeight = 0;
								}
								else
								{
									if (BlockLAYER_Detected == true)
									{
										// Group codes read for a layer: 2 name, 70 status flags,
										// 62 colour number (converted through
										// DecimalToSystemColor), 6 line type name, 290 print flag
										// ("1" means true) and 370 line weight.
										if (Codice.ToString() == "2")
											LAYERName = Dato;
										else if (Codice.ToString() == "70")
											LAYERStatus = Convert.ToInt32(Dato);
										else if (Codice.ToString() == "62")
											LAYERDecimalColor = DecimalToSystemColor(Convert.ToInt32(Dato));
										else if (Codice.ToString() == "6")
											LAYERLineType = Dato;
										else if (Codice.ToString() == "290")
											LAYERPrintFlag = (Dato == "1" ? true : false);
										else if (Codice.ToString() == "370")
											LAYERLineWeight = Convert.ToInt32(Dato);
									}
								}
							}
							else if (Codice.ToString() == "2" && Dato.ToString() == "LTYPE")
								BlockLTYPE = true;
							else if (Codice.ToString() == "2" && Dato.ToString() == "LAYER")
								BlockLAYER = true;
						}
						else if (BlockEntities == true)
						{
							// A group code 0 inside ENTITIES always ends the current entity. The
							// pending point, line, text or vertex is written as a pipe-delimited
							// record before the new entity's type is examined below.
							if (Codice.ToString() == "0")
							{
								if (BlockPOINT == true)
								{
									DatiLavoro.DatiRotazioneDXF.DXFPointList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4}|",
									PointCODELAY, Point_x, Point_y, Point_z, PointCODECOL));
								}
								else if (BlockLINE == true)
								{
									DatiLavoro.DatiRotazioneDXF.DXFLineList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4:F3}|{5:F3}|{6:F3}|{7}|",
									LineCODELAY, Line_x0, Line_y0, Line_z0, Line_x1, Line_y1, Line_z1, LineCODECOL));
								}
								else if (BlockTEXT == true)
								{
									DatiLavoro.DatiRotazioneDXF.DXFTextList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4:F3}|{5}|{6:F3}|{7}|{8}|",
									TextCODELAY, Text_x, Text_y, Text_z, Text_h, Text_str, Text_Rotation, Text_style, TextCODECOL));
								}
								else if (BlockPOLYLINE == true)
								{
									// A pending vertex is written on every code 0 while a polyline
									// is open. Its layer falls back to the polyline's layer when
									// the vertex had none, and its last field is the polyline
									// number ContaLinea.
									if (BlockVERTEX == true)
									{
										DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4}|{5}|{6}|",
											(VertCODELAY != "" ? VertCODELAY : POSCODELAY),
											Vert_x, Vert_y, Vert_z, VertLineType, VertCODECOL, ContaLinea));
									}

									// VERTEX starts a fresh vertex with zero coordinates and empty
									// layer, line type and colour, so values from the previous
									// vertex never carry over.
									if (Codice.ToString() == "0" && Dato.ToString() == "VERTEX")
									{
										BlockVERTEX = true;
										VertCODELAY = "";
										VertLineType = "";
										VertCODECOL = "";
										Vert_x = 0;
										Vert_y = 0;
										Vert_z = 0;
									}
									else if (Codice.ToString() == "0" && Dato.ToString() == "SEQEND")
									{
										// SEQEND closes the polyline. Neither flag is set any
										// more, so no later code 0 writes another vertex.
										BlockPOLYLINE = false;
										BlockVERTEX = false;
									}
								}
							}

							// Starting a point, line or text clears the other entity flags and
							// resets that entity's fields. Coordinates missing from the file
							// therefore stay 0.
							if (Codice.ToString() == "0" && Dato.ToString() == "POINT")
							{
								BlockPOINT = true;
								BlockPOLYLINE = false;
								BlockLINE = false;
								BlockTEXT = false;
								PointCODELAY = "";
								Point_x = 0;
								Point_y = 0;
								Point_z = 0;
								PointCODECOL = "";
							}
							else if (Codice.ToString() == "0" && Dato.ToString() == "LINE")
							{
								BlockPOINT = false;
								BlockPOLYLINE = false;
								BlockLINE = true;
								BlockTEXT = false;
								LineCODELAY = "";
								Line_x0 = 0;
								Line_y0 = 0;
								Line_z0 = 0;
								Line_x1 = 0;
								Line_y1 = 0;
								Line_z1 = 0;
								LineCODECOL = "";
							}
							else if (Codice.ToString() == "0" && Dato.ToString() == "TEXT")
							{
								BlockPOINT = false;
								BlockPOLYLINE = false;
								BlockTEXT = true;
								BlockLINE = false;
								TextCODELAY = "";
								Text_x = 0;
								Text_y = 0;
								Text_z = 0;
								Text_h = 0;
								Text_str = "";
								Text_Rotation = 0;
								Text_style = "";
								TextCODECOL = "";
							}
							else if (Codice.ToString() == "0" && Dato.ToString() == "POLYLINE")
							{
								BlockPOINT = false;
								BlockPOLYLINE = true;
								BlockTEXT = false;
								BlockLINE = false;
								// Each POLYLINE gets the next number, even if it has no vertices.
								// The polyline's own layer, colour and line type are reset for the
								// new sequence.
								ContaLinea++;
								POSCODELAY = "";
								POSCODECOL = "";
								POSLineType = "";
							}
							// Any other entity type ends the one before it, so its coordinates
							// are not read into the point, line or text just stored.
							else if (Codice.ToString() == "0" && BlockPOLYLINE == false)
							{
								BlockPOINT = false;
								BlockLINE = false;
								BlockTEXT = false;
							}
							else if (BlockPOINT == true)
							{
								// POINT fields: 8 layer, 10/20/30 x/y/z, 62 colour number. The
								// colour is stored as "R,G,B" text.
								if (Codice.ToString() == "8")
									PointCODELAY = Dato;
								else if (Codice.ToString() == "10")
									Point_x = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "20")
									Point_y = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "30")
									Point_z = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "62")
								{
									Color Temp;
									Temp = new Color();
									Temp = DecimalToSystemColor(Convert.ToInt32(Dato));

									// {0:F0} on the byte channels gives plain integers, for
									// example "255,0,0". The drawing code splits this text on
									// commas.
									PointCODECOL = String.Format("{0:F0},{1:F0},{2:F0}", Temp.R, Temp.G, Temp.B);
								}
							}
							else if (BlockLINE == true)
							{
								// LINE fields: 10/20/30 for the start point and 11/21/31 for the
								// end point, plus layer and colour as for points.
								if (Codice.ToString() == "8")
									LineCODELAY = Dato;
								else if (Codice.ToString() == "10")
									Line_x0 = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "20")
									Line_y0 = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "30")
									Line_z0 = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "11")
									Line_x1 = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "21")
									Line_y1 = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "31")
									Line_z1 = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "62")
								{
									Color Temp;
									Temp = new Color();
									Temp = DecimalToSystemColor(Convert.ToInt32(Dato));

									LineCODECOL = String.Format("{0:F0},{1:F0},{2:F0}", Temp.R, Temp.G, Temp.B);
								}
							}
							else if (BlockTEXT == true)
							{
								// TEXT fields: 10/20/30 insertion point, 40 height, 7 style, 50
								// rotation and 1 the text itself. They are stored in that record
								// order: layer|x|y|z|h|text|rotation|style|colour|.
								if (Codice.ToString() == "8")
									TextCODELAY = Dato;
								else if (Codice.ToString() == "10")
									Text_x = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "20")
									Text_y = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "30")
									Text_z = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "40")
									Text_h = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "7")
									Text_style = Dato;
								else if (Codice.ToString() == "50")
									Text_Rotation = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "1")
									Text_str = Dato;
								else if (Codice.ToString() == "62")
								{
									System.Drawing.Color Temp;
									Temp = new Color();
									Temp = DecimalToSystemColor(Convert.ToInt32(Dato));

									TextCODECOL = String.Format("{0:F0},{1:F0},{2:F0}", Temp.R, Temp.G, Temp.B);
								}
							}
							else if (BlockVERTEX == true)
							{
								// VERTEX fields: layer, line type, colour and coordinates. This
								// branch is reached only while a vertex is open, since point, line
								// and text are cleared when a polyline starts.
								if (Codice.ToString() == "8")
									VertCODELAY = Dato;
								else if (Codice.ToString() == "6")
									VertLineType = Dato;
								else if (Codice.ToString() == "62")
								{
									Color Temp;
									Temp = new Color();
									Temp = DecimalToSystemColor(Convert.ToInt32(Dato));

									VertCODECOL = String.Format("{0:F0},{1:F0},{2:F0}", Temp.R, Temp.G, Temp.B);
								}
								else if (Codice.ToString() == "10")
									Vert_x = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "20")
									Vert_y = Convert.ToDouble(Dato);
								else if (Codice.ToString() == "30")
									Vert_z = Convert.ToDouble(Dato);
							}
							else if (BlockPOLYLINE == true)
							{
								// Groups after POLYLINE and before the first VERTEX belong to the
								// polyline header and fill the inherited layer, line type and
								// colour.
								if (Codice.ToString() == "8")
									POSCODELAY = Dato;
								else if (Codice.ToString() == "6")
									POSLineType = Dato;
								else if (Codice.ToString() == "62")
								{
									Color Temp;
									Temp = new Color();
									Temp = DecimalToSystemColor(Convert.ToInt32(Dato));

									POSCODECOL = String.Format("{0:F0},{1:F0},{2:F0}", Temp.R, Temp.G, Temp.B);
								}
							}
						}
						else if (Codice.ToString() == "2" && Dato.ToString() == "HEADER")
							BlockHeader = true;
						else if (Codice.ToString() == "2" && Dato.ToString() == "TABLES")
							BlockTables = true;
						else if (Codice.ToString() == "2" && Dato.ToString() == "ENTITIES")
							BlockEntities = true;
					}
					else if (Codice.ToString() == "0" && Dato.ToString() == "SECTION") //controllo sezioni
						BlockSection = true;
					else if (Codice.ToString() == "0" && Dato.ToString() == "EOF")
						break;
				}
			}
			
			// The reader is closed only after the loop ends normally, by end of stream or by EOF.
			SR.Close();
			
			// Drawing searches check this flag. It is set even when the file contained no
			// entities.
			DatiLavoro.DatiRotazioneDXF.DXF_Caricato = true;
		}
		
		/// DXF Coding.
		private static bool CodificaDXF(StreamReader SR, ref string Cod, ref string Dato)
		{
			// Reads one DXF group: a code line, then a value line, both trimmed. It returns false
			// as soon as either line is missing, so a trailing code without a value is dropped,
			// and the ref outputs keep their previous contents in that case.
			string linea;

			linea = SR.ReadLine();

			if (linea == null)
				return false;

			Cod = linea.Trim();

			linea = SR.ReadLine();

			if (linea == null)
				return false;

			Dato = linea.Trim();

			return true;
		}
		#endregion //GRAFICA-SPECIALE

		#region DISEGNA

		/// <summary>
		/// Draws every raw DXF point as a small X using the same world-to-screen mapping as the
		/// other draw methods. MaxE and MaxN are accepted but the position depends only on MinE,
		/// MinN, RapDis and the area.
		/// </summary>
		public static void DisegnaDXF_Ent_Punto(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			int x, y;
			Color colore;
			Pen pennino;
			colore = new Color();		
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFPointList.Count; i++)
			{
				// Field 2 is east and field 3 is north (TokenF indexes fields from 1, where field
				// 1 is the layer). Example: Left 50, MinE 1000, east 1010, RapDis 2 gives x = 50 +
				// (10 * 2) = 70. The cast truncates toward zero.
				x = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",2))) - MinE) * RapDis);
				y = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",3))) - MinN) * RapDis);
				
				// An empty colour field means "by layer". The first layer with the same name
				// supplies the colour. If no layer matches, colore keeps the value from the
				// previous record, or Color.Empty for the first one.
				string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",5);
				if (sColore == "")
				{	//colore del layer
					string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",1);
					for (int a = 0; a < SettaggiGlobali.CAD_Layer.Count; a++)
					{
						CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[a];
						if (DefLayer.Nome == sLayer)
						{
							colore = DefLayer.Colore;
							break;
						}
					}
				}
				else //colore della RGB
					colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)),Convert.ToInt32(Stringhe.TokenF(sColore,",",2)),Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));

				pennino = new Pen(colore);
				
				// Two crossing diagonals of a 3x3 pixel box centred on the point.
				SDG.DrawLine(pennino, x - 1, y - 1, x + 1, y + 1);
				SDG.DrawLine(pennino, x - 1, y + 1, x + 1, y - 1); 
			}
		}

		/// <summary>
		/// Draws the raw LINE records: start point in fields 2-3, end point in fields 5-6, colour
		/// in field 8. Drawing goes through Varie.Grafica.XLinea with the area passed along.
		/// </summary>
		public static void DisegnaDXF_Ent_Linea(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			int x0, y0, x1, y1;
			Color colore;
			Pen pennino;
			colore = new Color();
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFLineList.Count; i++)
			{
				x0 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",2))) - MinE) * RapDis);
				y0 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",3))) - MinN) * RapDis);
				x1 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",5))) - MinE) * RapDis);
				y1 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",6))) - MinN) * RapDis);
				
				// Heights (fields 4 and 7) are not used for drawing.
				string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",8);
				if (sColore == "")
				{	//colore del layer
					string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",1);
					for (int a = 0; a < SettaggiGlobali.CAD_Layer.Count; a++)
					{
						CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[a];
						if (DefLayer.Nome == sLayer)
						{
							colore = DefLayer.Colore;
							break;
						}
					}
				}
				else
					colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)),Convert.ToInt32(Stringhe.TokenF(sColore,",",2)),Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));
				
				pennino = new Pen(colore);
				
				Varie.Grafica.XLinea(pennino, null, x0, y0, x1, y1, SDG, Area, 0);
			}
		}

		/// <summary>
		/// Draws the raw polylines by connecting consecutive vertex records that share the same
		/// polyline number (field 7). The first vertex of each polyline only sets the starting
		/// position.
		/// </summary>
		public static void DisegnaDXF_Ent_Polilinea(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			Color colore;
			colore = new Color();
								
			int conta = 0;//continua
			bool newsection = false;
			int a_x0 = 0, a_y0 = 0;//vettore
			int x1, y1;
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Count; i++)
			{
				// A change in field 7 starts a new polyline. Because conta starts at 0, the first
				// record (i == 0) is detected instead by the i > 0 test below.
				if (Convert.ToInt32(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i].ToString(),"|",7)) != conta)
				{ //inizio nuova sezione quando cambio il progressivo replinea
					conta = Convert.ToInt32(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i].ToString(),"|",7));
					newsection = true;
				}
				
				// Non-short-circuit & is used, so both sides are always evaluated. The result is
				// the same as &&, because both are plain booleans.
				if (i > 0 & newsection == false)
				{//vettori singoli
					x1 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",2))) - MinE) * RapDis);
					y1 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",3))) - MinN) * RapDis);
					
					// The segment is drawn with the colour resolved at the previous vertex. The
					// colour of this vertex is resolved after drawing and applies to the next
					// segment.
					Varie.Grafica.XLinea(new Pen(colore), null, a_x0, a_y0, x1, y1, SDG, Area, 0);
					
					a_x0 = x1;
					a_y0 = y1;
					
					string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",6);
					if (sColore == "")
					{
						string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|",1);
						for (int b = 0; b < SettaggiGlobali.CAD_Layer.Count; b++)
						{
							CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[b];
							if (DefLayer.Nome == sLayer)
							{ //colore del layer
								colore = DefLayer.Colore;
								break;
							}
						}
					}
					else
					{ //colore della RGB
						colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)), Convert.ToInt32(Stringhe.TokenF(sColore,",",2)), Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));
					}
				}
				else
				{
					// First vertex of a polyline: it resets the flag, stores the screen position
					// as the start of the next segment, and resolves its colour.
					newsection = false;
					a_x0 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",2))) - MinE) * RapDis);
					a_y0 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",3))) - MinN) * RapDis);
					
					string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",6);
					if (sColore == "")
					{
						string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",1);
						
						for (int b = 0; b < SettaggiGlobali.CAD_Layer.Count; b++)
						{
							CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[b];
							if (DefLayer.Nome == sLayer)
							{ //colore del layer
								colore = DefLayer.Colore;
								break;
							}
						}
					}
					else
					{ //colore della RGB
						colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)), Convert.ToInt32(Stringhe.TokenF(sColore,",",2)), Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));
					}
				}
			}
		}

		/// <summary>
		/// Draws the text of each raw TEXT record (field 6) at its insertion point in the shared
		/// Verdana font. The colour comes from field 9 or from the layer.
		/// </summary>
		public static void DisegnaDXF_Ent_Testo(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			int x, y;
			Color colore;
			colore = new Color();			
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFTextList.Count; i++)
			{
				x = Area.Left + (int)((Convert.ToDouble(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.DXFTextList[i].ToString(), "|",2)) - MinE) * RapDis);
				y = Area.Bottom + (int)(-(Convert.ToDouble(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.DXFTextList[i].ToString(), "|",3)) - MinN) * RapDis);
				
				// Colour is the ninth field in the text record layout written by ImportaDXF.
				string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",9);
				if (sColore == "")
				{
					//colore del layer
					string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",1);
					
					for (int a = 0; a < SettaggiGlobali.CAD_Layer.Count; a++)
					{
						CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[a];
						if (DefLayer.Nome == sLayer)
						{
							colore = DefLayer.Colore;
							break;
						}
					}
				}
				else
					//colore della RGB
					colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)),Convert.ToInt32(Stringhe.TokenF(sColore,",",2)),Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));

				// A new SolidBrush is created per record. The stored height and rotation fields do
				// not affect this call.
				SDG.DrawString(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",6), Grafica.Fnt_Verdana, new SolidBrush(colore), x, y); 
			}
		}

		/// <summary>
		/// Same as DisegnaDXF_Ent_Punto but reads ElabDXFPointList, the points after CalibraDXF has
		/// scaled, rotated and shifted them. Its input is therefore in the survey frame.
		/// </summary>
		public static void DisegnaDXFCalib_Ent_Punto(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			int x, y;
			Color colore;
			Pen pennino;
			colore = new Color();
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.ElabDXFPointList.Count; i++)
			{
				x = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",2))) - MinE) * RapDis);
				y = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",3))) - MinN) * RapDis);
			
				string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",5);
				if (sColore == "")
				{
					//colore del layer
					string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",1);
					for (int a = 0; a < SettaggiGlobali.CAD_Layer.Count; a++)
					{
						CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[a];
						if (DefLayer.Nome == sLayer)
						{
							colore = DefLayer.Colore;
							break;
						}
					}
				}
				else
					//colore della RGB
					colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)),Convert.ToInt32(Stringhe.TokenF(sColore,",",2)),Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));

				pennino = new Pen(colore);
				SDG.DrawLine(pennino, x - 1, y - 1, x + 1, y + 1);
				SDG.DrawLine(pennino, x - 1, y + 1, x + 1, y - 1); 
			}
		}

		/// <summary>
		/// Calibrated counterpart of DisegnaDXF_Ent_Linea, reading ElabDXFLineList with the same
		/// field layout.
		/// </summary>
		public static void DisegnaDXFCalib_Ent_Linea(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			int x0, y0, x1, y1;
			Color colore;
			Pen pennino;
			colore = new Color();
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.ElabDXFLineList.Count; i++)
			{
				x0 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFLineList[i],"|",2))) - MinE) * RapDis);
				y0 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFLineList[i],"|",3))) - MinN) * RapDis);
				x1 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFLineList[i],"|",5))) - MinE) * RapDis);
				y1 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFLineList[i],"|",6))) - MinN) * RapDis);
				
				string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFLineList[i],"|",8);
				if (sColore == "")
				{
					string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFLineList[i],"|",1);
					//colore del layer
					for (int a = 0; a < SettaggiGlobali.CAD_Layer.Count; a++)
					{
						CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[a];
						if (DefLayer.Nome == sLayer)
						{
							colore = DefLayer.Colore;
							break;
						}
					}
				}
				else
					//colore della RGB
					colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)),Convert.ToInt32(Stringhe.TokenF(sColore,",",2)),Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));
				
				pennino = new Pen(colore);
				
				Varie.Grafica.XLinea(pennino, null, x0, y0, x1, y1, SDG, Area, 0);
			}
		}

		/// <summary>
		/// Calibrated counterpart of DisegnaDXF_Ent_Polilinea. It reads the vertex records of
		/// ElabDXFVertexPolylineList, keeps the same polyline-number grouping, and uses the same
		/// colour order.
		/// </summary>
		public static void DisegnaDXFCalib_Ent_Polilinea(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			Color colore;
			colore = new Color();
								
			int conta = 0;//continua
			bool newsection = false;
			int a_x0 = 0, a_y0 = 0;//vettore
			int x1, y1;
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Count; i++)
			{
				if (Convert.ToInt32(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i].ToString(),"|",7)) != conta)
				{//inizio nuova sezione quando cambio il progressivo replinea
					conta = Convert.ToInt32(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i].ToString(),"|",7));
					newsection = true;
				}
				if (i > 0 & newsection == false)
				{//vettori singoli
					x1 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i],"|",2))) - MinE) * RapDis);
					y1 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i],"|",3))) - MinN) * RapDis);
					
					Varie.Grafica.XLinea(new Pen(colore), null, a_x0, a_y0, x1, y1, SDG, Area, 0);
					
					a_x0 = x1;
					a_y0 = y1;
					
					string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i],"|",6);
					if (sColore == "")
					{
						string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i], "|",1);
						for (int b = 0; b < SettaggiGlobali.CAD_Layer.Count; b++)
						{
							CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[b];
							if (DefLayer.Nome == sLayer)
							{ //colore del layer
								colore = DefLayer.Colore;
								break;
							}
						}
					}
					else
					{ //colore della RGB
						colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)), Convert.ToInt32(Stringhe.TokenF(sColore,",",2)), Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));
					}
				}
				else
				{
					newsection = false;
					a_x0 = Area.Left + (int)((Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i],"|",2))) - MinE) * RapDis);
					a_y0 = Area.Bottom + (int)(-(Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i],"|",3))) - MinN) * RapDis);
					
					string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i],"|",6);
					if (sColore == "")
					{
						string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList[i], "|",1);
						for (int b = 0; b < SettaggiGlobali.CAD_Layer.Count; b++)
						{
							CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[b];
							if (DefLayer.Nome == sLayer)
							{ //colore del layer
								colore = DefLayer.Colore;
								break;
							}
						}
					}
					else
					{ //colore della RGB
						colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)), Convert.ToInt32(Stringhe.TokenF(sColore,",",2)), Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));
					}
				}
			}
		}

		/// <summary>
		/// Calibrated counterpart of DisegnaDXF_Ent_Testo, reading the text records from
		/// ElabDXFTextList.
		/// </summary>
		public static void DisegnaDXFCalib_Ent_Testo(Rectangle Area, double MinE, double MaxE, double MinN, double MaxN, double RapDis, Graphics SDG)
		{
			int x, y;
			Color colore;
			colore = new Color();			
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFTextList.Count; i++)
			{
				x = Area.Left + (int)((Convert.ToDouble(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.ElabDXFTextList[i].ToString(), "|",2)) - MinE) * RapDis);
				y = Area.Bottom + (int)(-(Convert.ToDouble(Stringhe.TokenF(DatiLavoro.DatiRotazioneDXF.ElabDXFTextList[i].ToString(), "|",3)) - MinN) * RapDis);
				
				string sColore = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFTextList[i],"|",9);
				if (sColore == "")
				{
					//colore del layer
					string sLayer = Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFTextList[i],"|",1);
					
					for (int a = 0; a < SettaggiGlobali.CAD_Layer.Count; a++)
					{
						CAD_Def_Layer DefLayer = (CAD_Def_Layer)SettaggiGlobali.CAD_Layer[a];
						if (DefLayer.Nome == sLayer)
						{
							colore = DefLayer.Colore;
							break;
						}
					}
				}
				else
					//colore della RGB
					colore = Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(sColore,",",1)),Convert.ToInt32(Stringhe.TokenF(sColore,",",2)),Convert.ToInt32(Stringhe.TokenF(sColore,",",3)));
				
				SDG.DrawString(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFTextList[i],"|",6), Grafica.Fnt_Verdana, new SolidBrush(colore), x, y); 
			}
		}
		#endregion //DISEGNA

		#region CALIBRA
		/// <summary>
		/// Public entry point. The calibration parameters (scala, rot, e0, n0) must already be set
		/// in DatiRotazioneDXF, and the raw lists must already be loaded.
		/// </summary>
		public static void CalibrateDXF()
		{
			CalibraDXF();
		}
		
		/// Calibrate DXF.
		private static void CalibraDXF()
		{
			// The Elab lists are rebuilt from scratch on every call, so changing the parameters
			// and calibrating again never stacks two transformations.
			DatiLavoro.DatiRotazioneDXF.ElabDXFLineList.Clear();
			DatiLavoro.DatiRotazioneDXF.ElabDXFPointList.Clear();
			DatiLavoro.DatiRotazioneDXF.ElabDXFTextList.Clear();
			DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList.Clear();
			double xdist, xx, yy, d_x1, d_y1, angolo;
			
			xdist = 0;
			xx = 0;
			yy = 0;
			d_x1 = 0;
			d_y1 = 0;
			angolo = 0;
			
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFLineList.Count; i++)
			{
				// Each point is turned into polar form about the drawing origin: the distance from
				// (0,0), multiplied by scala, and the angle from Solutore.TrovaAngolo.
				xdist = Solutore.Distanza2D(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",3))));
				xdist *= DatiLavoro.DatiRotazioneDXF.scala;
				angolo = Solutore.TrovaAngolo(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",3))));
			
				// rot is in gon: rot * 0.9 gives degrees, and / 180 * π gives radians. The angle
				// is then reduced by that amount and the point is placed at e0/n0 plus the scaled
				// radius. Example: rot 100, scala 2, a point 10 units from the origin gives a
				// radius of 20, with its angle reduced by 90 degrees.
				xx = DatiLavoro.DatiRotazioneDXF.e0 + (xdist * Math.Cos(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				yy = DatiLavoro.DatiRotazioneDXF.n0 + (xdist * Math.Sin(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				
				xdist = Solutore.Distanza2D(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",5))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",6))));
				xdist *= DatiLavoro.DatiRotazioneDXF.scala;
				angolo = Solutore.TrovaAngolo(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",5))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",6))));
				
				d_x1 = DatiLavoro.DatiRotazioneDXF.e0 + (xdist * Math.Cos(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				d_y1 = DatiLavoro.DatiRotazioneDXF.n0 + (xdist * Math.Sin(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				
				// Only the plan coordinates change. Layer, both heights and colour are copied as
				// text from the raw record, so a line keeps the same field layout in both lists.
				DatiLavoro.DatiRotazioneDXF.ElabDXFLineList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4:F3}|{5:F3}|{6:F3}|{7}|",
				Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",1), xx, yy, Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",4), d_x1, d_y1, Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",7), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i],"|",8)));
			}
			
			// Polyline vertices get the same transform. Line type, colour and polyline number are
			// copied, so the drawing code still groups vertices into polylines.
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Count; i++)
			{
				xdist = Solutore.Distanza2D(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",3))));
				xdist *= DatiLavoro.DatiRotazioneDXF.scala;
				angolo = Solutore.TrovaAngolo(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",3))));
				
				xx = DatiLavoro.DatiRotazioneDXF.e0 + (xdist * Math.Cos(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				yy = DatiLavoro.DatiRotazioneDXF.n0 + (xdist * Math.Sin(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				
				DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4}|{5}|{6}|",
				Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",1), xx, yy, Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",4), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",5), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",6), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i],"|",7)));
			}
			
			// Points are transformed the same way, and the height and colour are copied unchanged.
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFPointList.Count; i++)
			{
				xdist = Solutore.Distanza2D(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",3))));
				xdist *= DatiLavoro.DatiRotazioneDXF.scala;
				angolo = Solutore.TrovaAngolo(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",3))));
				
				xx = DatiLavoro.DatiRotazioneDXF.e0 + (xdist * Math.Cos(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				yy = DatiLavoro.DatiRotazioneDXF.n0 + (xdist * Math.Sin(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180 * Math.PI));
				
				DatiLavoro.DatiRotazioneDXF.ElabDXFPointList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4}",
				Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",1), xx, yy, Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",4), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",5)));
			}
			
			// Text records keep height, string, rotation, style and colour. Only the insertion
			// point moves.
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFTextList.Count; i++)
			{
				xdist = Solutore.Distanza2D(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",3))));
				xdist *= DatiLavoro.DatiRotazioneDXF.scala;
				angolo = Solutore.TrovaAngolo(0, 0, Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",2))), Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",3))));
				
				xx = DatiLavoro.DatiRotazioneDXF.e0 + (xdist * Math.Cos(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180*Math.PI));
				yy = DatiLavoro.DatiRotazioneDXF.n0 + (xdist * Math.Sin(angolo - DatiLavoro.DatiRotazioneDXF.rot * 0.9 / 180*Math.PI));
				
				DatiLavoro.DatiRotazioneDXF.ElabDXFTextList.Add(String.Format("{0}|{1:F3}|{2:F3}|{3:F3}|{4:F3}|{5}|{6:F3}|{7}|{8}|",
				Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",1), xx, yy, Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",4), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",5), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",6), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",7), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",8), Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFTextList[i],"|",9)));
			}
		}
		#endregion //CALIBRA

		#region CERCA
		/// <summary>
		/// Public entry point for the nearest-point search in the DXF. Scarto is the maximum
		/// allowed plan distance.
		/// </summary>
		public static bool SearchDXFPoint(double srcX, double srcY, double Scarto, ref double X, ref double Y, ref double Z)
		{
			return RicercaPUNTOinDXF(srcX, srcY, Scarto, ref X, ref Y, ref Z);
		}

		/// Search PUNTO in DXF.
		private static bool RicercaPUNTOinDXF(double srcX, double srcY, double Scarto, ref double X, ref double Y, ref double Z)
		{
			// Stays false unless some point lies strictly closer than Scarto. The ref outputs are
			// written only when a point is accepted.
			bool eseguito = false;
			
			// Without an imported drawing, there is nothing to search.
			if (DatiLavoro.DatiRotazioneDXF.DXF_Caricato == false)
				return false;
			
			// The list searched depends on two flags: the raw list when not calibrated, the Elab
			// list when calibrated. When DXF_Congelato is true, neither branch runs and the search
			// returns false.
			if (DatiLavoro.DatiRotazioneDXF.DXF_Calibrato == false & DatiLavoro.DatiRotazioneDXF.DXF_Congelato == false)
			{
				//dxf non calibrato
				double Distanza;
				bool PrimaVolta = true;
			
				for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFPointList.Count; i++)
				{
					double XX = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",2)));
					double YY = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",3)));
					
					Distanza = Solutore.Distanza2D(srcX, srcY, XX, YY);
					// Scarto shrinks to each accepted distance, so a later point must be strictly
					// closer to replace the current one. Example: tolerance 10, points at 8 and
					// then 5: the first sets Scarto to 8 and the second wins at 5.
					if (Distanza < Scarto)
					{
						eseguito = true;
						
						if (PrimaVolta)
						{
							X = XX;
							Y = YY;
							Z = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",4)));
							// Scarto is a value parameter, so shrinking it here does not change
							// the caller's tolerance.
							Scarto = Distanza;
							PrimaVolta = false;
						}
						else if (Distanza < Scarto)
						{
							X = XX;
							Y = YY;
							Z = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i],"|",4)));
							Scarto = Distanza;
						}
					}
				}
			}
			else if (DatiLavoro.DatiRotazioneDXF.DXF_Calibrato == true & DatiLavoro.DatiRotazioneDXF.DXF_Congelato == false)
			{
				//dxf calibrato
				double Distanza;
				bool PrimaVolta = true;
				// Same nearest-point scan over the calibrated points, whose east/north are already
				// in survey coordinates.
				for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.ElabDXFPointList.Count; i++)
				{
					double XX = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",2)));
					double YY = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",3)));
					
					Distanza = Solutore.Distanza2D(srcX, srcY, XX, YY);
					if (Distanza < Scarto)
					{
						eseguito = true;
						
						if (PrimaVolta)
						{
							X = XX;
							Y = YY;
							Z = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",4)));
							Scarto = Distanza;
							PrimaVolta = false;
						}
						else if (Distanza < Scarto)
						{
							X = XX;
							Y = YY;
							Z = Convert.ToDouble(String.Format("{0:F3}", Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.ElabDXFPointList[i],"|",4)));
							Scarto = Distanza;
						}
					}
				}
			}
			
			// True means X/Y/Z hold the nearest point. False leaves them as passed in.
			return eseguito;
		}
		#endregion //CERCA
		
		#region DEFINIZIONI
		/// <summary>
		/// One layer definition from the TABLES section of the imported DXF, added to
		/// SettaggiGlobali.CAD_Layer. The draw methods look layers up by Nome to colour entities
		/// that have no colour of their own.
		/// </summary>
		public class CAD_Def_Layer
		{
			public string Nome;
			public int Stato;
			/// <summary>
			/// Colour converted from the layer's colour number at import. It stays the default
			/// Color when the layer has no code 62.
			/// </summary>
			public Color Colore;
			public string TipoLinea;
			public bool FlagStampa;
			public int SpessoreLinea;
			
			public CAD_Def_Layer(string _nome, int _stato, Color _colore, string _tipolinea, bool _flagstampa, int _spessorelinea)
			{
				Nome = _nome;
				Stato = _stato;
				Colore = _colore;
				TipoLinea = _tipolinea;
				FlagStampa = _flagstampa;
				SpessoreLinea = _spessorelinea;
			}
		}

		/// <summary>
		/// One line-type definition from the LTYPE table, added to SettaggiGlobali.CAD_Linee at
		/// each new entry or at ENDTAB.
		/// </summary>
		public class CAD_Def_Line
		{
			public string Nome;
			public string Descrizione;
			public int CodiceAllineamento;
			public int NumeroElementiTipoLinea;
			public double LunghezzaModello;
			/// <summary>
			/// Dash lengths from group code 49 in file order. They are stored as strings, not
			/// numbers, and each instance gets its own copy of the list.
			/// </summary>
			public ArrayList LunghezzaTratti;

			public CAD_Def_Line(string _nome, string _descrizione, int _codiceallineamento, int _numeroelementitipolinea, double _lunghezzamodello, ArrayList _lunghezzatratti)
			{
				Nome = _nome;
				Descrizione = _descrizione;
				CodiceAllineamento = _codiceallineamento;
				NumeroElementiTipoLinea = _numeroelementitipolinea;
				LunghezzaModello = _lunghezzamodello;
				LunghezzaTratti = _lunghezzatratti;
			}
		}
		#endregion //DEFINIZIONI
	}
}
