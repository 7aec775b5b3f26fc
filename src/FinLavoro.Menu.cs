using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using welveVan.Libretto;
using System.IO;
using System.Drawing;
using welveVan.Strumento;
using welveVan.Topografia;
using welveVan.Attiva;
using welveVan.Pregeo;
using welveVan.EditorTesti;
using welveVan.CAD;

namespace welveVan
{
	public partial class FinLavoro : Form
	{
		public Timer Tmr_AutoSalvataggio;
		private Timer Tmr_GestTime;
		private MenuItem MI_Elabora_Tracciamento;
		private Graphics SDG;
		public Panel Pnl_ConfermaPtTopografico;
		private Panel Menu_Importa;
		private Panel Menu_DXF;
		private Panel Carica_Calibra_DXF;
		private Panel Menu_Esporta;
		private Label label54;
		private TextBox TB_PtTopEst;
		private TextBox TB_PtTopNord;
		private TextBox TB_PtTopQuota;
		public Timer TmrChiusura;
		/// <summary>
		/// Turns a point in map units back into raster units, using the current DatiRotazioneRaster
		/// calibration. The point is changed in place.
		/// </summary>
		private void PxMtToPxMap(ref Punto Coord)
		{
			// The inputs are copied first because Coord.X is overwritten before Coord.Y is
			// computed.
			double newX = Coord.X;
			double newY = Coord.Y;
			// Inverse of the raster calibration. The forward map is E = e0 + alfa*x - beta*y and N
			// = n0 + beta*x + alfa*y; this solves it back for x and y. Example: alfa=1, beta=1,
			// e0=0, n0=0 and (E,N)=(1,3) give x=(1+3)/2=2, then y=(3-0-1*2)/1=1.
			Coord.X = (-(DatiLavoro.DatiRotazioneRaster.alfa * DatiLavoro.DatiRotazioneRaster.e0) + DatiLavoro.DatiRotazioneRaster.beta * newY - DatiLavoro.DatiRotazioneRaster.beta * DatiLavoro.DatiRotazioneRaster.n0 + DatiLavoro.DatiRotazioneRaster.alfa * newX) / (DatiLavoro.DatiRotazioneRaster.beta * DatiLavoro.DatiRotazioneRaster.beta + DatiLavoro.DatiRotazioneRaster.alfa * DatiLavoro.DatiRotazioneRaster.alfa);
			// Uses the x already solved on the line above, so the two assignments must stay in
			// this order. alfa must be non-zero here.
			Coord.Y = (newY - DatiLavoro.DatiRotazioneRaster.n0 - DatiLavoro.DatiRotazioneRaster.beta * Coord.X) / DatiLavoro.DatiRotazioneRaster.alfa;
		}

		private void MI_File_SalvaLib_Click(object sender, EventArgs e)
		{
			TimeSaveWork = 100;
			Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
			PassaggioDaLoad = true;
		}

		private void MI_File_Settaggi_Click(object sender, EventArgs e)
		{
			// File -> settings opens the graphic panel, as Tools -> settings -> graphics does.
			SettaggiGlobali.Grafica = true;
			// Each window slot in Finestre holds one instance; the old one is disposed before a
			// new one replaces it.
			if (Finestre.FinSettaggi != null)
			{
				Finestre.FinSettaggi.Dispose();
			}
			Finestre.FinSettaggi = new Settaggi();
			Finestre.FinSettaggi.Show();
		}

		private void MI_File_Esci_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(Trd.Trad("Uscire dal programma?£Quit?"), DatiApplicazione.Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				SettaggiGlobali.SalvaImpostazioni();
				Tmr_AutoSalvataggio.Enabled = false;
				Tmr_GestTime.Enabled = false;
				TmrChiusura.Enabled = true;
			}
		}

