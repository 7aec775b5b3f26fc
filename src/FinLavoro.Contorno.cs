using System;
using System.Drawing;
using System.Windows.Forms;
namespace welveVan
{
	/// <summary>
	/// Summary description for FinLavoro.
	/// </summary>
	public partial class FinLavoro : System.Windows.Forms.Form
	{
		/// <summary>
		/// Inserts the point in DatiPuntoTopografico into Libretto after the observations of its
		/// station (entries of Tipo "1" are stations), then derives its field readings from its
		/// coordinates. Dato1 is the instrument direction. Dato2 is the zenith angle from the
		/// horizontal distance and the height difference: station QUOTA_ASS plus instrument height
		/// minus point height minus prism height. Dato3 is the slope distance, horizontal distance
		/// over the sine of the zenith converted from gon to degrees by 0.9; a zenith of 100 gon is
		/// 90 degrees, sine 1, so slope equals horizontal. Libretto needs room for NumPtRil + 1
		/// entries, and NumPtRil is raised only after the shift, which uses the old count as its
		/// top index.
		/// </summary>
		private void InserisciPuntoTopograficoInLibretto()
		{
			bool TrovataStazione = false;
			int PosizioneDovInseriretoPunto = 0;
			int PosTraPuntiDelloStesso = 0;
			double Ang;
			double Errore;
			double Dist;
			double ang_zenitale;
			double hsim;

			for(int c = 0; c < DatiLavoro.NumPtRil; c++)
			{
				if(TrovataStazione)
				{
					//stazione già trovata: il punto va inserito prima della stazione successiva
					if(DatiLavoro.Libretto[c].Tipo == "1")
					{
						PosizioneDovInseriretoPunto = c;
						break;
					}
				}
				if(DatiLavoro.Libretto[c].Tipo == "1" && DatiLavoro.Libretto[c].Nome == DatiPuntoTopografico.NomeStazione)
				{
					TrovataStazione = true;	
					PosTraPuntiDelloStesso = c;
				}
			}
			// Zero only means no later station was found, since the next station always lies after
			// the matched one; the point then goes at the end of the book.
			if(PosizioneDovInseriretoPunto == 0)
				PosizioneDovInseriretoPunto = DatiLavoro.NumPtRil;

			// Moves entries up by one from the top down, so each is moved before its slot is
			// overwritten.
			for(int d = DatiLavoro.NumPtRil; d > PosizioneDovInseriretoPunto; d--)
			{
				//struttura copiata dalla struttura superiore
				DatiLavoro.Libretto[(d)] = DatiLavoro.Libretto[(d-1)];
			}			

			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].Tipo = "2";
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].Nome = DatiPuntoTopografico.NomePunto;
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].HStazione = Convert.ToDouble(DatiPuntoTopografico.HStazione);
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].HPrisma = Convert.ToDouble(DatiPuntoTopografico.HPrisma);
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].QUOTA_LOC = Convert.ToDouble(DatiPuntoTopografico.QuotaPunto);
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].EST_LOC = DatiPuntoTopografico.Est;
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].NORD_LOC = DatiPuntoTopografico.Nord;
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].Nota = DatiPuntoTopografico.Nota;

			//angolo azimutale calcolato con la stazione+il primo punto inserito
			Ang=100-Topografia.Solutore.TrovaAngolo(DatiLavoro.Libretto[PosTraPuntiDelloStesso].EST_LOC,DatiLavoro.Libretto[PosTraPuntiDelloStesso].NORD_LOC,DatiLavoro.Libretto[PosTraPuntiDelloStesso+1].EST_LOC,DatiLavoro.Libretto[PosTraPuntiDelloStesso+1].NORD_LOC)/Math.PI*200;
			// Radians times 200/π give gon, 400 per turn. This first direction, to the entry right
			// after the station, is compared with its recorded field reading. One wrap is enough
			// only while the value is less than a turn outside 0–400.
			if(Ang>400)Ang=Ang-400;
			if(Ang<0)Ang=Ang+400;
			// Orientation offset between instrument readings and computed directions, kept in
			// 0–400 gon.
			Errore=DatiLavoro.Libretto[PosTraPuntiDelloStesso+1].AngCampagna-Ang;
			if(Errore>400)Errore=Errore-400;
			if(Errore<0)Errore=Errore+400;

			//dati necessitano 
			//AngZenitale 
			//hprisma,hstazione//quot.sim
			//dist-spaz.obl
			//azimut strum,azimutcampagna

			//angolo azimutale calcolato con la stazione+il punto inserito
			Ang=100-Topografia.Solutore.TrovaAngolo(DatiLavoro.Libretto[PosTraPuntiDelloStesso].EST_LOC,DatiLavoro.Libretto[PosTraPuntiDelloStesso].NORD_LOC,DatiPuntoTopografico.Est,DatiPuntoTopografico.Nord)/Math.PI*200;
			// Adding the offset makes Dato1 read like an instrument reading. Example: a reference
			// computed at 50 gon but read as 120 gives Errore 70; a new point computed at 380
			// becomes 450, wrapped to 50.
			Ang=Ang+Errore;
			if(Ang>400)Ang=Ang-400;
			if(Ang<0)Ang=Ang+400;
			//distanza
			Dist=Topografia.Solutore.Distanza2D(DatiLavoro.Libretto[PosTraPuntiDelloStesso].EST_LOC,DatiLavoro.Libretto[PosTraPuntiDelloStesso].NORD_LOC,DatiPuntoTopografico.Est,DatiPuntoTopografico.Nord);
			//hsimmetria
			hsim=Convert.ToDouble(DatiPuntoTopografico.QuotaPunto)+Convert.ToDouble(DatiPuntoTopografico.HPrisma)-DatiLavoro.Libretto[PosTraPuntiDelloStesso].QUOTA_ASS-Convert.ToDouble(DatiPuntoTopografico.HStazione);

			//angolo zenitale
			ang_zenitale = Varie.Matematica.calcolaZenith(Dist, hsim);

			//distanza spazio obbliquo
			//scale  =  opposto/sin(ang_camp_ottenuto);  metti gradi in rad

			double ScaleCalc=Dist/Math.Sin(Topografia.Solutore.DegToRad(((ang_zenitale)*0.9)));
			
			//inserimento dati nella maschera
			//angolo (ang se è per ang,dist se per dist)
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].Dato1 = Ang;
			//zenital()
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].Dato2 = ang_zenitale;
			//scale
			DatiLavoro.Libretto[PosizioneDovInseriretoPunto].Dato3 = ScaleCalc;

			//num punti aumento
			DatiLavoro.NumPtRil = DatiLavoro.NumPtRil + 1;
		}



		private void MI_Lavori_DXFNascondi_Click(object sender, System.EventArgs e)
		{
			//nasconde o rende visibile il DXF usato per la rotazione dei punti)
			DatiLavoro.DatiRotazioneDXF.DXF_Congelato = !(DatiLavoro.DatiRotazioneDXF.DXF_Congelato);
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			DatiApplicazione.SelPtTopografico = false;
			welveVan.Libretto.PuntoTopografico.ResettaDati();
			Pnl_ConfermaPtTopografico.Visible = false;
		}		

		private void menuItem17_Click(object sender, EventArgs e)
		{
			//---------------------------------
			//Problemi: Intersezione Inversa/Intersezione Mista
			//---------------------------------
			string NomeProblema = "";
			// The earlier instance is disposed before replacing it; ShowDialog blocks, so the
			// chosen name is read before the selector is disposed. The handlers below repeat this
			// with codes 8, 9 and 10.
			if (Finestre.SelezionaProblemaDaElenco != null) Finestre.SelezionaProblemaDaElenco.Dispose();
			Finestre.SelezionaProblemaDaElenco = new welveVan.Utility.SelezProblema();
			Finestre.SelezionaProblemaDaElenco.NumerProblema = 6;
			Finestre.SelezionaProblemaDaElenco.ShowDialog();
			NomeProblema = Finestre.SelezionaProblemaDaElenco.ProblemaSelezionato; 
			Finestre.SelezionaProblemaDaElenco.Dispose();
			// An empty name means nothing was chosen, and no problem dialog opens.
			if (NomeProblema != "")
			{
				if (Finestre.ProblIntInversa != null) Finestre.ProblIntInversa.Dispose();
				Finestre.ProblIntInversa = new welveVan.Utility.IntInversaSmelliusPothenot();
				Finestre.ProblIntInversa.NomeProblema = NomeProblema;
				Finestre.ProblIntInversa.ShowDialog();
				Finestre.ProblIntInversa.Dispose();
			}
		}

		private void menuItem19_Click(object sender, EventArgs e)
		{
			//---------------------------------
			//Problemi: Intersezione Inversa Smellius&Amplificazione
			//---------------------------------
			string NomeProblema = "";
			if (Finestre.SelezionaProblemaDaElenco != null) Finestre.SelezionaProblemaDaElenco.Dispose();
			Finestre.SelezionaProblemaDaElenco = new welveVan.Utility.SelezProblema();
			Finestre.SelezionaProblemaDaElenco.NumerProblema = 8;
			Finestre.SelezionaProblemaDaElenco.ShowDialog();
			NomeProblema = Finestre.SelezionaProblemaDaElenco.ProblemaSelezionato; 
			Finestre.SelezionaProblemaDaElenco.Dispose();
			if (NomeProblema != "")
			{
				if (Finestre.ProblIntSmelliusAmpli != null) Finestre.ProblIntSmelliusAmpli.Dispose();
				Finestre.ProblIntSmelliusAmpli = new welveVan.Utility.IntSmelliusAmpli();
				Finestre.ProblIntSmelliusAmpli.NomeProblema = NomeProblema;
				Finestre.ProblIntSmelliusAmpli.ShowDialog();
				Finestre.ProblIntSmelliusAmpli.Dispose();
			}
		}

		private void menuItem20_Click(object sender, EventArgs e)
		{
			//---------------------------------
			//Problemi: Intersezione Inversa Hansen
			//---------------------------------
			string NomeProblema = "";
			if (Finestre.SelezionaProblemaDaElenco != null) Finestre.SelezionaProblemaDaElenco.Dispose();
			Finestre.SelezionaProblemaDaElenco = new welveVan.Utility.SelezProblema();
			Finestre.SelezionaProblemaDaElenco.NumerProblema = 9;
			Finestre.SelezionaProblemaDaElenco.ShowDialog();
			NomeProblema = Finestre.SelezionaProblemaDaElenco.ProblemaSelezionato; 
			Finestre.SelezionaProblemaDaElenco.Dispose();
			if (NomeProblema != "")
			{
				if (Finestre.ProblDopIntInvHansen != null) Finestre.ProblDopIntInvHansen.Dispose();
				Finestre.ProblDopIntInvHansen = new welveVan.Utility.DopIntInvHansen();
				Finestre.ProblDopIntInvHansen.NomeProblema = NomeProblema;
				Finestre.ProblDopIntInvHansen.ShowDialog();
				Finestre.ProblDopIntInvHansen.Dispose();
			}
		}
		
		private void menuItem22_Click(object sender, EventArgs e)
		{
			//---------------------------------
			//Problemi: Strumento Fuori Centro
			//---------------------------------
			string NomeProblema = "";
			if (Finestre.SelezionaProblemaDaElenco != null) Finestre.SelezionaProblemaDaElenco.Dispose();
			Finestre.SelezionaProblemaDaElenco = new welveVan.Utility.SelezProblema();
			Finestre.SelezionaProblemaDaElenco.NumerProblema = 10;
			Finestre.SelezionaProblemaDaElenco.ShowDialog();
			NomeProblema = Finestre.SelezionaProblemaDaElenco.ProblemaSelezionato; 
			Finestre.SelezionaProblemaDaElenco.Dispose();
			if (NomeProblema != "")
			{
				if (Finestre.ProblStazioneFuoricentro != null) Finestre.ProblStazioneFuoricentro.Dispose();
				Finestre.ProblStazioneFuoricentro = new welveVan.Utility.StazioeFuoricentro();
				Finestre.ProblStazioneFuoricentro.NomeProblema = NomeProblema;
				Finestre.ProblStazioneFuoricentro.ShowDialog();
				Finestre.ProblStazioneFuoricentro.Dispose();
			}
		}

		/// <summary>
		/// Coordinates are on a 240×320 grid scaled to the screen, multiplying before the integer
		/// division. Each entry is 45 units tall; StatoMenu is 1-based and 0 highlights nothing.
		/// VociMenu needs at least as many items as Immagini. Example: 3 images give 3·45+14 = 149
		/// units, 298 pixels on a 640-pixel-high screen.
		/// </summary>
		private void DisegnaMenuScelta(Point PuntoInizio, System.Windows.Forms.ImageList Immagini, string[] VociMenu, int StatoMenu)
		{
			//QUESTA FUNZIONE DISEGNA I QUADRATINI SCELTA SE ATTIVARE IL CURSORE NELLA 
			//VIEWDISEGNA PER SCEGLIERE VERTICI X CENTRATURA STRUMENTO (P,T) O DIRETTO STAZIONE (S,O,STAZIONA)
			// o se attivare curcitura

			int AltezzaF = (Immagini.Images.Count * 45 + 14);
			//Finestra internamente bianca
			g.FillRectangle(Grafica.Bru_Bianco, PuntoInizio.X * SchermoLarghezza / 240, PuntoInizio.Y * SchermoAltezza / 320, 150 * SchermoLarghezza / 240, AltezzaF * SchermoAltezza / 320);
			//Doppio perimetro: Blu interno e azzurro esterno
			g.DrawRectangle(Grafica.Pen_BluScuro, PuntoInizio.X * SchermoLarghezza / 240, PuntoInizio.Y * SchermoAltezza / 320, 150 * SchermoLarghezza / 240, AltezzaF * SchermoAltezza / 320);
			g.DrawRectangle(Grafica.Pen_BluScuro, PuntoInizio.X * SchermoLarghezza / 240 + 1, PuntoInizio.Y * SchermoAltezza / 320 + 1, 150 * SchermoLarghezza / 240 - 2, AltezzaF * SchermoAltezza / 320 - 2);
			g.DrawRectangle(Grafica.Pen_BluIcone, PuntoInizio.X * SchermoLarghezza / 240 + 2, PuntoInizio.Y * SchermoAltezza / 320 + 2, 150 * SchermoLarghezza / 240 - 4, AltezzaF * SchermoAltezza / 320 - 4);
			g.DrawRectangle(Grafica.Pen_BluIcone, PuntoInizio.X * SchermoLarghezza / 240 + 3, PuntoInizio.Y * SchermoAltezza / 320 + 3, 150 * SchermoLarghezza / 240 - 6, AltezzaF * SchermoAltezza / 320 - 6);

			if (StatoMenu != 0)
			{
				//Evidenzia la voce selezionata
				g.FillRectangle(Grafica.Bru_Azzurrino, (PuntoInizio.X + 5) * SchermoLarghezza / 240, (PuntoInizio.Y + 5 + 45 * (StatoMenu - 1)) * SchermoAltezza / 320, 140 * SchermoLarghezza / 240, 48 * SchermoAltezza / 320);
			}

			//Disegna la scelta
			for (int a = 0; a < Immagini.Images.Count; a++)
			{
				g.DrawImage(Immagini.Images[a], (PuntoInizio.X + 10) * SchermoLarghezza / 240, (PuntoInizio.Y + 10 + 45 * a) * SchermoAltezza / 320);
				g.DrawString(VociMenu[a].ToString(), Grafica.Fnt_Verdana_10_bold, Grafica.Bru_Nero,
					(PuntoInizio.X + 35) * SchermoLarghezza / 240, (PuntoInizio.Y + 12 + 45 * a) * SchermoAltezza / 320);
			}
		}
		private void menuItem23_Click(object sender, EventArgs e)
		{
			//SALVATAGGIO: Inserimento Punti Topografici
			if (Finestre.CreaPuntoTopografico != null) Finestre.CreaPuntoTopografico.Dispose();
			Finestre.CreaPuntoTopografico = new welveVan.Libretto.PuntoTopografico(); 
			// Opened modeless, so it is not disposed here; the next use of this menu disposes it.
			Finestre.CreaPuntoTopografico.Show();
			PN_Disegna.Visible = false;
		}
		private void menuItem24_Click(object sender, EventArgs e)
		{			
			if (Finestre.CADFinContorni != null) Finestre.CADFinContorni.Dispose();
			Finestre.CADFinContorni = new welveVan.CAD.Linea7Contorni();
			Finestre.CADFinContorni.ShowDialog();
			PN_Disegna.Visible = false;			
			// Results are read before Dispose.
			Contorno_TipoLinea = Finestre.CADFinContorni.TipoDiLinea;
			Contorno_Linea6 = Finestre.CADFinContorni.Linea6;
			Contorno_Particella = Finestre.CADFinContorni.Particella;
			Contorno_ParticellaMadre = Finestre.CADFinContorni.ParticellaMadre;
			Contorno_Fai = Finestre.CADFinContorni.ConfermaContorno;
			Finestre.CADFinContorni.Dispose();
			
			if (Contorno_Fai)
			{
				Pnl_Contorno.Visible = true;
				// Each contour starts from an empty list.
				Contorno_Temp.Clear();
				DatiApplicazione.Contorno = true;
			}
		}

		private void BT_Contorno_AnnullaContorno_Click(object sender, System.EventArgs e)
		{            
			DatiApplicazione.Contorno = false;
			Contorno_Temp.Clear();
			Pnl_Contorno.Visible = false;
		}

		private void BT_Contorno_AnnullaUltimo_Click(object sender, System.EventArgs e)
		{
			if (Contorno_Temp.Count > 0)
			{
				Contorno_Temp.RemoveAt(Contorno_Temp.Count-1);
				// Shows the last point still in the contour, or nothing when empty.
				if (Contorno_Temp.Count > 0)
					LB_Contorno_NomePT.Text = Contorno_Temp[Contorno_Temp.Count-1].ToString();
				else
					LB_Contorno_NomePT.Text = "";
			}
			else
				LB_Contorno_NomePT.Text = "";
		}

		/// <summary>
		/// A contour is closed when its first and last names match, and only then gets an area. The
		/// record is Linea6|Particella|ParticellaMadre|count|area| then name§line type| per point;
		/// count includes the repeated closing point.
		/// </summary>
		private void BT_Contorno_Conferma_Click(object sender, System.EventArgs e)
		{
			DatiApplicazione.Contorno = false;
			Pnl_Contorno.Visible = false;
			bool chiuso = false;
			
			//Salva contorno
			if (Contorno_Temp.Count > 0)
			{
				string PrimoPunto = Convert.ToString(Contorno_Temp[0]);
				string UltimoPunto = Convert.ToString(Contorno_Temp[Contorno_Temp.Count-1]);
				if (PrimoPunto == UltimoPunto)
				{
					chiuso = true;
				}

				// {4:F3} follows the current culture, so the decimal separator may be a comma.
				string NuovoContorno = string.Format("{0}|{1}|{2}|{3}|{4:F3}|", Contorno_Linea6, Contorno_Particella, Contorno_ParticellaMadre, Contorno_Temp.Count, (chiuso ? CalcolaAreaContorno() : 0));

				for (int a=0;a<Contorno_Temp.Count;a++)
				{
					NuovoContorno += Convert.ToString(Contorno_Temp[a]) + "§" + this.Contorno_TipoLinea + "|";
				}
				DatiLavoro.ContorniLibretto.Add(NuovoContorno);				
			}

			if (chiuso)
			{
				MessageBox.Show(string.Format(Trd.Trad("Fine immissione contorno chiuso ({0:F3}mq.) . Salvati {1} punti£Finish closed border ({0:F3}mq.) . Saved {1} points"), CalcolaAreaContorno(), Contorno_Temp.Count), DatiApplicazione.Titolo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
			else
			{
				MessageBox.Show(string.Format(Trd.Trad("Fine immissione contorno aperto. Salvati {0} punti£Finish open border. Saved {0} points"), Contorno_Temp.Count), DatiApplicazione.Titolo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
			// Cleared only after the messages, which show Contorno_Temp.Count.
			Contorno_Temp.Clear();		
		}


		/// <summary>
		/// Returns 0 rather than an old Area when there are too few points.
		/// </summary>
		private double CalcolaAreaContorno()
		{
			if (AreaContornoCalculate() < 0)
			{
				return 0;
			}

			return Area;
		}

		/// <summary>
		/// Trapezoid sum over the contour points, left in Area. Returns -1 with Area untouched when
		/// there are fewer than 3 entries. Example: 0,0 / 10,0 / 10,10 / 0,10 / 0,0 sums to -100,
		/// so Area is 100.
		/// </summary>
		public int AreaContornoCalculate()
		{
			if (Contorno_Temp.Count < 3)
				return -1;

			int i;
			double X1 = 0, Y1 = 0, X2 = 0, Y2 = 0, H = 0;

			// The first term joins the last point back to the first; it is zero when the first
			// point is repeated at the end, as in a closed contour.
			welveVan.Libretto.Lavoro.CercaCoordaPunto(System.Convert.ToString(Contorno_Temp[0]), ref Y1, ref X1, ref H);
			welveVan.Libretto.Lavoro.CercaCoordaPunto(System.Convert.ToString(Contorno_Temp[Contorno_Temp.Count-1]), ref Y2, ref X2, ref H);

			//sommatoria dei trapezi
			Area = (X2 + X1)*(Y2 - Y1) / 2;

			for (i = 1;i<=Contorno_Temp.Count-1;i++)
			{
				welveVan.Libretto.Lavoro.CercaCoordaPunto(System.Convert.ToString(Contorno_Temp[i-1]), ref Y1, ref X1, ref H);
				welveVan.Libretto.Lavoro.CercaCoordaPunto(System.Convert.ToString(Contorno_Temp[i]), ref Y2, ref X2, ref H);
				
				Area = Area + (X1 + X2)*(Y1 - Y2) / 2;
			}
			// The absolute value makes the result independent of the order the points were picked
			// in.
			Area = Math.Abs(Area);
			return 0;
		}



        /// <summary>
        /// Clips a segment to SettaggiGlobali.AreaDisegno, with the visible ends in pt1 and pt2. Y
        /// grows downwards: a point is outside when y is past Bottom or above Top. The return value
        /// reflects the original ends only: 0 when both lay inside, -1 otherwise, with pt1 and pt2
        /// set either way. A segment with both ends outside and no crossing keeps its own ends.
        /// </summary>
        public int IntersezioneLinee(int x1, int y1, int x2, int y2, ref Point pt1, ref Point pt2)
		{
			int R;
			int i, j, k, l, m;
			bool A,B;
			pt1.X = x1;
			pt1.Y= y1;
			pt2.X=x2;
			pt2.Y=y2;
	
			//viene impostata l'area del limite 
			R =  SettaggiGlobali.AreaDisegno.Left;
			i = SettaggiGlobali.AreaDisegno.Bottom;
			j = SettaggiGlobali.AreaDisegno.Right;
			k = SettaggiGlobali.AreaDisegno.Top;

			//true se il punto è fuori dal rettangolo, altrimenti false
			A=(x1 < R | y1 > i | x1 > j | y1 < k );
			B=(x2 < R | y2 > i | x2 > j | y2 < k);
			
			//caso 1A)

			if (A & !(B)) 
			{ 
				// Edges are tried left, bottom, right, top; the first one crossed replaces the
				// outside end.
				if(IntersezSegmentiI(x1,y1,x2,y2,R,i,R,k,out l,out m)) 
				{
					pt1.X = l;
					pt1.Y =m;
				} 
				else if(IntersezSegmentiI(x1,y1,x2,y2,R,i,j,i,out l,out m)) 
				{
					pt1.X = l;
					pt1.Y =m;
				}
				else if(IntersezSegmentiI(x1,y1,x2,y2,j,i,j,k,out l,out m)) 
				{
					pt1.X = l;
					pt1.Y =m;
				}
				else if(IntersezSegmentiI(x1,y1,x2,y2,j,k,R,k,out l,out m)) 
				{
					pt1.X = l;
					pt1.Y =m;
				}
			}
			
			//caso 1B)
			else if ((!(A)) & B) 
			{ 
				if(IntersezSegmentiI(x1,y1,x2,y2,R,i,R,k,out l,out m)) 
				{
					pt2.X = l;
					pt2.Y =m;
				} 
				else if(IntersezSegmentiI(x1,y1,x2,y2,R,i,j,i,out l,out m)) 
				{
					pt2.X = l; 
					pt2.Y =m;
				}
				else if(IntersezSegmentiI(x1,y1,x2,y2,j,i,j,k,out l,out m)) 
				{
					pt2.X = l;
					pt2.Y =m;
				}
				else if(IntersezSegmentiI(x1,y1,x2,y2,j,k,R,k,out l,out m)) 
				{
					pt2.X = l;
					pt2.Y =m;
				}
			}
			
				
			//caso 2)
			else if ((A) & (B))
			{
				int CX1, CY1;

				// Stays the original first end when no edge is crossed.
				CX1 = x1 ;
				CY1 = y1;

				if(IntersezSegmentiI(x1, y1, x2, y2, R, i, R, k,out l,out m))
				{
					CX1 = l ;
					CY1 = m;
				} 
				else if(IntersezSegmentiI(x1, y1, x2, y2, R,i, j, i,out l,out m)) 
				{
					CX1 = l ;
					CY1 = m; 
				} 
				else if(IntersezSegmentiI(x1, y1, x2, y2, j, i, j, k,out l,out m)) 
				{
					CX1 = l ;
					CY1 = m; 
				} 
				else if(IntersezSegmentiI(x1, y1, x2, y2, j, k, R,k,out l,out m)) 
				{
					CX1 = l ; 
					CY1 = m;
				}
			

		// The second crossing must differ from the first by more than Infinitesimo, so a segment
		// through a corner is not clipped to one point twice. The call sits on the left so l and m
		// are set before they are compared.
		if(IntersezSegmentiI(x1, y1, x2, y2, R,i, R,k,out l,out m) & (Math.Abs(l - CX1) > SettaggiGlobali.Infinitesimo | Math.Abs(m - CY1) > SettaggiGlobali.Infinitesimo)) 
		{
			pt2.X = l ;
			pt2.Y =m ;
		}
		else if(IntersezSegmentiI(x1, y1, x2, y2, R,i, j,i,out l,out m) & (Math.Abs(l - CX1) > SettaggiGlobali.Infinitesimo | Math.Abs(m - CY1) > SettaggiGlobali.Infinitesimo)) 
		{
			pt2.X = l ;
			pt2.Y = m;
		} 
		else if(IntersezSegmentiI(x1, y1, x2, y2, j,i, j,k,out l,out m) & (Math.Abs(l - CX1) > SettaggiGlobali.Infinitesimo | Math.Abs(m - CY1) > SettaggiGlobali.Infinitesimo)) 
		{
			pt2.X = l; 
			pt2.Y = m;
		} 
		else if(IntersezSegmentiI(x1, y1, x2, y2, j, k,R, k,out l,out m) & (Math.Abs(l - CX1) > SettaggiGlobali.Infinitesimo | Math.Abs(m - CY1) > SettaggiGlobali.Infinitesimo)) 
		{
			pt2.X = l; 
			pt2.Y = m;
		}
		pt1.X = CX1 ; 
		pt1.Y = CY1;

	}
	A=(x1 < R | y1 > i | x1 > j | y1 < k );
			B=(x2 < R | y2 > i | x2 > j | y2 < k);
	if (!(A) & !(B))
	{
		pt1.X=x1;
		pt1.Y=y1;
		pt2.X=x2;
		pt2.Y=y2;
	}
	else return -1;

	return 0;

	}	
		public bool IntersezSegmentiI(int _x1, int _y1, int _x2, int _y2, int _x3, int _y3, int _x4, int _y4, out int _xi, out int _yi)
		{
			// Restituisce l'intersezione di 2 segmenti AB e CD.
			// siano 
			//				A ==> _x1 , _y1
			//				B ==> _x2 , _y2 
			//				C ==> _x3 , _y3 
			//				D ==> _x4 , _y4
			double __xi, __yi;
			bool retValue;

			retValue = IntersezSegmentiR(_x1, _y1, _x2, _y2, _x3, _y3, _x4, _y4, out __xi, out __yi);
			// The cast truncates toward zero: 12.7 becomes 12, -3.5 becomes -3.
			_xi = (int)__xi; _yi = (int)__yi;
			return retValue;
		}
		
		/// <summary>
		/// Crossing of segments AB and CD by slope and intercept. True only when the point lies on
		/// both segments within Infinitesimo, so touching ends count. xi and yi are filled even
		/// when the result is false.
		/// </summary>
		public bool IntersezSegmentiR(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, out double xi, out double yi)
		{
			// Restituisce l'intersezione di 2 segmenti AB e CD.
			// siano 
			//				A ==> _x1 , _y1
			//				B ==> _x2 , _y2 
			//				C ==> _x3 , _y3 
			//				D ==> _x4 , _y4
			double m, q, mp, qp;
			
			// inizializzazioni di default.
			m = 0; q = 0; mp = 0; qp = 0;
			
			// si calcola il coefficiente angolare e 
			// l'intercetta per ogni rett.
			xi = 0; yi = 0;
			
			// Near-vertical segments are handled apart; two vertical ones give false even when
			// they overlap.
			double denomUno = (x2 - x1);
			double denomDue = (x4 - x3);
			if (Math.Abs(denomUno) >= SettaggiGlobali.Infinitesimo) 
			{
				m = (y2 - y1) / denomUno;
				q= -m * x1 + y1;
			}
			if (Math.Abs(denomDue) >= SettaggiGlobali.Infinitesimo) 
			{
				mp = (y4 - y3) / denomDue;
				qp = -mp * x3 + y3;
			}         
			
			// casi semplici
			if (Math.Abs(denomUno) < SettaggiGlobali.Infinitesimo & Math.Abs(denomDue) < SettaggiGlobali.Infinitesimo) return false;
			
			// caso 1
			else if (Math.Abs(denomUno) < SettaggiGlobali.Infinitesimo)
			{
				xi = x1;
				yi = mp * xi + qp;
				
				if 
					(
					(xi + SettaggiGlobali.Infinitesimo >= Math.Min(x3, x4) & xi - SettaggiGlobali.Infinitesimo <= Math.Max(x3, x4)) 
					& (yi + SettaggiGlobali.Infinitesimo >= Math.Min(y3, y4) & yi - SettaggiGlobali.Infinitesimo <= Math.Max(y3, y4)) 
					& (xi + SettaggiGlobali.Infinitesimo >= Math.Min(x1, x2) & xi - SettaggiGlobali.Infinitesimo <= Math.Max(x1, x2)) 
					& (yi + SettaggiGlobali.Infinitesimo >= Math.Min(y1, y2) & yi - SettaggiGlobali.Infinitesimo <= Math.Max(y1, y2))
					) return true; else return false;
			}
				// caso 2
			else if (Math.Abs(denomDue) < SettaggiGlobali.Infinitesimo)
			{
				xi = x3;
				yi = m * xi + q;

				if 
					(
					(xi + SettaggiGlobali.Infinitesimo >= Math.Min(x3, x4) & xi - SettaggiGlobali.Infinitesimo <= Math.Max(x3, x4)) 
					& (yi + SettaggiGlobali.Infinitesimo >= Math.Min(y3, y4) & yi - SettaggiGlobali.Infinitesimo <= Math.Max(y3, y4)) 
					& (xi + SettaggiGlobali.Infinitesimo >= Math.Min(x1, x2) & xi - SettaggiGlobali.Infinitesimo <= Math.Max(x1, x2)) 
					& (yi + SettaggiGlobali.Infinitesimo >= Math.Min(y1, y2) & yi - SettaggiGlobali.Infinitesimo <= Math.Max(y1, y2))
					) return true; else return false;
			}
				// caso 3
			else
			{
				// parallele
				if (Math.Abs(m - mp) < SettaggiGlobali.Infinitesimo) return false;
				// incidente
				else
				{
					// Parallel lines, overlapping collinear ones included, gave false above.
					// Example: (0,0)-(10,10) and (0,10)-(10,0) give m 1, q 0, mp -1, qp 10, so xi
					// 5 and yi 5.
					xi = (qp - q) / (m -mp);
					yi = m * xi + q;
					
					if 
						(
						(xi + SettaggiGlobali.Infinitesimo >= Math.Min(x3, x4) & xi - SettaggiGlobali.Infinitesimo <= Math.Max(x3, x4)) 
						& (yi + SettaggiGlobali.Infinitesimo >= Math.Min(y3, y4) & yi - SettaggiGlobali.Infinitesimo <= Math.Max(y3, y4)) 
						& (xi + SettaggiGlobali.Infinitesimo >= Math.Min(x1, x2) & xi - SettaggiGlobali.Infinitesimo <= Math.Max(x1, x2)) 
						& (yi + SettaggiGlobali.Infinitesimo >= Math.Min(y1, y2) & yi - SettaggiGlobali.Infinitesimo <= Math.Max(y1, y2))
						) return true; else return false;
				}
			}
		}

		private void menuItem25_Click(object sender, System.EventArgs e)
		{
			//SALVATTAGIO :Modifica archivio Layer6
			EditaArchivioLinee6();
		}

		private void Scambia(ref double A, ref double B)
		{
			double Temp;
			Temp = A;A = B;B = Temp;
		}

		private void label38_Click(object sender, EventArgs e)
		{
			//***********************************
			//DATI INPUT: TRACCIATI
			//***********************************
			if (Finestre.FinTracciato != null) Finestre.FinTracciato.Dispose();
			Finestre.FinTracciato = new welveVan.Libretto.Tracciati();
			Finestre.FinTracciato.ShowDialog();
			Finestre.FinTracciato.Dispose();
			Menu_Importa.Visible = false;
		}

		private void menuItem12_Click(object sender, EventArgs e)
		{
			//***********************************
			//GESTIONE FILE LAVORI: APRI FILE DI BACKUP
			//***********************************
			if (Finestre.FinGestioneLavoriBackUp != null) Finestre.FinGestioneLavoriBackUp.Dispose();
			Finestre.FinGestioneLavoriBackUp = new welveVan.Libretto.FinLavGestBackUpFile();
			Finestre.FinGestioneLavoriBackUp.ShowDialog();
			Finestre.FinGestioneLavoriBackUp.Dispose();
		}

		private void menuItem29_Click(object sender, EventArgs e)
		{
			//***********************************
			//DATI INPUT: RIPRISTINA I DATI AL SALVATAGGIO INIZIALE
			//***********************************
			if (Finestre.FinRipristinaDatiInput != null) Finestre.FinRipristinaDatiInput.Dispose();
			Finestre.FinRipristinaDatiInput = new welveVan.Libretto.PFGRipristinaDatiInput();
			Finestre.FinRipristinaDatiInput.ShowDialog();
			Finestre.FinRipristinaDatiInput.Dispose();
		}
		
		private void Tmr_Topcon_GPT3000_Tick(object sender, EventArgs e)
		{
			//messaggi per totale stazione			
			Byte[] Buffer = new Byte[5];
			// Both timers send the same five bytes, C067 then 0x03; the length passed must match
			// the buffer.
			Buffer[0] = Convert.ToByte('C');
			Buffer[1] = Convert.ToByte('0');
			Buffer[2] = Convert.ToByte('6');
			Buffer[3] = Convert.ToByte('7');
			Buffer[4] = Convert.ToByte(0x03);
			welveVan.Strumento.PFCommConf.ThreadWritePortProc(ref Buffer,5,false) ;
		}

		private void Tmr_TopconGTS300_Tick(object sender, EventArgs e)
		{
			//messaggi per totale stazione			
			Byte[] Buffer = new Byte[5];
			Buffer[0] = Convert.ToByte('C');
			Buffer[1] = Convert.ToByte('0');
			Buffer[2] = Convert.ToByte('6');
			Buffer[3] = Convert.ToByte('7');
			Buffer[4] = Convert.ToByte(0x03);
			welveVan.Strumento.PFCommConf.ThreadWritePortProc(ref Buffer,5,false) ;
		}		
	}
}
