using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using welveVan.CAD;
using Microsoft.Win32;

namespace welveVan
{
	public partial class FinLavoro : Form 
	{

		/// <summary>
		/// The leading empty item lets the combo start with no note chosen.
		/// </summary>
		private void CaricaComboNotaDaFile(ref ComboBox CB, String PathFile) {
			StreamReader Strm = new StreamReader(PathFile);
			String Riga		="";
			CB.Items.Add("");

			while ((Riga = Strm.ReadLine()) != null ) {
				CB.Items.Add(Stringhe.TokenF(Riga, ":", 2));
			}
			Strm.Close();
		}

		private DataTable	CreaDT_NoteTipol(String PathFile) {
			DataTable DT			= new DataTable();
			DataColumn DC_Nota	= new DataColumn(Trd.Trad("Nota£Note"));
			DC_Nota.MaxLength		= 50;
			DT.Columns.Add(DC_Nota);

			
			StreamReader Strm = new StreamReader(PathFile);
			String Riga;
			// Empty first row, matching the blank entry of CaricaComboNotaDaFile.
			DataRow DR = DT.NewRow();
			DR[Trd.Trad("Nota£Note")] ="";
			DT.Rows.Add(DR);

			while ((Riga = Strm.ReadLine()) != null ) {
				DataRow DR1 = DT.NewRow();
				DR1[Trd.Trad("Nota£Note")] = Stringhe.TokenF(Riga, ":", 2);
				DT.Rows.Add(DR1);
			}
			Strm.Close();
			
			return DT;
		}



		
		public void AreaResults() {
      
			double LatoPol = 0;
			int NVert;
			double RaggPol;
			double LatoPoleG;
			double LatoPol1;
			double APol;
			double aa;
			Area = 0;
			PerimP = 0;
			PerimQ = 0;
			Chiusa = 0;
			// Fewer than 3 points: the pick is discarded and the command state is reset.
			if(AreaCalculate() < 0){
				MessageBox.Show(Trd.Trad("Numero di punti insufficiente per il calcolo£Insufficient number points to calculate"),"AREA");

				NumPtArea = 0;
				DatiApplicazione.Comando = 0;
				DatiApplicazione.Fase = 0;
				return;
			}else{

				// Correzione poligono
				NVert = Chiusa == 1 ? NumPtArea-1 : NumPtArea;	 //Se è chiusa il fine poligono non lo conto due volte
				
				panel15.Visible = true;
				panel15.Location = new Point(this.ClientSize.Width/2 - this.panel15.Size.Width/2, this.ClientSize.Height/2 - this.panel15.Size.Height/2);

				Lb_NumVert.Text = string.Format(Trd.Trad("Numero dei Vertici: {0}\n£Number of vertes: {0}\n"),NVert); 
				Lb_Scost.Text   = string.Format(Trd.Trad("Scostamento-offset: {0:F2} m.\n£Deviation-offset: {0:F2} m.\n"),LatoPol);
				LatoPoleG = PerimP / NVert;
				aa = 3.141592653589793 / NVert;
				// Sin(aa)/Sin(pi/2 - aa) is tan(pi/NVert). With NVert = 4 this is tan(45°) = 1, so
				// LatoPol1 = 2*LatoPol and APol = PerimP + 8*LatoPol.
				RaggPol = LatoPol * (Math.Sin(aa) / Math.Sin(1.5707963267948966 - aa));
				LatoPol1 = RaggPol * 2;
				APol = PerimP + LatoPol1 * NVert;
				// Adds to Area a strip LatoPol wide whose mean length is the average of the inner
				// and offset perimeters.
				Lb_Area.Text      = string.Format("Area: {0:F2} mq.\n",Area + ((PerimP + APol) / 2) * LatoPol);
				Lb_PerimPiano.Text = string.Format(Trd.Trad("Perimetro piano: {0:F2} m.\n£Perimeter plan: {0:F2} m.\n"),APol);
				Lb_PerimQuota.Text = string.Format(Trd.Trad("Perimetro in quota: {0:F2} m.\n£Perimeter slope: {0:F2} m.\n"),PerimQ);

				// Negating keeps the point count in the magnitude. It must be reset to zero or
				// above before AreaAddPt runs again, since that method indexes PtArea with it.
				NumPtArea = -NumPtArea;
				DatiApplicazione.Comando = 0;
				DatiApplicazione.Fase = 0;
			}

		}
		private int AreaCalculate() {
			if (NumPtArea < 3)	return -1;

			Chiusa = 0;
			// Controllo che il primo punto sia uguale all'ultimo
			double App = Math.Sqrt(Math.Pow(PtArea[0].Est - PtArea[NumPtArea-1].Est, 2) + Math.Pow(PtArea[0].Nord - PtArea[NumPtArea-1].Nord, 2));
			// First and last points within 0.1 plan units in Est/Nord count as the same vertex.
			// Quota is ignored for this test.
			if(App < .100) Chiusa = 1;
			// Prima riga fuori dal ciclo
			Area = (PtArea[NumPtArea - 1].Nord + PtArea[0].Nord) * (PtArea[NumPtArea - 1].Est - PtArea[0].Est) / 2;

			double  App1, App2, App3;
			// Area planimetrica
			for(int i=1; i<= (NumPtArea-1); i++)
				Area += (PtArea[i - 1].Nord + PtArea[i].Nord ) * (PtArea[i - 1].Est - PtArea[i].Est) / 2;

			// Abs makes clockwise and counter-clockwise picks give the same area.
			Area = Math.Abs(Area);

			// Lunghezza planimetrica e in quota
			PerimP = 0;
			PerimQ = 0;
			// Sums consecutive picked points. The side from the last point back to the first
			// is added when the last point does not repeat the first.
			for (int i= 0;  i < (Chiusa == 1 ? NumPtArea-1 : NumPtArea); i++){
				App1 = PtArea[i].Est  - PtArea[(i+1) % NumPtArea].Est;
				App2 = PtArea[i].Nord - PtArea[(i+1) % NumPtArea].Nord;
				App3 = PtArea[i].Quota- PtArea[(i+1) % NumPtArea].Quota;
				App = Math.Sqrt(Math.Pow(App1, 2) + Math.Pow(App2, 2));
				PerimP += App;
				// The sloped length combines the flat length with the Quota difference of the same
				// side.
				PerimQ += Math.Sqrt(Math.Pow(App, 2) + Math.Pow(App3, 2));
			}
			return 0;
		}


