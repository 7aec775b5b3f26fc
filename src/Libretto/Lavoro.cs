/*
 * Saves the job held in memory (survey points, contours, and the roto-translation, raster and DXF
 * calibration data) to a text file of tagged sections, and reads that file back one line at a
 * time. SalvaDatiLavoro guards against overlapping saves, can first copy the old file to the
 * backup folder, and lets ScriviLavoro write every section. Reading keeps the current section in a
 * static field between calls to ImportaDatiLavoro, which sends key=value lines to ImportaPregeo or
 * ImportaInfo, point rows to ImportaPunto and contour lines to ContorniLibretto.
 * CaricaLavoroImpostato then opens the referenced raster and DXF and fits the zoom, and
 * PuliziaVariabili resets memory before a job is created or loaded. The search methods find a
 * point by position or by name, and snap to points, midpoints or crossings of the uncalibrated
 * DXF.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using welveVan.Topografia;

namespace welveVan.Libretto
{
	/// <summary>
	/// Il file del lavoro (DirLavori + Lavoro + ".PGC"): salvataggio, lettura riga per riga e
	/// ricerche sui punti del libretto. Sezioni nell'ordine GENERAL, PREGEO, INFO, POINT, CONT,
	/// ognuna aperta da "[#&lt;NOME]" e chiusa da "[#NOME&gt;]", un dato per riga. I numeri sono
	/// scritti e letti con il punto decimale (InvariantCulture).
	/// </summary>
	public static class Lavoro
	{
		/// <summary>
		/// Numbers are formatted and parsed with this culture so that the decimal point stays '.'
		/// whatever the system locale is. For example, 1234.5 is written as "1234.5" and not as
		/// "1234,5".
		/// </summary>
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		// 0=sezione non valida, 1=<GENERAL>, 2=<PREGEO>, 3=<INFO>, 4=<POINT>, 5=<INSTRUMENT>, 6=<CONT>
		// (stessa numerazione di FinLavImposta.AnalizzaFile). Resta fra una riga e la successiva.
		private static int ImportSezioneCorrente = 0;
		// Voce "Note" della sezione INFO: nessuna variabile del programma la usa, si riscrive com'è letta.
		private static string NoteLavoro = "";
		// Diventa true alla prima riga RB_Pt: da lì NumPunti è il conteggio delle righe lette.
		private static bool PuntiBaricentriciLetti = false;

		/// <summary>
		/// Percorso del file del lavoro corrente.
		/// </summary>
		public static string FileLavoro()
		{
			// The parts are joined by plain concatenation, so DirLavori must already end with a
			// path separator or the folder name runs into the job name.
			return SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC";
		}

		#region Salvataggio
		/// <summary>
		/// Scrive tutto il lavoro in memoria su Percorso. Con b=true, se Percorso è il file del
		/// lavoro corrente, la copia su disco precedente va prima in DirLavoriBackup. Restituisce 0
		/// se salvato, 1 se non salvato (salvataggio già in corso o errore di scrittura): chi
		/// chiama può riprovare. Non mostra messaggi: gira anche da timer e in uscita.
		/// </summary>
		public static int SalvaDatiLavoro(string Percorso, bool b)
		{
			// If this is re-entered, for example by a timer tick while a save is running, it
			// returns 1 at once. The finally block clears the flag, so a failed save does not
			// block the next one.
			if (SettaggiGlobali.SalvataggioInCorso) return 1;
			SettaggiGlobali.SalvataggioInCorso = true;
			try
			{
				// This is an exact string comparison: a path that names the same file another way
				// (other case, relative form) counts as not current, so no backup is made and the
				// autosave counter is not reset.
				bool Corrente = (Percorso == FileLavoro());

				string Cartella = Path.GetDirectoryName(Percorso);
				// GetDirectoryName gives null for a root path and "" for a bare file name, so both
				// are checked before trying to create a missing folder.
				if (Cartella != null && Cartella != "" && !Directory.Exists(Cartella)) Directory.CreateDirectory(Cartella);

				// Copia di backup del file come era prima di questo salvataggio
				if (b && Corrente && File.Exists(Percorso))
				{
					// The backup keeps the job's file name under DirLavoriBackup, and its folder
					// is created when missing.
					string CartellaBackup = Path.GetDirectoryName(SettaggiGlobali.DirLavoriBackup + SettaggiGlobali.Lavoro + ".PGC");
					if (CartellaBackup != null && CartellaBackup != "" && !Directory.Exists(CartellaBackup)) Directory.CreateDirectory(CartellaBackup);
					// The copy is made before the StreamWriter below truncates the file, so it
					// holds the previous contents; overwrite=true means only the latest previous
					// copy is kept.
					File.Copy(Percorso, SettaggiGlobali.DirLavoriBackup + SettaggiGlobali.Lavoro + ".PGC", true);
				}

				// append=false replaces the whole file; UTF8Encoding(false) writes UTF-8 without a
				// byte order mark.
				StreamWriter sw = new StreamWriter(Percorso, false, new UTF8Encoding(false));
				try
				{
					ScriviLavoro(sw);
				}
				finally
				{
					// Closing in finally releases the file handle even when ScriviLavoro throws;
					// that exception then reaches the outer catch and the method returns 1.
					sw.Close();
				}

				// Il contatore dell'autosalvataggio riparte dal salvataggio appena fatto
				if (Corrente && Finestre.FinWork != null) Finestre.FinWork.TimeSaveWork = 0;
				return 0;
			}
			catch
			{
				// Any failure here (folder creation, backup copy or writing) ends up as return
				// value 1, with no message.
				return 1;
			}
			finally
			{
				SettaggiGlobali.SalvataggioInCorso = false;
			}
		}

		/// <summary>
		/// Writes the sections in a fixed order. Each key written here must match a case in
		/// ImportaPregeo or ImportaInfo, and each field position must match the token numbers used
		/// there and in ImportaPunto, or the value is lost on reading.
		/// </summary>
		private static void ScriviLavoro(StreamWriter sw)
		{
			int i;

			sw.WriteLine("[#<GENERAL]");
			// The reader skips section 1 lines, so this version line is informative only and does
			// not affect loading.
			sw.WriteLine(string.Format("Version={0} ({1})", DatiApplicazione.Versione, DatiApplicazione.Build));
			sw.WriteLine("[#GENERAL>]");

			sw.WriteLine("[#<PREGEO]");
			// Riga turns line breaks into spaces, so a value cannot spill onto a new line that
			// would be read as another key or a section tag.
			sw.WriteLine("Lin0=" + Riga(SettaggiGlobali.PregeoLinea0));
			sw.WriteLine("Lin9=" + Riga(SettaggiGlobali.PregeoLinea9));
			sw.WriteLine("[#PREGEO>]");

			sw.WriteLine("[#<INFO]");
			// The reader also accepts LinData in PREGEO for the same field; because INFO comes
			// after PREGEO, Cliente wins when both are present.
			sw.WriteLine("Cliente=" + Riga(SettaggiGlobali.DatiCliente));
			sw.WriteLine("InputMode=" + SettaggiGlobali.ModalitaInput.ToString(Inv));
			sw.WriteLine("Note=" + Riga(NoteLavoro));
			sw.WriteLine("ModalElab=" + DatiLavoro.ModalitaElaborazione.ToString(Inv));
			sw.WriteLine("Mode=" + SettaggiGlobali.Mode.ToString(Inv));

			// Rototraslazione su due punti e semplice
			sw.WriteLine("RE_Punto1=" + Riga(DatiLavoro.DatiElaborazione.RE_Punto1));
			sw.WriteLine("RE_Punto1_Est=" + Riga(DatiLavoro.DatiElaborazione.RE_Punto1_Est));
			sw.WriteLine("RE_Punto1_Nord=" + Riga(DatiLavoro.DatiElaborazione.RE_Punto1_Nord));
			sw.WriteLine("RE_Punto2=" + Riga(DatiLavoro.DatiElaborazione.RE_Punto2));
			sw.WriteLine("RE_Punto2_Est=" + Riga(DatiLavoro.DatiElaborazione.RE_Punto2_Est));
			sw.WriteLine("RE_Punto2_Nord=" + Riga(DatiLavoro.DatiElaborazione.RE_Punto2_Nord));
			sw.WriteLine("RE_Est_pt1=" + Riga(DatiLavoro.DatiElaborazione.RE_Est_pt1));
			sw.WriteLine("RE_Nord_pt1=" + Riga(DatiLavoro.DatiElaborazione.RE_Nord_pt1));
			sw.WriteLine("RE_Est_pt2=" + Riga(DatiLavoro.DatiElaborazione.RE_Est_pt2));
			sw.WriteLine("RE_Nord_pt2=" + Riga(DatiLavoro.DatiElaborazione.RE_Nord_pt2));
			sw.WriteLine("RS_TraslE=" + Riga(DatiLavoro.DatiElaborazione.RS_TraslE));
			sw.WriteLine("RS_TraslN=" + Riga(DatiLavoro.DatiElaborazione.RS_TraslN));
			sw.WriteLine("RS_Rotazione=" + Riga(DatiLavoro.DatiElaborazione.RS_Rotazione));

			// Rototraslazione baricentrica
			sw.WriteLine("RB_Conforme=" + (DatiLavoro.DatiElaborazione.CB_Conforme ? "1" : "0"));
			sw.WriteLine("RB_Ponderale=" + (DatiLavoro.DatiElaborazione.CB_Ponderale ? "1" : "0"));
			// The header count is written before the rows; on reading, the number of RB_Pt rows
			// replaces it as soon as the first row appears.
			sw.WriteLine("RB_Punti=" + DatiLavoro.DatiElaborazione.NumPunti.ToString(Inv));
			sw.WriteLine("RB_alfa=" + Num(DatiLavoro.DatiElaborazione.alfa));
			sw.WriteLine("RB_beta=" + Num(DatiLavoro.DatiElaborazione.beta));
			sw.WriteLine("RB_e0=" + Num(DatiLavoro.DatiElaborazione.e0));
			sw.WriteLine("RB_n0=" + Num(DatiLavoro.DatiElaborazione.n0));
			for (i = 0; i < DatiLavoro.DatiElaborazione.NumPunti; i++)
			{
				DatiLavoro.DatiElaborazione.Punto p = DatiLavoro.DatiElaborazione.DatiRototBaric[i];
				// Six '§'-separated fields, read back by ImportaInfo as tokens 1 to 6 in this same
				// order.
				sw.WriteLine("RB_Pt=" + Campo(p.Nome) + "§" + Num(p.EstLib) + "§" + Num(p.NordLib) + "§" + Num(p.EstCatast) + "§" + Num(p.NordCatast) + "§" + Num(p.Peso));
			}

			// Raster e sua calibrazione
			sw.WriteLine("Raster=" + Riga(Raster.DirRaster));
			sw.WriteLine("RasterFai=" + (DatiLavoro.DatiRotazioneRaster.RBRaster_Fai ? "1" : "0"));
			sw.WriteLine("RasterNascondi=" + (DatiLavoro.DatiRotazioneRaster.Nascondi ? "1" : "0"));
			sw.WriteLine("Raster_alfa=" + Num(DatiLavoro.DatiRotazioneRaster.alfa));
			sw.WriteLine("Raster_beta=" + Num(DatiLavoro.DatiRotazioneRaster.beta));
			sw.WriteLine("Raster_e0=" + Num(DatiLavoro.DatiRotazioneRaster.e0));
			sw.WriteLine("Raster_n0=" + Num(DatiLavoro.DatiRotazioneRaster.n0));
			sw.WriteLine("Raster_scala=" + Num(DatiLavoro.DatiRotazioneRaster.scala));
			sw.WriteLine("Raster_rot=" + Num(DatiLavoro.DatiRotazioneRaster.rot));
			sw.WriteLine("Raster_elxa=" + Num(DatiLavoro.DatiRotazioneRaster.elxa));
			sw.WriteLine("Raster_elxb=" + Num(DatiLavoro.DatiRotazioneRaster.elxb));
			sw.WriteLine("Raster_elxab=" + Num(DatiLavoro.DatiRotazioneRaster.elxab));
			sw.WriteLine("Raster_TraslE=" + Num(DatiLavoro.DatiRotazioneRaster.TraslazioneE));
			sw.WriteLine("Raster_TraslN=" + Num(DatiLavoro.DatiRotazioneRaster.TraslazioneN));
			sw.WriteLine("Raster_Rotazione=" + Num(DatiLavoro.DatiRotazioneRaster.Rotazione));
			for (i = 0; i < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; i++)
			{
				DatiLavoro.DatiRotazioneRaster.Punto p = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i];
				// Seven fields with Numero first; the DXF rows below use the same layout and are
				// read back as tokens 1 to 7.
				sw.WriteLine("RasterPt=" + Campo(p.Numero) + "§" + Campo(p.Nome) + "§" + Num(p.EstLib) + "§" + Num(p.NordLib) + "§" + Num(p.EstCatast) + "§" + Num(p.NordCatast) + "§" + Num(p.Peso));
			}

			// DXF e sua calibrazione (DXF_Caricato no: lo imposta chi carica il disegno)
			sw.WriteLine("DXF=" + Riga(DatiLavoro.DatiRotazioneDXF.Path));
			sw.WriteLine("DXFCalibrato=" + (DatiLavoro.DatiRotazioneDXF.DXF_Calibrato ? "1" : "0"));
			sw.WriteLine("DXFCongelato=" + (DatiLavoro.DatiRotazioneDXF.DXF_Congelato ? "1" : "0"));
			// When the work window does not exist the flag is written as "0".
			sw.WriteLine("DXFGeoriferito=" + (Finestre.FinWork != null && Finestre.FinWork.DXFGeoriferitoBool ? "1" : "0"));
			sw.WriteLine("DXF_e0=" + Num(DatiLavoro.DatiRotazioneDXF.e0));
			sw.WriteLine("DXF_n0=" + Num(DatiLavoro.DatiRotazioneDXF.n0));
			sw.WriteLine("DXF_scala=" + Num(DatiLavoro.DatiRotazioneDXF.scala));
			sw.WriteLine("DXF_rot=" + Num(DatiLavoro.DatiRotazioneDXF.rot));
			sw.WriteLine("DXF_alfa=" + Num(DatiLavoro.DatiRotazioneDXF.alfa));
			sw.WriteLine("DXF_beta=" + Num(DatiLavoro.DatiRotazioneDXF.beta));
			sw.WriteLine("DXF_elxa=" + Num(DatiLavoro.DatiRotazioneDXF.elxa));
			sw.WriteLine("DXF_elxb=" + Num(DatiLavoro.DatiRotazioneDXF.elxb));
			sw.WriteLine("DXF_elxab=" + Num(DatiLavoro.DatiRotazioneDXF.elxab));
			sw.WriteLine("DXF_TraslE=" + Num(DatiLavoro.DatiRotazioneDXF.TraslazioneE));
			sw.WriteLine("DXF_TraslN=" + Num(DatiLavoro.DatiRotazioneDXF.TraslazioneN));
			sw.WriteLine("DXF_Rotazione=" + Num(DatiLavoro.DatiRotazioneDXF.Rotazione));
			for (i = 0; i < DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF; i++)
			{
				DatiLavoro.DatiRotazioneDXF.Punto p = DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i];
				sw.WriteLine("DXFPt=" + Campo(p.Numero) + "§" + Campo(p.Nome) + "§" + Num(p.EstLib) + "§" + Num(p.NordLib) + "§" + Num(p.EstCatast) + "§" + Num(p.NordCatast) + "§" + Num(p.Peso));
			}
			sw.WriteLine("[#INFO>]");

			// Libretto: i primi 12 campi nell'ordine degli argomenti di DatiLavoro.ListaPtAdd
			sw.WriteLine("[#<POINT]");
			// Each row has 20 fields, each followed by '|', so the row ends with a separator.
			// Fields 1 to 12 go to ListaPtAdd on reading and fields 13 to 20 are assigned to the
			// new entry afterwards.
			for (i = 0; i < DatiLavoro.NumPtRil; i++)
			{
				DatiLavoro.DatiPunto p = DatiLavoro.Libretto[i];
				StringBuilder r = new StringBuilder();
				r.Append(Campo(p.Tipo)).Append('|');
				r.Append(Campo(p.Nome)).Append('|');
				r.Append(Num(p.Dato1)).Append('|');
				r.Append(Num(p.Dato2)).Append('|');
				r.Append(Num(p.Dato3)).Append('|');
				r.Append(Campo(p.Nota)).Append('|');
				r.Append(Num(p.HStazione)).Append('|');
				r.Append(Num(p.HPrisma)).Append('|');
				r.Append(Num(p.EST_LOC)).Append('|');
				r.Append(Num(p.NORD_LOC)).Append('|');
				r.Append(Num(p.QUOTA_ASS)).Append('|');
				// Text fields go through Campo, which turns '|' into '/', so a note such as "A|B"
				// is written as "A/B" and cannot shift the columns that follow.
				r.Append(Campo(p.DatiInputBackup)).Append('|');
				r.Append(Campo(p.Tipologia)).Append('|');
				r.Append(Campo(p.ORStLibera)).Append('|');
				r.Append(Num(p.AngCampagna)).Append('|');
				r.Append(Num(p.Zenith)).Append('|');
				r.Append(Num(p.DistInclinata)).Append('|');
				r.Append(Num(p.DistRidotta)).Append('|');
				r.Append(Campo(p.Origine)).Append('|');
				r.Append(Campo(p.melab)).Append('|');
				sw.WriteLine(r.ToString());
			}
			sw.WriteLine("[#POINT>]");

			// Contorni: un record per riga, così come sono in memoria
			sw.WriteLine("[#<CONT]");
			// Contours are flattened to one line each, and on reading every non-blank line of
			// section 6 is added back as it is.
			for (i = 0; i < DatiLavoro.ContorniLibretto.Count; i++)
				sw.WriteLine(Riga(Convert.ToString(DatiLavoro.ContorniLibretto[i])));
			sw.WriteLine("[#CONT>]");
		}

		// Un valore su una sola riga
		private static string Riga(string s)
		{
			// A null value becomes an empty field. Each CR and each LF becomes a space on its own,
			// so "a\r\nb" becomes "a  b" with two spaces.
			if (s == null) return "";
			return s.Replace("\r", " ").Replace("\n", " ");
		}

		// Un campo di una riga del libretto: né separatori né a capo
		private static string Campo(string s)
		{
			// Point-row text fields must not contain the '|' column separator, so it is replaced
			// by '/'.
			return Riga(s).Replace("|", "/");
		}

		private static string Num(double d)
		{
			// The "R" round-trip format lets LeggiNum read back exactly the same double. Very
			// small or very large values may come out in exponent form, such as "1E-05" for
			// 0.00001, which NumberStyles.Float accepts.
			return d.ToString("R", Inv);
		}
		#endregion

		#region Lettura
		/// <summary>
		/// Legge una riga del file del lavoro; FinLavoro.CaricaLavoroImpostato la chiama per ogni
		/// riga, in ordine. La sezione corrente resta da una chiamata all'altra: un tag di apertura
		/// la imposta, uno di chiusura la azzera.
		/// </summary>
		public static void ImportaDatiLavoro(string Linea)
		{
			// A null line is ignored and leaves the current section unchanged.
			if (Linea == null) return;

			// Any line starting with "[#" is treated as a tag and is never read as data; an
			// unknown tag leaves the current section as it was.
			if (Linea.StartsWith("[#"))
			{
				if (Linea.StartsWith("[#<GENERAL]")) ImportSezioneCorrente = 1;
				if (Linea.StartsWith("[#<PREGEO]")) ImportSezioneCorrente = 2;
				if (Linea.StartsWith("[#<INFO]"))
				{
					// The INFO opening tag resets the note, the barycentric flag and the raster
					// and DXF point counters, because the rows that follow add at the current
					// counter. A file without this tag would append to earlier counts.
					ImportSezioneCorrente = 3;
					NoteLavoro = "";
					PuntiBaricentriciLetti = false;
					// I punti di calibrazione si contano mentre si leggono
					DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster = 0;
					DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF = 0;
				}
				if (Linea.StartsWith("[#<POINT]")) ImportSezioneCorrente = 4;
				if (Linea.StartsWith("[#<INSTRUMENT]")) ImportSezioneCorrente = 5;
				if (Linea.StartsWith("[#<CONT]")) ImportSezioneCorrente = 6;
				// Closing tags set the section back to 0, so any line between two sections is
				// ignored.
				if (Linea.StartsWith("[#INFO>]") ||
					Linea.StartsWith("[#POINT>]") ||
					Linea.StartsWith("[#INSTRUMENT>]") ||
					Linea.StartsWith("[#CONT>]") ||
					Linea.StartsWith("[#GENERAL>]") ||
					Linea.StartsWith("[#PREGEO>]")) ImportSezioneCorrente = 0;
				return;
			}

			if (ImportSezioneCorrente == 2 || ImportSezioneCorrente == 3)
			{
				// Il valore è tutto ciò che segue il primo "="
				int ix = Linea.IndexOf('=');
				if (ix < 0) return;
				string key = Linea.Substring(0, ix);
				string value = Linea.Substring(ix + 1);

				if (ImportSezioneCorrente == 2) ImportaPregeo(key, value);
				else ImportaInfo(key, value);
			}
			else if (ImportSezioneCorrente == 4)
			{
				ImportaPunto(Linea);
			}
			else if (ImportSezioneCorrente == 6)
			{
				// Blank lines are not added; the list itself is not cleared here, so it is emptied
				// before loading, not while reading.
				if (Linea.Trim() != "") DatiLavoro.ContorniLibretto.Add(Linea);
			}
		}

		/// <summary>
		/// Unknown keys are ignored. LinData sets the same client data as the Cliente key of INFO.
		/// </summary>
		private static void ImportaPregeo(string key, string value)
		{
			if (key == "Lin0") SettaggiGlobali.PregeoLinea0 = value;
			else if (key == "Lin9") SettaggiGlobali.PregeoLinea9 = value;
			else if (key == "LinData") SettaggiGlobali.DatiCliente = value;
		}

		private static void ImportaInfo(string key, string value)
		{
			switch (key)
			{
				case "Cliente": SettaggiGlobali.DatiCliente = value; break;
				// The input mode read from the file sets both the current mode and the last one
				// used.
				case "InputMode": SettaggiGlobali.ModalitaInput = SettaggiGlobali.LastModalitaInput = Stringhe.ToInt(value); break;
				case "Note": NoteLavoro = value; break;
				case "ModalElab": DatiLavoro.ModalitaElaborazione = Stringhe.ToInt(value); break;
				case "Mode": SettaggiGlobali.Mode = Stringhe.ToInt(value); break;

				case "RE_Punto1": DatiLavoro.DatiElaborazione.RE_Punto1 = value; break;
				case "RE_Punto1_Est": DatiLavoro.DatiElaborazione.RE_Punto1_Est = value; break;
				case "RE_Punto1_Nord": DatiLavoro.DatiElaborazione.RE_Punto1_Nord = value; break;
				case "RE_Punto2": DatiLavoro.DatiElaborazione.RE_Punto2 = value; break;
				case "RE_Punto2_Est": DatiLavoro.DatiElaborazione.RE_Punto2_Est = value; break;
				case "RE_Punto2_Nord": DatiLavoro.DatiElaborazione.RE_Punto2_Nord = value; break;
				case "RE_Est_pt1": DatiLavoro.DatiElaborazione.RE_Est_pt1 = value; break;
				case "RE_Nord_pt1": DatiLavoro.DatiElaborazione.RE_Nord_pt1 = value; break;
				case "RE_Est_pt2": DatiLavoro.DatiElaborazione.RE_Est_pt2 = value; break;
				case "RE_Nord_pt2": DatiLavoro.DatiElaborazione.RE_Nord_pt2 = value; break;
				case "RS_TraslE": DatiLavoro.DatiElaborazione.RS_TraslE = value; break;
				case "RS_TraslN": DatiLavoro.DatiElaborazione.RS_TraslN = value; break;
				case "RS_Rotazione": DatiLavoro.DatiElaborazione.RS_Rotazione = value; break;

				// Only the exact text "1" gives true; anything else, including "true" or " 1",
				// gives false.
				case "RB_Conforme": DatiLavoro.DatiElaborazione.CB_Conforme = value == "1"; break;
				case "RB_Ponderale": DatiLavoro.DatiElaborazione.CB_Ponderale = value == "1"; break;
				case "RB_Punti": if (!PuntiBaricentriciLetti) DatiLavoro.DatiElaborazione.NumPunti = Stringhe.ToInt(value); break;
				case "RB_alfa": DatiLavoro.DatiElaborazione.alfa = LeggiNum(value); break;
				case "RB_beta": DatiLavoro.DatiElaborazione.beta = LeggiNum(value); break;
				case "RB_e0": DatiLavoro.DatiElaborazione.e0 = LeggiNum(value); break;
				case "RB_n0": DatiLavoro.DatiElaborazione.n0 = LeggiNum(value); break;
				case "RB_Pt":
					{
						if (!PuntiBaricentriciLetti)
						{
							DatiLavoro.DatiElaborazione.NumPunti = 0;
							PuntiBaricentriciLetti = true;
						}
						int n = DatiLavoro.DatiElaborazione.NumPunti;
						// Fills the row at the current count, then counts up; names are the text
						// before the first '§'.
						DatiLavoro.DatiElaborazione.DatiRototBaric[n].Nome = Stringhe.TokenF(value, "§", 1);
						DatiLavoro.DatiElaborazione.DatiRototBaric[n].EstLib = LeggiNum(Stringhe.TokenF(value, "§", 2));
						DatiLavoro.DatiElaborazione.DatiRototBaric[n].NordLib = LeggiNum(Stringhe.TokenF(value, "§", 3));
						DatiLavoro.DatiElaborazione.DatiRototBaric[n].EstCatast = LeggiNum(Stringhe.TokenF(value, "§", 4));
						DatiLavoro.DatiElaborazione.DatiRototBaric[n].NordCatast = LeggiNum(Stringhe.TokenF(value, "§", 5));
						DatiLavoro.DatiElaborazione.DatiRototBaric[n].Peso = LeggiNum(Stringhe.TokenF(value, "§", 6));
						DatiLavoro.DatiElaborazione.NumPunti++;
						break;
					}

				case "Raster": Raster.DirRaster = value; break;
				case "RasterFai": DatiLavoro.DatiRotazioneRaster.RBRaster_Fai = value == "1"; break;
				case "RasterNascondi": DatiLavoro.DatiRotazioneRaster.Nascondi = value == "1"; break;
				case "Raster_alfa": DatiLavoro.DatiRotazioneRaster.alfa = LeggiNum(value); break;
				case "Raster_beta": DatiLavoro.DatiRotazioneRaster.beta = LeggiNum(value); break;
				case "Raster_e0": DatiLavoro.DatiRotazioneRaster.e0 = LeggiNum(value); break;
				case "Raster_n0": DatiLavoro.DatiRotazioneRaster.n0 = LeggiNum(value); break;
				case "Raster_scala": DatiLavoro.DatiRotazioneRaster.scala = LeggiNum(value); break;
				case "Raster_rot": DatiLavoro.DatiRotazioneRaster.rot = LeggiNum(value); break;
				case "Raster_elxa": DatiLavoro.DatiRotazioneRaster.elxa = LeggiNum(value); break;
				case "Raster_elxb": DatiLavoro.DatiRotazioneRaster.elxb = LeggiNum(value); break;
				case "Raster_elxab": DatiLavoro.DatiRotazioneRaster.elxab = LeggiNum(value); break;
				case "Raster_TraslE": DatiLavoro.DatiRotazioneRaster.TraslazioneE = LeggiNum(value); break;
				case "Raster_TraslN": DatiLavoro.DatiRotazioneRaster.TraslazioneN = LeggiNum(value); break;
				case "Raster_Rotazione": DatiLavoro.DatiRotazioneRaster.Rotazione = LeggiNum(value); break;
				case "RasterPt":
					{
						// The raster counter is reset by the INFO opening tag, so rows fill
						// indices 0, 1, 2… in file order.
						int n = DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster;
						DatiLavoro.DatiRotazioneRaster.DatiRototRaster[n].Numero = Stringhe.TokenF(value, "§", 1);
						DatiLavoro.DatiRotazioneRaster.DatiRototRaster[n].Nome = Stringhe.TokenF(value, "§", 2);
						DatiLavoro.DatiRotazioneRaster.DatiRototRaster[n].EstLib = LeggiNum(Stringhe.TokenF(value, "§", 3));
						DatiLavoro.DatiRotazioneRaster.DatiRototRaster[n].NordLib = LeggiNum(Stringhe.TokenF(value, "§", 4));
						DatiLavoro.DatiRotazioneRaster.DatiRototRaster[n].EstCatast = LeggiNum(Stringhe.TokenF(value, "§", 5));
						DatiLavoro.DatiRotazioneRaster.DatiRototRaster[n].NordCatast = LeggiNum(Stringhe.TokenF(value, "§", 6));
						DatiLavoro.DatiRotazioneRaster.DatiRototRaster[n].Peso = LeggiNum(Stringhe.TokenF(value, "§", 7));
						DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster++;
						break;
					}

				case "DXF": DatiLavoro.DatiRotazioneDXF.Path = value; break;
				case "DXFCalibrato": DatiLavoro.DatiRotazioneDXF.DXF_Calibrato = value == "1"; break;
				case "DXFCongelato": DatiLavoro.DatiRotazioneDXF.DXF_Congelato = value == "1"; break;
				case "DXFGeoriferito": Finestre.FinWork.DXFGeoriferitoBool = value == "1"; break;
				case "DXF_e0": DatiLavoro.DatiRotazioneDXF.e0 = LeggiNum(value); break;
				case "DXF_n0": DatiLavoro.DatiRotazioneDXF.n0 = LeggiNum(value); break;
				case "DXF_scala": DatiLavoro.DatiRotazioneDXF.scala = LeggiNum(value); break;
				case "DXF_rot": DatiLavoro.DatiRotazioneDXF.rot = LeggiNum(value); break;
				case "DXF_alfa": DatiLavoro.DatiRotazioneDXF.alfa = LeggiNum(value); break;
				case "DXF_beta": DatiLavoro.DatiRotazioneDXF.beta = LeggiNum(value); break;
				case "DXF_elxa": DatiLavoro.DatiRotazioneDXF.elxa = LeggiNum(value); break;
				case "DXF_elxb": DatiLavoro.DatiRotazioneDXF.elxb = LeggiNum(value); break;
				case "DXF_elxab": DatiLavoro.DatiRotazioneDXF.elxab = LeggiNum(value); break;
				case "DXF_TraslE": DatiLavoro.DatiRotazioneDXF.TraslazioneE = LeggiNum(value); break;
				case "DXF_TraslN": DatiLavoro.DatiRotazioneDXF.TraslazioneN = LeggiNum(value); break;
				case "DXF_Rotazione": DatiLavoro.DatiRotazioneDXF.Rotazione = LeggiNum(value); break;
				case "DXFPt":
					{
						int n = DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF;
						DatiLavoro.DatiRotazioneDXF.DatiRototDXF[n].Numero = Stringhe.TokenF(value, "§", 1);
						DatiLavoro.DatiRotazioneDXF.DatiRototDXF[n].Nome = Stringhe.TokenF(value, "§", 2);
						DatiLavoro.DatiRotazioneDXF.DatiRototDXF[n].EstLib = LeggiNum(Stringhe.TokenF(value, "§", 3));
						DatiLavoro.DatiRotazioneDXF.DatiRototDXF[n].NordLib = LeggiNum(Stringhe.TokenF(value, "§", 4));
						DatiLavoro.DatiRotazioneDXF.DatiRototDXF[n].EstCatast = LeggiNum(Stringhe.TokenF(value, "§", 5));
						DatiLavoro.DatiRotazioneDXF.DatiRototDXF[n].NordCatast = LeggiNum(Stringhe.TokenF(value, "§", 6));
						DatiLavoro.DatiRotazioneDXF.DatiRototDXF[n].Peso = LeggiNum(Stringhe.TokenF(value, "§", 7));
						DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF++;
						break;
					}
			}
		}

		/// <summary>
		/// Reads one libretto row. The separator is whichever of '|' and ',' comes first in the
		/// row: "S|1|…" splits on '|' and "S,1,…" splits on ','. A row with neither is skipped.
		/// </summary>
		private static void ImportaPunto(string Linea)
		{
			// Separatore: il primo fra '|' e ',' che compare nella riga (come FinLavImposta.AnalizzaFile)
			int ix = Linea.IndexOfAny(new char[] { '|', ',' });
			if (ix == -1) return;
			string Sep = Linea.Substring(ix, 1);

			// Numeric fields go through LeggiNum, so a missing or non-numeric value becomes 0.
			DatiLavoro.ListaPtAdd(
				Stringhe.TokenF(Linea, Sep, 1),
				Stringhe.TokenF(Linea, Sep, 2),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 3)),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 4)),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 5)),
				Stringhe.TokenF(Linea, Sep, 6),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 7)),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 8)),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 9)),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 10)),
				LeggiNum(Stringhe.TokenF(Linea, Sep, 11)),
				Stringhe.TokenF(Linea, Sep, 12));

			// The point just added by ListaPtAdd is taken to be at NumPtRil - 1; fields 13 to 20
			// are then set directly on it.
			int n = DatiLavoro.NumPtRil - 1;
			DatiLavoro.Libretto[n].Tipologia = Stringhe.TokenF(Linea, Sep, 13);
			DatiLavoro.Libretto[n].ORStLibera = Stringhe.TokenF(Linea, Sep, 14);
			DatiLavoro.Libretto[n].AngCampagna = LeggiNum(Stringhe.TokenF(Linea, Sep, 15));
			DatiLavoro.Libretto[n].Zenith = LeggiNum(Stringhe.TokenF(Linea, Sep, 16));
			DatiLavoro.Libretto[n].DistInclinata = LeggiNum(Stringhe.TokenF(Linea, Sep, 17));
			DatiLavoro.Libretto[n].DistRidotta = LeggiNum(Stringhe.TokenF(Linea, Sep, 18));
			DatiLavoro.Libretto[n].Origine = Stringhe.TokenF(Linea, Sep, 19);
			DatiLavoro.Libretto[n].melab = Stringhe.TokenF(Linea, Sep, 20);
		}

		// Campo mancante o non numerico: 0
		private static double LeggiNum(string s)
		{
			double d;
			// With InvariantCulture and NumberStyles.Float, a sign, '.', an exponent and
			// surrounding spaces are accepted, but not thousands separators. So "1,5" fails and
			// gives 0.
			if (double.TryParse(s, NumberStyles.Float, Inv, out d)) return d;
			return 0;
		}
		#endregion

		#region Caricamento e pulizia
		/// <summary>
		/// Carica il lavoro impostato (SettaggiGlobali.Lavoro) con il caricatore della finestra di
		/// lavoro, poi fa ciò che FinLavoro_Load fa dopo il caricamento: raster, DXF, estensione
		/// massima e ridisegno della mappa. Chi chiama ha già eliminato raster, DXF e libretto.
		/// </summary>
		public static void CaricaLavoroImpostato()
		{
			// Loading the file fills Raster.DirRaster and the DXF path, which the steps below use;
			// a raster or DXF whose file is missing is skipped.
			Finestre.FinWork.CaricaLavoroImpostato();

			//Apre raster
			if (File.Exists(Raster.DirRaster))
			{
				// The preview flag is set only when the raster load returns 0.
				if (Finestre.FinWork.CaricaAnteprimaRaster(Raster.DirRaster, false) == 0)
					Finestre.FinWork.PreviewRasterOK = true;
			}

			//Carica il DXF del lavoro
			if (File.Exists(DatiLavoro.DatiRotazioneDXF.Path))
			{
				CAD.Function.LoadDXF(DatiLavoro.DatiRotazioneDXF.Path);
				// The loaded flag is not read from the job file; it is set here after the DXF is
				// loaded, and calibration is applied only when the file marked the DXF as
				// calibrated.
				DatiLavoro.DatiRotazioneDXF.DXF_Caricato = true;
				if (DatiLavoro.DatiRotazioneDXF.DXF_Calibrato)
					CAD.Function.CalibrateDXF();
			}

			// Computes the extents of the whole drawing into the current zoom limits through ref,
			// before the scale value is reset and the window redrawn.
			CAD.Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst,
				ref SettaggiGlobali.ActualZoom.MaxEst,
				ref SettaggiGlobali.ActualZoom.MinNord,
				ref SettaggiGlobali.ActualZoom.MaxNord);
			SettaggiGlobali.RappDis = 0;

			Finestre.FinWork.Refresh();
		}

		/// <summary>
		/// Porta la memoria allo stato di lavoro vuoto, prima di creare o caricare un lavoro.
		/// </summary>
		public static void PuliziaVariabili()
		{
			// NumPtRil is reset explicitly after the libretto is cleared; the file row counters
			// are also zeroed, together with the note kept by this class.
			DatiLavoro.ResettaLibretto();
			DatiLavoro.NumPtRil = 0;
			DatiLavoro.ResettaDatiRototraslazione();
			DatiLavoro.CancellaDatiBaricentrica();
			DatiLavoro.NumeroRigheFile = 0;
			DatiLavoro.NumeroRigaAttuale = 0;
			NoteLavoro = "";
		}
		#endregion

		#region Ricerche
		/// <summary>
		/// Indice nel libretto del punto più vicino a (Est, Nord), se la distanza è minore di
		/// Tolleranza; altrimenti -1.
		/// </summary>
		public static int CercaPuntodaCoor(double Est, double Nord, double Tolleranza)
		{
			// The search starts from Tolleranza and keeps only strictly smaller distances. A point
			// exactly at the tolerance is not found, a tie keeps the lower index, and a tolerance
			// of 0 always gives -1. With points at 3 and 2 and tolerance 5, the index of the point
			// at 2 is returned.
			int Indice = -1;
			double DistanzaMin = Tolleranza;
			for (int i = 0; i < DatiLavoro.NumPtRil; i++)
			{
				double d = Distanza(Est, Nord, DatiLavoro.Libretto[i].EST_LOC, DatiLavoro.Libretto[i].NORD_LOC);
				if (d < DistanzaMin)
				{
					DistanzaMin = d;
					Indice = i;
				}
			}
			return Indice;
		}

		/// <summary>
		/// Coordinate del primo punto del libretto di nome Nome ("nome§codice" è ammesso). Se non
		/// c'è, i valori passati restano come sono.
		/// </summary>
		public static void CercaCoordaPunto(string Nome, ref double Est, ref double Nord, ref double Quota)
		{
			// The name is compared exactly, including case, with the text before the first '§';
			// the first matching point in libretto order wins.
			string Chiave = Stringhe.TokenF(Nome, "§", 1);
			for (int i = 0; i < DatiLavoro.NumPtRil; i++)
			{
				if (DatiLavoro.Libretto[i].Nome == Chiave)
				{
					Est = DatiLavoro.Libretto[i].EST_LOC;
					Nord = DatiLavoro.Libretto[i].NORD_LOC;
					Quota = DatiLavoro.Libretto[i].QUOTA_ASS;
					return;
				}
			}
		}

		/// <summary>
		/// Posizione a video del punto Token ("nome§codice") nell'area di disegno.
		/// </summary>
		public static Point CercaCoordaPunto(string Token, Rectangle AreaDis, double ZoomMinEst, double ZoomMinNord, double RapportoDisegno)
		{
			// An unknown name leaves the world point at (0,0). Screen x = Left + (Est - MinEst)·R
			// and y = Bottom - (Nord - MinNord)·R, so north goes up. With Left 10, Bottom 500,
			// minima 100 and 200, R 2 and the point (150, 260), the result is (110, 380). The int
			// cast truncates.
			double Est = 0, Nord = 0, Quota = 0;
			CercaCoordaPunto(Token, ref Est, ref Nord, ref Quota);
			return new Point(AreaDis.Left + (int)((Est - ZoomMinEst) * RapportoDisegno),
				AreaDis.Bottom + (int)(-(Nord - ZoomMinNord) * RapportoDisegno));
		}

		/// <summary>
		/// Aggancio sul DXF originale (non calibrato) per scegliere i punti di calibrazione:
		/// OsnapFine = punti, estremi delle linee e vertici delle polilinee; OsnapIntersezione =
		/// intersezioni fra linee/lati vicini al punto; OsnapMedio = punti medi di linee e lati.
		/// Restituisce true con il candidato più vicino entro Tolleranza.
		/// </summary>
		public static bool CercaPuntodaDaDXFOriginale(double Est, double Nord, double Tolleranza, bool OsnapFine, bool OsnapIntersezione, bool OsnapMedio, ref double X, ref double Y, ref double Z)
		{
			// Migliore starts at the tolerance and is shared by every snap kind, so the nearest
			// candidate overall wins, and an earlier candidate is kept on an exact tie.
			bool Trovato = false;
			double Migliore = Tolleranza;
			double rx = 0, ry = 0, rz = 0;
			int i;

			// Segmenti: linee e lati delle polilinee (vertici consecutivi con lo stesso indice di polilinea)
			System.Collections.ArrayList Segmenti = new System.Collections.ArrayList();
			for (i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFLineList.Count; i++)
			{
				string s = Convert.ToString(DatiLavoro.DatiRotazioneDXF.DXFLineList[i]);
				Segmenti.Add(new double[] { LeggiNum(Stringhe.TokenF(s, "|", 2)), LeggiNum(Stringhe.TokenF(s, "|", 3)), LeggiNum(Stringhe.TokenF(s, "|", 4)),
					LeggiNum(Stringhe.TokenF(s, "|", 5)), LeggiNum(Stringhe.TokenF(s, "|", 6)), LeggiNum(Stringhe.TokenF(s, "|", 7)) });
			}
			for (i = 1; i < DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Count; i++)
			{
				string s0 = Convert.ToString(DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i - 1]);
				string s1 = Convert.ToString(DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i]);
				if (Stringhe.TokenF(s0, "|", 7) != Stringhe.TokenF(s1, "|", 7)) continue;
				Segmenti.Add(new double[] { LeggiNum(Stringhe.TokenF(s0, "|", 2)), LeggiNum(Stringhe.TokenF(s0, "|", 3)), LeggiNum(Stringhe.TokenF(s0, "|", 4)),
					LeggiNum(Stringhe.TokenF(s1, "|", 2)), LeggiNum(Stringhe.TokenF(s1, "|", 3)), LeggiNum(Stringhe.TokenF(s1, "|", 4)) });
			}

			// End snapping tests DXF points and both ends of every segment; a vertex shared by two
			// sides is tested twice, which changes nothing since only a strictly closer candidate
			// replaces the best.
			if (OsnapFine)
			{
				for (i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFPointList.Count; i++)
				{
					string s = Convert.ToString(DatiLavoro.DatiRotazioneDXF.DXFPointList[i]);
					Candidato(Est, Nord, LeggiNum(Stringhe.TokenF(s, "|", 2)), LeggiNum(Stringhe.TokenF(s, "|", 3)), LeggiNum(Stringhe.TokenF(s, "|", 4)), ref Migliore, ref Trovato, ref rx, ref ry, ref rz);
				}
				for (i = 0; i < Segmenti.Count; i++)
				{
					double[] sg = (double[])Segmenti[i];
					Candidato(Est, Nord, sg[0], sg[1], sg[2], ref Migliore, ref Trovato, ref rx, ref ry, ref rz);
					Candidato(Est, Nord, sg[3], sg[4], sg[5], ref Migliore, ref Trovato, ref rx, ref ry, ref rz);
				}
			}

			if (OsnapMedio)
			{
				for (i = 0; i < Segmenti.Count; i++)
				{
					double[] sg = (double[])Segmenti[i];
					// The midpoint also averages Z, so a sloped segment gives the mean height of
					// its ends.
					Candidato(Est, Nord, (sg[0] + sg[3]) / 2, (sg[1] + sg[4]) / 2, (sg[2] + sg[5]) / 2, ref Migliore, ref Trovato, ref rx, ref ry, ref rz);
				}
			}

			if (OsnapIntersezione)
			{
				// Solo i segmenti che passano entro la tolleranza possono incrociarsi abbastanza vicino
				System.Collections.ArrayList Vicini = new System.Collections.ArrayList();
				for (i = 0; i < Segmenti.Count; i++)
				{
					double[] sg = (double[])Segmenti[i];
					// No candidate is lost by this filter: a crossing closer than the tolerance
					// lies on both segments, so each of them passes closer than the tolerance too.
					// Each pair i<j is then tested once.
					if (DistanzaDaSegmento(Est, Nord, sg) < Tolleranza) Vicini.Add(sg);
				}
				for (i = 0; i < Vicini.Count; i++)
				{
					for (int j = i + 1; j < Vicini.Count; j++)
					{
						double ix = 0, iy = 0;
						if (Intersezione((double[])Vicini[i], (double[])Vicini[j], ref ix, ref iy))
							Candidato(Est, Nord, ix, iy, 0, ref Migliore, ref Trovato, ref rx, ref ry, ref rz);
					}
				}
			}

			if (Trovato)
			{
				// X, Y and Z are written only when a candidate was found; otherwise the caller's
				// values stay as they were.
				X = rx;
				Y = ry;
				Z = rz;
			}
			return Trovato;
		}

		private static void Candidato(double Est, double Nord, double cx, double cy, double cz, ref double Migliore, ref bool Trovato, ref double rx, ref double ry, ref double rz)
		{
			double d = Distanza(Est, Nord, cx, cy);
			if (d < Migliore)
			{
				Migliore = d;
				Trovato = true;
				rx = cx;
				ry = cy;
				rz = cz;
			}
		}

		private static double Distanza(double x1, double y1, double x2, double y2)
		{
			// Plan distance only; Z plays no part in any of the searches.
			return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
		}

		/// <summary>
		/// Projects the point onto the segment with t clamped to [0,1]. For the segment
		/// (0,0)-(10,0) and the point (12,3), t=1.2 is clamped to 1, giving the distance to (10,0),
		/// about 3.606. A zero-length segment gives the distance to its start.
		/// </summary>
		private static double DistanzaDaSegmento(double px, double py, double[] sg)
		{
			double dx = sg[3] - sg[0];
			double dy = sg[4] - sg[1];
			double l2 = dx * dx + dy * dy;
			if (l2 == 0) return Distanza(px, py, sg[0], sg[1]);
			double t = ((px - sg[0]) * dx + (py - sg[1]) * dy) / l2;
			if (t < 0) t = 0;
			if (t > 1) t = 1;
			return Distanza(px, py, sg[0] + t * dx, sg[1] + t * dy);
		}

		// Punto d'incontro di due segmenti, se cade su entrambi
		private static bool Intersezione(double[] a, double[] b, ref double ix, ref double iy)
		{
			// Solves a0 + t·d1 = b0 + u·d2 with cross products; den = 0 means parallel or
			// collinear segments, which give no point. For a (0,0)-(2,2) and b (0,2)-(2,0): den =
			// -8, t = u = 0.5, so the point is (1,1). Ends touching (t or u equal to 0 or 1) also
			// count.
			double d1x = a[3] - a[0], d1y = a[4] - a[1];
			double d2x = b[3] - b[0], d2y = b[4] - b[1];
			double den = d1x * d2y - d1y * d2x;
			if (den == 0) return false;
			double t = ((b[0] - a[0]) * d2y - (b[1] - a[1]) * d2x) / den;
			double u = ((b[0] - a[0]) * d1y - (b[1] - a[1]) * d1x) / den;
			if (t < 0 || t > 1 || u < 0 || u > 1) return false;
			ix = a[0] + t * d1x;
			iy = a[1] + t * d1y;
			return true;
		}
		#endregion
	}
}