		private void FinLavoro_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (SalvaPerUscita) return;
			string text = "Uscire dal Programma?";
			string caption = "selviTra Mobile";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			// Cancel is set before asking, so the form stays open whichever button is pressed. On
			// Yes, closing is left to TmrChiusura after settings are saved and the other timers
			// are stopped.
			e.Cancel = true;
			DialogResult dialogResult = MessageBox.Show(text, caption, buttons, MessageBoxIcon.Exclamation);
			if (dialogResult == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				SettaggiGlobali.SalvaImpostazioni();
				Tmr_AutoSalvataggio.Enabled = false;
				Tmr_GestTime.Enabled = false;
				TmrChiusura.Enabled = true;
			}
		}

		private void MI_File_Licenza_Click(object sender, EventArgs e)
		{
			if (Finestre.FinProtezione != null)
			{
				Finestre.FinProtezione.Dispose();
			}
			Finestre.FinProtezione = new pf_AttivaProdotto();
			Finestre.FinProtezione.ShowDialog();
			Finestre.FinProtezione.Dispose();
			// Attiva is set to 1 whenever the activation dialog closes, whatever was done in it.
			Finestre.Attiva = 1;
		}

		private void MI_Lavori_NoteTipol_Click(object sender, EventArgs e)
		{
			EditaTipologie();
		}

		private void MI_Lavori_RasterInserisci_Click(object sender, EventArgs e)
		{
			if (Finestre.ApriFile != null)
			{
				Finestre.ApriFile.Dispose();
			}
			Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.OnlyFolder = false;
			Finestre.ApriFile.StartDir = SettaggiGlobali.DirImgRaster;
			Finestre.ApriFile.FiltroEstensione = Trd.Trad("BMP file immagine£BMP image file");
			Finestre.ApriFile.ShowDialog();
			string percorso = Finestre.ApriFile.Percorso;
			string nomeFile = Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			// An empty path or name ends the command with no change.
			if (percorso == "" || nomeFile == "")
			{
				return;
			}
			// The form is repainted with PassaggioDaLoad off, then the flag is set back on.
			PassaggioDaLoad = false;
			Refresh();
			PassaggioDaLoad = true;
			string dirRaster = percorso + "\\" + nomeFile;
			// DirRaster takes the new path before the load, so it holds it even when the load
			// returns -1 or -2.
			Raster.DirRaster = dirRaster;
			int num = CaricaAnteprimaRaster(dirRaster, true);
			// -1 and -2 are the load's error codes. Any other value shows no message.
			if (num == -1)
			{
				MessageBox.Show(Trd.Trad("Formato di file incompatibile, impossibile terminare l'operazione (482)£File format is incompatible, impossible complete the operation (482)"), DatiApplicazione.Titolo);
			}
			else if (num == -2)
			{
				MessageBox.Show(Trd.Trad("Formato di file incompatibile o danneggiato, impossibile terminare l'operazione (480)£File format is incompatible or damaged, impossible complete the operation (480)"), DatiApplicazione.Titolo);
			}
		}

		private void MI_Lavori_RasterCalibra_Click(object sender, EventArgs e)
		{
			if (Finestre.Raster != null)
			{
				Finestre.Raster.Dispose();
			}
			Finestre.Raster = new Raster();
			// PassaggioDaLoad stays off while the calibration dialog is open.
			PassaggioDaLoad = false;
			Finestre.Raster.ShowDialog();
			Finestre.Raster.Dispose();
			PassaggioDaLoad = true;
		}

		private void MI_Lavori_RasterNascondi_Click(object sender, EventArgs e)
		{
			DatiLavoro.DatiRotazioneRaster.Nascondi = !DatiLavoro.DatiRotazioneRaster.Nascondi;
		}

		private void MI_Lavori_RasterElimina_Click(object sender, EventArgs e)
		{
			// The user is asked only when an image path or calibration points exist; otherwise
			// nothing happens.
			if (Raster.DirRaster != "" || DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster > 0)
			{
				if (MessageBox.Show(Trd.Trad("Eliminare tutti i dati di calibrazione dell'immagine caricata?£Delete all the calibrations data from the loaded image?"), DatiApplicazione.Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					EliminaRaster();
				}
				else
				{
					return;
				}
			}
		}

		private void label1_Click(object sender, EventArgs e)
		{
			if (Finestre.ApriFile != null)
			{
				Finestre.ApriFile.Dispose();
			}
			Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.FiltroEstensione = Trd.Trad("DAT file pregeo£DAT file");
			Menu_Importa.Visible = false;
			Finestre.ApriFile.ShowDialog();
			string percorso = Finestre.ApriFile.Percorso;
			string nomeFile = Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			// Only the file name is checked; an empty path is passed on as it is.
			if (nomeFile == "")
			{
				return;
			}
			if (Finestre.PregeoInOut != null)
			{
				Finestre.PregeoInOut.Dispose();
			}
			Finestre.PregeoInOut = new PregeoInOut();
			Finestre.PregeoInOut.NomeFileDaCaricare = nomeFile;
			Finestre.PregeoInOut.TitoloFinestra = Trd.Trad("Carica file pregeo£Load dat file");
			Finestre.PregeoInOut.PercorsoFileDaCaricare = percorso;
			Finestre.PregeoInOut.ShowDialog();
			Finestre.PregeoInOut.Dispose();
		}

		private void label24_Click(object sender, EventArgs e)
		{
			if (Finestre.ApriFile != null)
			{
				Finestre.ApriFile.Dispose();
			}
			Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.FiltroEstensione = Trd.Trad("TXT file di testo£TXT file");
			Menu_Importa.Visible = false;
			Finestre.ApriFile.ShowDialog();
			string percorso = Finestre.ApriFile.Percorso;
			string nomeFile = Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			if (nomeFile == "")
			{
				return;
			}
			if (Finestre.PFGAscii != null)
			{
				Finestre.PFGAscii.Dispose();
			}
			Finestre.PFGAscii = new PFGAscii();
			Finestre.PFGAscii.NomeFileDaCaricare = nomeFile;
			Finestre.PFGAscii.PercorsoFileDaCaricare = percorso;
			Finestre.PFGAscii.ShowDialog();
			Finestre.PFGAscii.Dispose();
			Menu_Importa.Visible = false;
		}

		private void label46_Click(object sender, EventArgs e)
		{
			ControlloEsportazione();
			if (Finestre.FinExportDXF != null)
			{
				Finestre.FinExportDXF.Dispose();
			}
			Finestre.FinExportDXF = new ExportDXF();
			Menu_Esporta.Visible = false;
			Finestre.FinExportDXF.ShowDialog();
			Menu_Esporta.Visible = false;
		}

		private void label50_Click(object sender, EventArgs e)
		{
			ControlloEsportazione();
			if (Finestre.FinExportpfCAD != null)
			{
				Finestre.FinExportpfCAD.Dispose();
			}
			Finestre.FinExportpfCAD = new ExpportpfCAD();
			Menu_Esporta.Visible = false;
			Finestre.FinExportpfCAD.ShowDialog();
			Finestre.FinExportpfCAD.Dispose();
			Menu_Esporta.Visible = false;
		}

		private void label47_Click(object sender, EventArgs e)
		{
			ControlloEsportazione();
			if (Finestre.FinExportASCII != null)
			{
				Finestre.FinExportASCII.Dispose();
			}
			Finestre.FinExportASCII = new ExportASCII();
			Menu_Esporta.Visible = false;
			Finestre.FinExportASCII.ShowDialog();
			Finestre.FinExportASCII.Dispose();
			Menu_Esporta.Visible = false;
		}

		private void label51_Click(object sender, EventArgs e)
		{
			if (Finestre.PregeoInOut != null)
			{
				Finestre.PregeoInOut.Dispose();
			}
			Finestre.PregeoInOut = new PregeoInOut();
			Finestre.PregeoInOut.TitoloFinestra = Trd.Trad("Esporta file pregeo£Export dat file");
			// The export name is the job name in upper case plus ".DAT", e.g. "rilievo" becomes
			// "RILIEVO.DAT".
			Finestre.PregeoInOut.NomeFileDaCaricare = SettaggiGlobali.Lavoro.ToUpper() + ".DAT";
			Menu_Esporta.Visible = false;
			Finestre.PregeoInOut.ShowDialog();
			Finestre.PregeoInOut.Dispose();
			Menu_Esporta.Visible = false;
		}

		private void MI_Lavori_ImpostaLavoro_Click(object sender, EventArgs e)
		{
			Finestre.FinImpostaLavoro = new FinLavImposta();
			Finestre.FinImpostaLavoro.ShowDialog();
			Finestre.FinImpostaLavoro.Dispose();
		}

		private void MI_Lavori_InputManuale_Click(object sender, EventArgs e)
		{
			if (Protezione.Demo == 1)
			{
				// In demo mode the editor opens only if EliminaPerDemo returns true, after the job
				// file is copied and saved. Otherwise the form is just repainted.
				if (EliminaPerDemo())
				{
					File.Copy(SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC", SettaggiGlobali.DirTMP + SettaggiGlobali.Lavoro + ".tmp", true);
					Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
					if (Finestre.FinInputManuale != null)
					{
						Finestre.FinInputManuale.Dispose();
					}
					Finestre.FinInputManuale = new PFGInputManuale();
					Finestre.FinInputManuale.Show();
				}
				else
				{
					Refresh();
				}
			}
			else
			{
				if (Finestre.FinInputManuale != null)
				{
					Finestre.FinInputManuale.Dispose();
				}
				Finestre.FinInputManuale = new PFGInputManuale();
				Finestre.FinInputManuale.Show();
			}
		}

		private void label26_Click(object sender, EventArgs e)
		{
			// The copy and save happen only in demo mode, when EliminaPerDemo returns true and the
			// job file exists. The receive window opens in every case.
			if (Protezione.Demo == 1 && EliminaPerDemo() && File.Exists(SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC"))
			{
				File.Copy(SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC", SettaggiGlobali.DirTMP + SettaggiGlobali.Lavoro + ".tmp", true);
				Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
			}
			if (Finestre.RicezioneDati != null)
			{
				Finestre.RicezioneDati.Dispose();
			}
			Finestre.RicezioneDati = new RiceviDati();
			Menu_Importa.Visible = false;
			Finestre.RicezioneDati.Show();
		}
		/// <summary>
		/// Reads or restores the two automatic height-repeat options. A caller can read them with
		/// Controllo true and later put them back with Controllo false.
		/// </summary>
		public void ControlloRipetizioneAutomatica(bool Controllo, ref bool HPrismaAuto, ref bool HStazioneAuto)
		{
			if (Controllo)
			{
				// With Controllo true, the refs receive the current settings and the user confirms
				// each enabled option. Answering No clears only the setting; the ref keeps the
				// value read before the question.
				HPrismaAuto = SettaggiGlobali.CBRipHPrisma;
				HStazioneAuto = SettaggiGlobali.CBRipHStrum;
				if (HPrismaAuto && MessageBox.Show(Trd.Trad("Funzione 'RIPETI ALTEZZA PRISMA' attivata: la funzione modificherà l'altezza£Function'REPEAT PRISM HEIGHT' activating the function will modify the height") + Trd.Trad(" prisma dei punti con altezza 0 ripetendo l'ultima h prisma in modo definitivo.\n\nSI -> Utilizza la funzione\nNO -> Disattiva£ prism of points with height 0, repeating the prism h last permanently.\n\nYES -> Use the function\nNO -> Off"), Trd.Trad("Ripeti H prisma automatica£Repeat prism H automatic"), MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					SettaggiGlobali.CBRipHPrisma = false;
				}
				if (HStazioneAuto && MessageBox.Show(Trd.Trad("Funzione 'RIPETI ALTEZZA STAZIONE' attivata: la funzione modificherà l'altezza£Function'REPEAT OCCUPIED POINT HEIGHT activated, the function will modify the height") + Trd.Trad(" stazione dei punti con altezza 0 ripetendo l'ultima h stazione in modo definitivo.\n\nSI -> Utilizza la funzione\nNO -> Disattiva£ occupied point with height 0, repeating the occupied point h permanently.\n\nYES -> Use the function\nNO -> Off"), Trd.Trad("Ripeti H stazione automatica£Repeat occupied point H automatic"), MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					SettaggiGlobali.CBRipHStrum = false;
				}
			}
			else
			{
				// With Controllo false, the caller's values are written back into the settings.
				SettaggiGlobali.CBRipHPrisma = HPrismaAuto;
				SettaggiGlobali.CBRipHStrum = HStazioneAuto;
			}
		}
		public void LanciaElaborazione(string Messaggio, bool VisualizzaGraficoScarti)
		{
			// The computation needs an input mode (0 means none set) and at least one surveyed
			// point.
			if (SettaggiGlobali.ModalitaInput == 0)
			{
				MessageBox.Show(Trd.Trad("Attenzione:\nè necessario aver impostato la modalità di input per proseguire£Caution:\nYou must set  mode input to continue"), DatiApplicazione.Titolo);
				return;
			}
			if (DatiLavoro.NumPtRil == 0)
			{
				MessageBox.Show(Trd.Trad("Il libretto è vuoto:\nl'elaborazione celerimetrica è stata sospesa£The project is empty\nthe compute has been suspended"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			// In demo mode the job file is copied over the .tmp copy and saved before
			// EliminaPerDemo runs.
			if (Protezione.Demo == 1)
			{
				File.Copy(SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC", SettaggiGlobali.DirTMP + SettaggiGlobali.Lavoro + ".tmp", true);
				Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
				EliminaPerDemo();
			}
			// Temporary results from an earlier run are deleted, so nothing from it is left when
			// the new computation and error graph run.
			if (File.Exists(SettaggiGlobali.DirTMP + "intav2ia.tmp"))
			{
				File.Delete(SettaggiGlobali.DirTMP + "intav2ia.tmp");
			}
			if (File.Exists(SettaggiGlobali.DirTMP + "scr3dia.tmp"))
			{
				File.Delete(SettaggiGlobali.DirTMP + "scr3dia.tmp");
			}
			if (File.Exists(SettaggiGlobali.DirTMP + "scr4dia.tmp"))
			{
				File.Delete(SettaggiGlobali.DirTMP + "scr4dia.tmp");
			}
			if (File.Exists(SettaggiGlobali.DirTMP + "scr5dia.tmp"))
			{
				File.Delete(SettaggiGlobali.DirTMP + "scr5dia.tmp");
			}
			// The input data must be moved in before the solver runs.
			TrasportaDatiInput();
			Solutore.fai_locali();
			if (VisualizzaGraficoScarti)
			{
				if (Finestre.DiagrammaErrori != null)
				{
					Finestre.DiagrammaErrori.Dispose();
				}
				Finestre.DiagrammaErrori = new GraficoScarti();
				Finestre.DiagrammaErrori.ShowDialog();
				Finestre.DiagrammaErrori.Dispose();
			}
			// After solving, the view is reset to the full extent of the data, and the drawing
			// ratio is cleared before repainting.
			Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
			SettaggiGlobali.RappDis = 0.0;
			Refresh();
		}

		private void menuItem9_Click(object sender, EventArgs e)
		{
			if (Finestre.ConfigStrum != null)
			{
				Finestre.ConfigStrum.Dispose();
			}
			Finestre.ConfigStrum = new Parametri();
			Finestre.ConfigStrum.ShowDialog();
			Finestre.ConfigStrum.Dispose();
		}

		private void MI_Strumento_ImpostaStrum_Click(object sender, EventArgs e)
		{
			// The instrument choice, as the toolbar's instrument icon opens it.
			if (Finestre.FinInputStrum != null) Finestre.FinInputStrum.Dispose();
			Finestre.FinInputStrum = new Libretto.PFGInputStrumento();
			Finestre.FinInputStrum.ShowDialog();
			Finestre.FinInputStrum.Dispose();
		}

		private void label27_Click(object sender, EventArgs e)
		{
			string text = "";
			if (Finestre.ApriFile != null)
			{
				Finestre.ApriFile.Dispose();
			}
			Finestre.ApriFile = new OpenFile();
			Menu_Importa.Visible = false;
			Finestre.ApriFile.ShowDialog();
			text = Finestre.ApriFile.Percorso + "//" + Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			Refresh();
			// The optional edit happens before loading, so the loader reads the edited file.
			if (File.Exists(text))
			{
				if (MessageBox.Show(Trd.Trad("Editare il file prima di caricarlo?£Edit the file before uploading?"), DatiApplicazione.Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					if (Finestre.pfEditor != null)
					{
						Finestre.pfEditor.Dispose();
					}
					Finestre.pfEditor = new Editor();
					Finestre.pfEditor.PathDelFile = text;
					Menu_Importa.Visible = false;
					Finestre.pfEditor.ShowDialog();
					Finestre.pfEditor.Dispose();
				}
				TracciatiImportazione1.CaricaFile(text);
			}
			string messaggio = "";
			// Modes 1 to 4 choose the progress text. Any mode above 0 runs the computation,
			// whether or not a file was loaded above. An unlisted positive mode runs it with an
			// empty message.
			if (DatiLavoro.ModalitaElaborazione == 1)
			{
				messaggio = Trd.Trad("Elaborazione celerimetrica in corso£Compute ongoing");
			}
			if (DatiLavoro.ModalitaElaborazione == 2)
			{
				messaggio = Trd.Trad("Rototraslazione semplice in corso£Simple rototranslation ongoing");
			}
			if (DatiLavoro.ModalitaElaborazione == 3)
			{
				messaggio = Trd.Trad("Rototraslazione eccentrica in corso£Eccentric rototranslation ongoing");
			}
			if (DatiLavoro.ModalitaElaborazione == 4)
			{
				messaggio = Trd.Trad("Rototraslazione baricentrica in corso£Barycentric rototranslation ongoing");
			}
			if (DatiLavoro.ModalitaElaborazione > 0)
			{
				LanciaElaborazione(messaggio, true);
			}
			Refresh();
		}

		private void MI_File_Editor_Click(object sender, EventArgs e)
		{
			if (Finestre.ApriFile != null)
			{
				Finestre.ApriFile.Dispose();
			}
			Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.OnlyFolder = false;
			Finestre.ApriFile.StartDir = SettaggiGlobali.DirFileStrum;
			Finestre.ApriFile.ShowDialog();
			string text = Finestre.ApriFile.Percorso + "\\" + Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			if (File.Exists(text))
			{
				if (Finestre.pfEditor != null)
				{
					Finestre.pfEditor.Dispose();
				}
				Finestre.pfEditor = new Editor();
				Finestre.pfEditor.PathDelFile = text;
				Finestre.pfEditor.ShowDialog();
				Finestre.pfEditor.Dispose();
			}
			Refresh();
		}

		private void CM_Menu_Elabora_Popup(object sender, EventArgs e)
		{
			// Stake-out is offered when an unfrozen DXF is loaded, or when there are at least 3
			// surveyed points.
			if ((DatiLavoro.DatiRotazioneDXF.DXF_Caricato && !DatiLavoro.DatiRotazioneDXF.DXF_Congelato) || DatiLavoro.NumPtRil > 2)
			{
				MI_Elabora_Tracciamento.Enabled = true;
			}
			else
			{
				MI_Elabora_Tracciamento.Enabled = false;
			}
		}

		private void menuItem14_Click(object sender, EventArgs e)
		{
			IterazioneStrumento.InizializzaCodiciGestioneStrumento();
			if (Finestre.FinPresenta != null)
			{
				Finestre.FinPresenta.Dispose();
			}
			Finestre.FinPresenta = new FinPresentazione();
			Finestre.FinPresenta.PB_Avanzamento.Visible = false;
			Finestre.FinPresenta.Show();
			Finestre.FinPresenta.Lb_Info.Text = string.Format(Trd.Trad("Inizializzazione comunicazione£Initializing communication"));
			Finestre.FinPresenta.Refresh();
			IterazioneStrumento.InizializzaCodiciGestioneStrumento();
			// The port is closed before it is set up again, so it picks up the instrument
			// parameters just initialised.
			PFCommConf.ChiudiPorta();
			PFCommConf.ImpostaPorta();
			Finestre.FinPresenta.Dispose();
		}

		private void menuItem6_Click(object sender, EventArgs e)
		{
			if (Finestre.TestTrasmissione != null)
			{
				Finestre.TestTrasmissione.Dispose();
			}
			Finestre.TestTrasmissione = new TestComunicazione();
			Finestre.TestTrasmissione.Show();
		}

		private void label49_Click(object sender, EventArgs e)
		{
			if (Finestre.ApriFile != null)
			{
				Finestre.ApriFile.Dispose();
			}
			Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.OnlyFolder = false;
			Finestre.ApriFile.StartDir = SettaggiGlobali.DirDisegni;
			Finestre.ApriFile.FiltroEstensione = "DXF file";
			Finestre.ApriFile.ShowDialog();
			string percorso = Finestre.ApriFile.Percorso;
			string nomeFile = Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			Menu_DXF.Visible = false;
			Carica_Calibra_DXF.Visible = false;
			// The menus are hidden before this check, so they close even when the dialog returns
			// no file.
			if (percorso == "" || nomeFile == "")
			{
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			DatiLavoro.DatiRotazioneDXF.Path = percorso + "\\" + nomeFile;
			if (!File.Exists(DatiLavoro.DatiRotazioneDXF.Path))
			{
				MessageBox.Show(Trd.Trad("ATTENZIONE!\n Impossibile caricare il file; controllare il percorso e riprovare£CAUTION!\n Could not load file; check the folder and try again"), DatiApplicazione.Titolo);
				return;
			}
			Function.LoadDXF(DatiLavoro.DatiRotazioneDXF.Path);
			Cursor.Current = Cursors.Default;
		}

		private void label42_Click(object sender, EventArgs e)
		{
			if (Finestre.ApriFile != null)
			{
				Finestre.ApriFile.Dispose();
			}
			Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.OnlyFolder = false;
			Finestre.ApriFile.StartDir = SettaggiGlobali.DirDisegni;
			Finestre.ApriFile.FiltroEstensione = "DXF file";
			Finestre.ApriFile.ShowDialog();
			string percorso = Finestre.ApriFile.Percorso;
			string nomeFile = Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			Menu_DXF.Visible = false;
			if (percorso == "" || nomeFile == "")
			{
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			DatiLavoro.DatiRotazioneDXF.Path = percorso + "\\" + nomeFile;
			if (!File.Exists(DatiLavoro.DatiRotazioneDXF.Path))
			{
				MessageBox.Show(Trd.Trad("ATTENZIONE!\n Impossibile caricare il file; controllare il percorso e riprovare£CAUTION!\n Could not load file; check the folder and try again"), DatiApplicazione.Titolo);
				return;
			}
			// Unlike label49, this path marks the DXF as georeferenced and calibrated before
			// loading, and disables label54.
			DXFGeoriferitoBool = true;
			label54.Enabled = false;
			DatiLavoro.DatiRotazioneDXF.DXF_Calibrato = true;
			Function.LoadDXF(DatiLavoro.DatiRotazioneDXF.Path);
			Cursor.Current = Cursors.Default;
		}

		private void label48_Click(object sender, EventArgs e)
		{
			if (Finestre.DXF != null)
			{
				Finestre.DXF.Dispose();
			}
			Finestre.DXF = new CalibraDXF();
			Finestre.DXF.Show();
		}

		private void label45_Click(object sender, EventArgs e)
		{
			// With No, the method returns before the DXF menus are hidden.
			if (DatiLavoro.DatiRotazioneDXF.Path != "" || DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF > 0)
			{
				if (MessageBox.Show(Trd.Trad("Eliminare tutti i dati di calibrazione del DXF caricato?£Delete all the calibration data of DXF loaded?"), DatiApplicazione.Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					EliminaDXF();
				}
				else
				{
					return;
				}
			}
			Carica_Calibra_DXF.Visible = false;
			Menu_DXF.Visible = false;
		}

		private void button1_Click_1(object sender, EventArgs e)
		{
			// Recentres the view on the typed point while keeping the current width and height.
			// Example: East 100..300 and point 500 give 400..600.
			double num = SettaggiGlobali.ActualZoom.MaxEst - SettaggiGlobali.ActualZoom.MinEst;
			double num2 = SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord;
			SettaggiGlobali.ActualZoom.MinEst = Convert.ToDouble(TB_PtTopEst.Text) - num / 2.0;
			SettaggiGlobali.ActualZoom.MaxEst = Convert.ToDouble(TB_PtTopEst.Text) + num / 2.0;
			SettaggiGlobali.ActualZoom.MinNord = Convert.ToDouble(TB_PtTopNord.Text) - num2 / 2.0;
			SettaggiGlobali.ActualZoom.MaxNord = Convert.ToDouble(TB_PtTopNord.Text) + num2 / 2.0;
			SettaggiGlobali.RappDis = 0.0;
			DatiPuntoTopografico.Est = Convert.ToDouble(TB_PtTopEst.Text);
			DatiPuntoTopografico.Nord = Convert.ToDouble(TB_PtTopNord.Text);
			DatiPuntoTopografico.QuotaPunto = TB_PtTopQuota.Text;
			Grafica.DrawGraphic(SDG, SettaggiGlobali.AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
			Refresh();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// The typed coordinates are stored before the point is inserted. The shared point data
			// is reset only after the insert. Coordinates that are not numbers leave the panel open.
			try
			{
				DatiPuntoTopografico.Est = Convert.ToDouble(TB_PtTopEst.Text);
				DatiPuntoTopografico.Nord = Convert.ToDouble(TB_PtTopNord.Text);
			}
			catch
			{
				MessageBox.Show(Trd.Trad("Attenzione!\n\nDati non validi: verificarli e riprovare£Attention!\n\nInvalid data: check and try again"), DatiApplicazione.Titolo, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}
			DatiPuntoTopografico.QuotaPunto = TB_PtTopQuota.Text;
			DatiApplicazione.SelPtTopografico = false;
			InserisciPuntoTopograficoInLibretto();
			welveVan.Libretto.PuntoTopografico.ResettaDati();
			Pnl_ConfermaPtTopografico.Visible = false;
		}
	}
}