		private void FinLavoro_Paint(object sender, PaintEventArgs e) {
			
			// Sistemo l'area disegno
			if(this.ClientSize.Width ==1280 && this.ClientSize.Height == 800){
				SettaggiGlobali.AreaDisegno = new Rectangle(Margine, 23 * SchermoLarghezza / 240, SchermoLarghezza - Riga - (Margine*26) , SchermoAltezza - (48*SchermoAltezza/240) - Riga * 3);
			}else SettaggiGlobali.AreaDisegno = new Rectangle(Margine, 21 * this.ClientSize.Width / 240, this.ClientSize.Width - (Margine * 2) , this.ClientSize.Height - (48*this.ClientSize.Height/240) - Riga * 3);
			// SDG draws only inside the drawing area just set.
			SDG.Clip = new Region(SettaggiGlobali.AreaDisegno);
      
			g = this.CreateGraphics();
			// Inserisco i pulsanti
			// Out
			e1.DrawImage(ILAltre.Images[0], RecAltre_Uscita.X , RecAltre_Uscita.Y);

			// Strumenti
			e1.DrawImage(IL_Strum.Images[0], RecStrum.X , RecStrum.Y);
			
		
			// Nuovi Punti
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[0], RecPuntoMedio.X , RecPuntoMedio.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[1], RecAllungamento.X , RecAllungamento.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[2], RecIntersezione.X , RecIntersezione.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[3], RecParallelog.X , RecParallelog.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[4], RecIntersezPerpend.X , RecIntersezPerpend.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[5], RecSegParallelo.X , RecSegParallelo.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[6], RecPicchettaCurva.X , RecPicchettaCurva.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[7], RecDiviSegN.X , RecDiviSegN.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[8], RecCerchio3Pn.X , RecCerchio3Pn.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[9], RecArco3Pn.X , RecArco3Pn.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[10], RecTrilaterazione.X , RecTrilaterazione.Y);
			e1.DrawImage(IL_IcoNuoviPunti_Nere.Images[11], RecAllineaSquad.X , RecAllineaSquad.Y);

