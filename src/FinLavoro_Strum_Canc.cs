using System;
using System.Windows.Forms;

namespace welveVan
{
	public partial class FinLavoro
	{
		/// <summary>
		/// Public static, so one value is shared by every FinLavoro instance.
		/// </summary>
		public static int    AltezzaMenuStrumento   = 160;

		private void label44_Click(object sender, System.EventArgs e)
		{
			DatiLavoro.DatiRotazioneRaster.Nascondi = !DatiLavoro.DatiRotazioneRaster.Nascondi;
		}

		private void label70_Click(object sender, System.EventArgs e)
		{
			// Repaint before the computation starts so the screen is current while
			// LanciaElaborazione runs.
			this.Refresh();
			DatiLavoro.ModalitaElaborazione = 0;
			// The true call before and the false call after bracket the computation. If
			// LanciaElaborazione throws, the false call is not reached.
			ControlloRipetizioneAutomatica(true, ref RipetiHPrismaAuto, ref RipetiHStazioneAuto);

			LanciaElaborazione(Trd.Trad("Elaborazione celerimetrica in corso£Compute ongoing"), true);

			ControlloRipetizioneAutomatica(false, ref RipetiHPrismaAuto, ref RipetiHStazioneAuto);
		}

		private void label64_Click(object sender, System.EventArgs e)
		{
			// Reset dei dati dell'apertura a terra           
			AperturaTerra_Est = 0;
			AperturaTerra_Nord = 0;
			AperturaTerra_Quota = 0;
			AperturaTerra_Orientamento = 0;
            AperturaTerra_Hstaz = 0d;

            // Implementazione form d'inserimento dati apertura a terra
            if (Finestre.FinAperturaATerra != null) Finestre.FinAperturaATerra.Dispose();
			Finestre.FinAperturaATerra = new welveVan.Strumento.AperturaATerra();
			Finestre.FinAperturaATerra.Show();
		}

		private void LB_Grafica_Click(object sender, System.EventArgs e)
		{
			// The flag is set before the form is built, so it is already in place when the
			// Settaggi constructor runs.
			SettaggiGlobali.Grafica = true;
			// Implementazione form d'inserimento dati settaggi generali
			if (Finestre.FinSettaggi != null) Finestre.FinSettaggi.Dispose();
			Finestre.FinSettaggi = new Settaggi();
			Finestre.FinSettaggi.Show();
		}