			// Zoom
			e1.DrawImage(IL_Ico_Zoom.Images[0], ZoomPiu.X , ZoomPiu.Y);
			e1.DrawImage(IL_Ico_Zoom.Images[1], ZoomMeno.X , ZoomMeno.Y);
			e1.DrawImage(IL_Ico_Zoom.Images[2], ZoomFinestra.X , ZoomFinestra.Y);
			e1.DrawImage(IL_Ico_Zoom.Images[3], ZoomAll.X , ZoomAll.Y);

			// Interroga
			e1.DrawImage(IL_Ico_Interroga.Images[0], RecIntCoordinate.X , RecIntCoordinate.Y);
			e1.DrawImage(IL_Ico_Interroga.Images[1], RecIntDist.X , RecIntDist.Y);
			e1.DrawImage(IL_Ico_Interroga.Images[2], RecIntArea.X , RecIntArea.Y);
			e1.DrawImage(IL_Ico_Interroga.Images[3], RecIntAngoli.X, RecIntAngoli.Y);
			
			e1.DrawImage(IL_DDMenu.Images[0], RecElabDis.X, RecElabDis.Y);
			// Import
			e1.DrawImage(IL_DDMenu.Images[1], DDMenuImporta.X , DDMenuImporta.Y);
			
			// Export
			e1.DrawImage(IL_DDMenu.Images[2], DDMenuEsporta.X, DDMenuEsporta.Y);
			
			// Registra
			e1.DrawImage(IL_DDMenu.Images[3], RecRegistra.X , RecRegistra.Y);
			// Impostazioni
			e1.DrawImage(IL_DDMenu.Images[4], RecImposta.X , RecImposta.Y);
			// Modifica
			e1.DrawImage(IL_DDMenu.Images[5], RecEdita.X , RecEdita.Y);
			// Dxf
			e1.DrawImage(IL_DDMenu.Images[6], DDMenuDXF.X, DDMenuDXF.Y);
			// Raster
			e1.DrawImage(IL_DDMenu.Images[7], DDMenuRaster.X, DDMenuRaster.Y);
			// Disegna 
			e1.DrawImage(IL_DDMenu.Images[8], DDMenuDisegna.X, DDMenuDisegna.Y);
			// Tools
			e1.DrawImage(IL_DDMenu.Images[10], RecTool.X, RecTool.Y);
			
			//OSnap
			if(SettaggiGlobali.ImpostatoOsnap)	e1.DrawImage(IL_Grafica.Images[0], RecOsnap.X , RecOsnap.Y); 
			else							e1.DrawImage(IL_Grafica.Images[1], RecOsnap.X , RecOsnap.Y);
			
			// Inserisco pulsanti aggiuntivi
			DisegnaPulsanti();	

			//Disegno la planimetria
			if(PassaggioDaLoad == false) PassaggioDaLoad = true;
			else {
				// Zoom bounds and scale are passed by ref, so the call can rewrite them.
				Grafica.DrawGraphic(SDG, SettaggiGlobali.AreaDisegno,
					ref SettaggiGlobali.ActualZoom.MinEst,   ref SettaggiGlobali.ActualZoom.MaxEst,
					ref SettaggiGlobali.ActualZoom.MinNord,  ref SettaggiGlobali.ActualZoom.MaxNord ,ref SettaggiGlobali.RappDis);

			}
		}
#region FUNZIONI PER LA CATTURA
		// Area
		private void AreaAddPt(double Est, double Nord, double Quota) {
			// No bounds check: NumPtArea must be at least 0 and below PtArea's length.
			PtArea[NumPtArea].Est = Est;
			PtArea[NumPtArea].Nord = Nord;
			PtArea[NumPtArea].Quota = Quota;
			NumPtArea++;
		}
#endregion
	}
}