		private void BT_Anteprima_Click(object sender, System.EventArgs e)
		{
			double EstAttuale;
			double NordAttuale;

			// Keep the current view width and height and centre them on the typed point. E.g. Est
			// 1000..1400 (width 400) with a typed Est of 2000 gives 1800..2200.
			EstAttuale = SettaggiGlobali.ActualZoom.MaxEst - SettaggiGlobali.ActualZoom.MinEst;
			NordAttuale = SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord;
			double PtEst;
			double PtNord;
			try
			{
				PtEst = System.Convert.ToDouble(TB_PtTopEst.Text);
				PtNord = System.Convert.ToDouble(TB_PtTopNord.Text);
			}
			catch
			{
				MessageBox.Show(Trd.Trad("Attenzione!\n\nDati non validi: verificarli e riprovare£Attention!\n\nInvalid data: check and try again"), Trd.Trad("Anteprima£Preview"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}
			SettaggiGlobali.ActualZoom.MinEst = PtEst - EstAttuale / 2;
			SettaggiGlobali.ActualZoom.MaxEst = PtEst + EstAttuale / 2;
			SettaggiGlobali.ActualZoom.MinNord = PtNord - NordAttuale / 2;
			SettaggiGlobali.ActualZoom.MaxNord = PtNord + NordAttuale / 2;
			SettaggiGlobali.RappDis = 0;
			// Metto i dati impostati in una classe per stamparli in anteprima
			DatiPuntoTopografico.Est = PtEst;
			DatiPuntoTopografico.Nord = PtNord;
			DatiPuntoTopografico.QuotaPunto = TB_PtTopQuota.Text;
			// The bounds and RappDis are passed by ref, so DrawGraphic can write back the values
			// it actually used.
			welveVan.CAD.Grafica.DrawGraphic(SDG, SettaggiGlobali.AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
			this.Refresh();
		}

		private void button11_Click(object sender, System.EventArgs e)
		{
            Pnl_Status.Visible = false;
		}

		private void LB_Elaborazione_Click(object sender, System.EventArgs e)
		{
			SettaggiGlobali.Elaborazione = true;
			// Implementazione form d'inserimento dati settaggi generali
			if (Finestre.FinSettaggi != null) Finestre.FinSettaggi.Dispose();
			Finestre.FinSettaggi = new Settaggi();
			Finestre.FinSettaggi.Show();
		}

		private void LB_Directory_Click(object sender, System.EventArgs e)
		{
			SettaggiGlobali.Directory = true;
			// Implementazione form d'inserimento dati settaggi generali
			if (Finestre.FinSettaggi != null) Finestre.FinSettaggi.Dispose();
			Finestre.FinSettaggi = new Settaggi();
			Finestre.FinSettaggi.Show();
		}

		private void LB_Impostazioni_Click(object sender, EventArgs e)
		{
			Pnl_Impostazioni.Visible = true;
			// Place the panel to the right of the tool panel, one menu-image height plus a 4 px
			// gap below its top.
			Pnl_Impostazioni.Location = new System.Drawing.Point(RecTool.X + Pnl_Tool.Width, RecTool.Y + IL_DDMenu.ImageSize.Height + 4);
		}

		private void LB_Info_Click(object sender, System.EventArgs e)
		{
			Finestre.FinInfo = new infoprod();
			// Attiva is 7 only while the modal info dialog is open. ShowDialog blocks, so Dispose
			// and the reset to 1 run after it closes.
			Finestre.Attiva = 7;
			Finestre.FinInfo.ShowDialog();
			Finestre.FinInfo.Dispose();
			Finestre.Attiva = 1;
		}

		private void BT_NP_AllineaSq_Del_Click(object sender, System.EventArgs e)
		{
			// Rows.Count also counts rows already marked Deleted. The grid's current row number is
			// used directly as the index into dtAllineaSq, so both must list rows in the same
			// order.
			if (dtAllineaSq.Rows.Count > 0)
			{
				if (MessageBox.Show(Trd.Trad("Eliminare definitivamente la riga selezionata?£Delete permanently the selected row?"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					dtAllineaSq.Rows[DG_NP_AllineamentiSq.CurrentCell.RowNumber].Delete();
			}
			else
				MessageBox.Show(Trd.Trad("Nessuna riga da eliminare£No rows to delete"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}

		private void BT_NP_AllineaSq_Mod_Conferma_Click(object sender, System.EventArgs e)
		{
			double NumProg = 0;
			double NumPar = 0;
			double NumSq = 0;

			//verifica la validità dei dati inseriti.
			try
			{
				// All three values are parsed before any cell is written, so one bad field leaves
				// the row unchanged.
				NumProg = Convert.ToDouble(TB_NP_AllineaSq_Mod_Prog.Text);
				NumPar = Convert.ToDouble(TB_NP_AllineaSq_Mod_Parz.Text);
				NumSq = Convert.ToDouble(TB_NP_AllineaSq_Mod_Sq.Text);
			}
			catch
			{
				MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è impossibile inserire i dati: verificarli e riprovare (164)£Attention!\n\nImpossible to enter data: check and try again (164)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}

			// Column order: 0 progressive, 1 partial, 2 offset, 3 name, 4 note.
			DG_NP_AllineamentiSq[DG_NP_AllineamentiSq.CurrentCell.RowNumber, 0] = NumProg;
			DG_NP_AllineamentiSq[DG_NP_AllineamentiSq.CurrentCell.RowNumber, 1] = NumPar;
			DG_NP_AllineamentiSq[DG_NP_AllineamentiSq.CurrentCell.RowNumber, 2] = NumSq;
			DG_NP_AllineamentiSq[DG_NP_AllineamentiSq.CurrentCell.RowNumber, 3] = TB_NP_AllineaSq_Mod_Nome.Text;
			DG_NP_AllineamentiSq[DG_NP_AllineamentiSq.CurrentCell.RowNumber, 4] = CB_NP_AllineaSq_Mod_Nota.Text;

			PulisciDaliAllineamento();

			Pnl_NP_AllineaSq_Mod.Visible = false;
		}

		// Refresh 
		private void button12_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		private void MI_Strum_Connetti_Click(object sender, System.EventArgs e)
		{
			// The flag is set before the port is opened. On disconnect it is cleared before the
			// port is closed.
			SettaggiGlobali.ConnessioneAttiva = true;
            welveVan.Strumento.PFCommConf.ImpostaPorta();
		}

		private void MI_Strum_Disconnetti_Click(object sender, System.EventArgs e)
		{
			SettaggiGlobali.ConnessioneAttiva = false;
			welveVan.Strumento.PFCommConf.ChiudiPorta();
		}

		private void MI_Lavori_DatiGenerali_Click(object sender, EventArgs e)
		{
			// Snapshot the three strings so the job is saved only when the dialog actually changed
			// one of them. String != compares by value.
			string CopiaPregeoLinea0 = SettaggiGlobali.PregeoLinea0;
			string CopiaPregeoLinea9 = SettaggiGlobali.PregeoLinea9;
			string CopiaDatiCliente = SettaggiGlobali.DatiCliente;

			if (Finestre.FinInputDatiLavoro != null) Finestre.FinInputDatiLavoro.Dispose();
			Finestre.FinInputDatiLavoro = new welveVan.Libretto.PFGInputDatiLavoro();
			Finestre.FinInputDatiLavoro.ModificaDati = true;
			Finestre.FinInputDatiLavoro.ShowDialog();
			Finestre.FinInputDatiLavoro.Dispose();

			if ((CopiaPregeoLinea0 != SettaggiGlobali.PregeoLinea0) || (CopiaPregeoLinea9 != SettaggiGlobali.PregeoLinea9) || (CopiaDatiCliente != SettaggiGlobali.DatiCliente))
			{
				// TimeSaveWork is set before the explicit save.
				TimeSaveWork = 100;
				welveVan.Libretto.Lavoro.SalvaDatiLavoro(welveVan.Libretto.Lavoro.FileLavoro(), false);
			}
		}

		public void VisualizzaPDF(string PathPDF)
		{
			// Doppie virgolette necessarie
			PathPDF = "\"" + PathPDF + "\"";
			string PathPDFExe = "";
			//Provo in varie directory
			if (PathPDFExe == "") if (System.IO.File.Exists("\\Programmi\\MobilePDFReader\\MobilePDFReader.exe")) PathPDFExe = "\\Programmi\\MobilePDFReader\\MobilePDFReader.exe";
			if (PathPDFExe == "") if (System.IO.File.Exists(SettaggiGlobali.DirProgramma + "MobilePDFReader.exe")) PathPDFExe = SettaggiGlobali.DirProgramma + "MobilePDFReader.exe";
			if (PathPDFExe == "") if (System.IO.File.Exists(DatiApplicazione.DiscoPrg + "\\Program Files\\MobilePDFReader\\MobilePDFReader.exe")) PathPDFExe = DatiApplicazione.DiscoPrg + "\\Program Files\\MobilePDFReader\\MobilePDFReader.exe";
			if (PathPDFExe == "") if (System.IO.File.Exists(DatiApplicazione.DiscoPrg + "\\MobilePDFReader\\MobilePDFReader.exe")) PathPDFExe = DatiApplicazione.DiscoPrg + "\\MobilePDFReader\\MobilePDFReader.exe";
			if (PathPDFExe == "")
			{
				System.Windows.Forms.MessageBox.Show(Trd.Trad("Impossibile trovare il lettore di PDF.\n\nInstallare il componente 'Mobile PDF Reader'.\n£Can't find the PDF reader.\n\nInstall the component 'Mobile PDF Reader'.\n"));
			}
			else
			{
				Win32.ShellExecuteInfo SEInfo = new Win32.ShellExecuteInfo();
				// The strings are passed as NUL-terminated char arrays pinned in memory, so the GC
				// cannot move them while native code reads the pointers.
				System.Runtime.InteropServices.GCHandle FileNameHandle = System.Runtime.InteropServices.GCHandle.Alloc((PathPDFExe + '\0').ToCharArray(), System.Runtime.InteropServices.GCHandleType.Pinned);
				SEInfo.lpFile = (System.IntPtr)((int)FileNameHandle.AddrOfPinnedObject() + 4);
				string Parameters = PathPDF + " -CALLAREL_Key";
				System.Runtime.InteropServices.GCHandle ParametersHandle = System.Runtime.InteropServices.GCHandle.Alloc((Parameters + '\0').ToCharArray(), System.Runtime.InteropServices.GCHandleType.Pinned);
				SEInfo.lpParameters = (System.IntPtr)((int)ParametersHandle.AddrOfPinnedObject() + 4);
				SEInfo.File = PathPDFExe;
				SEInfo.Parameters = Parameters;
				Win32.ShellExecuteEx(SEInfo);
			}
		}

		private void button4_Click_2(object sender, EventArgs e)
		{
			VisualizzaPDF(DatiApplicazione.DiscoPrg + @"\A.PDF");
		}

		private void menuItem27_Click(object sender, System.EventArgs e)
		{
			string PathInfoSys = SettaggiGlobali.DirProgramma + "InfoSys.Txt";
			// The info file is written at a fixed path before the editor opens, so the editor
			// shows the data just collected.
			welveVan.Varie.InfoSys.CreaFileInfoSys(PathInfoSys);
			// Implementazione form Editor
			if (Finestre.pfEditor != null) Finestre.pfEditor.Dispose();
			Finestre.pfEditor = new welveVan.EditorTesti.Editor();
			Finestre.pfEditor.PathDelFile = PathInfoSys;
			Finestre.pfEditor.ShowDialog();
			Finestre.pfEditor.Dispose();
		}
	}
}
