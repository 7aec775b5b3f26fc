using welveVan.CAD;
using welveVan.EditorTesti;
using welveVan.Strumento;
using welveVan.Varie;
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace welveVan
{
	public partial class FinLavoro
	{
		/// <summary>
		/// Imposta Cmd Digitati
		/// </summary>
		public enum Comando
		{
            /// <summary>
            /// Values are explicit, so each member keeps its number if the list is reordered. Code
            /// that stores or compares these as ints depends on the numbers.
            /// </summary>
            Imposta = 0,
            Da_File = 1,
            Applica = 2,
            Attiva = 3,
            Esporta = 4,
            Importa = 5,
            Salva = 6,
            Annulla = 7,
            Carica = 8,
            Chiudi = 9,
            Edita = 10,
            Resetta = 11,                      
            Calibra = 12,
            Geometria = 13,
            Imp_Angoli = 14,
            Imp_Lettura = 15,
            Prosegui = 16,
            Sel_Punti = 17,
            St_Libera = 18,

            Grafica = 19,
            Elaborazione = 20,
            Directory = 21,

            Connessione = 22,
            Nuovo = 23,
            Duplica = 24,
            Indietro = 25,

            Tecnici = 26          
        }

        // Necessario alla multiselezione a schermo... 
		private struct Punto
		{
			public double X;
			public double Y;
		}

        /// <summary>
        /// As a struct, a PtRil read from a collection or array element copy is a copy. Changing
        /// its fields does not change the stored value.
        /// </summary>
        public struct PtRil
        {
            public string   Tipo;               // 'UKN' 'ZP' 'MS'
            //
            public string   Nota;
            public string   Info;
            //
            public double   Est;
            public double   Nord;
            public double   Quota;
            public double QEllissoide;
            public double HPrisma;
            public double HStaz;
            //
            public double DoubleTmp1;
            public double DoubleTmp2;
        }

        #region - CLASSE : PUNTO TOPOGRAFICO (stampa planimetrica) -
        /// <summary>
        /// Heights, quota and names are kept as text. BT_Anteprima assigns the textbox content
        /// directly, so the value prints as typed. Defaults are empty strings, not null.
        /// </summary>
        public class PuntoTopografico
		{
			public double Est = 0;
			public double Nord = 0;
			public string NomeStazione = "";
			public string HStazione = "";
			public string NomePunto = "";
			public string QuotaPunto = "";
			public string HPrisma = "";
			public string Nota = "";
		}
		#endregion

		#region - CLASSE : PUNTI NUOVI (creazione) -
		// ### CAD  * : CLASSE - CREAZIONE NUOVI PUNTI
		public class DatiCreazioneNuoviPunti
		{
			/// <summary>
			/// Every member is static, so there is one set of creation points for the whole
			/// application. ResetDatiClasse clears it between creations.
			/// </summary>
			public static bool PT1_Disegna = false;
			public static string PT1_Nome = "";
			public static double PT1_X = 0;
			public static double PT1_Y = 0;
			public static double PT1_Z = 0;

			public static bool PT2_Disegna = false;
			public static string PT2_Nome = "";
			public static double PT2_X = 0;
			public static double PT2_Y = 0;
			public static double PT2_Z = 0;

			public static bool PT3_Disegna = false;
			public static string PT3_Nome = "";
			public static double PT3_X = 0;
			public static double PT3_Y = 0;
			public static double PT3_Z = 0;

			public static bool PT4_Disegna = false;
			public static string PT4_Nome = "";
			public static double PT4_X = 0;
			public static double PT4_Y = 0;
			public static double PT4_Z = 0;
			//
			public static bool PT_new_Disegna = false;
			public static double PT_new_X = 0;
			public static double PT_new_Y = 0;
			public static double PT_new_Z = 0;

			// PUNTO CALIBRAZIONE
			public static bool PT_new2_Disegna = false;
			public static double PT_new2_X = 0;
			public static double PT_new2_Y = 0;
			public static double PT_new2_Z = 0;

            /// <summary>
            /// Map to screen: x = Left + (E - MinEst) * RappDis and y = Bottom - (N - MinNord) *
            /// RappDis, because screen y grows downward. E.g. MinEst 100, RappDis 2, E 150, Left 0
            /// gives x 100; MinNord 100, N 130, Bottom 300 gives y 240. The int cast truncates.
            /// </summary>
            public static void DisegnaPuntiInMappa(Rectangle AreaDis, Graphics g, Boolean AgganciaAlPrecedente)
            {
                #region - Punto n° 1 della creazione - # CAD
                //.............................................................................
                //  SPALLA 1 = PUNTO 1 : PRIMO PUNTO
                if (DatiCreazioneNuoviPunti.PT1_Disegna == true)
                {
                    Varie.Grafica.MarcaPunto(Varie.Grafica.Bru_Azzurrino, Varie.Grafica.Pen_Nero, DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, AreaDis, g);
                }
                #endregion

                #region - Punto n° 2 della creazione - # CAD
                //.............................................................................
                //  SPALLA 2 = PUNTO 2 : SECONDO PUNTO
                if (DatiCreazioneNuoviPunti.PT2_Disegna == true)
                {
                    // Each segment starts at the previous point's coordinates even when that
                    // point's flag is false. Lines 2 and 4 always connect; line 3 connects only
                    // when AgganciaAlPrecedente is true. PT_new2 is never drawn here.
                    Varie.Grafica.MarcaPunto(Varie.Grafica.Bru_Azzurrino, Varie.Grafica.Pen_Nero, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y, AreaDis, g);
                    Varie.Grafica.XLinea(Varie.Grafica.Pen_Nero, null, AreaDis.Left + (int)((DatiCreazioneNuoviPunti.PT1_X - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis), AreaDis.Bottom + (int)((-(DatiCreazioneNuoviPunti.PT1_Y - SettaggiGlobali.ActualZoom.MinNord))* SettaggiGlobali.RappDis), AreaDis.Left + (int)((DatiCreazioneNuoviPunti.PT2_X - SettaggiGlobali.ActualZoom.MinEst)* SettaggiGlobali.RappDis), AreaDis.Bottom + (int)((-(DatiCreazioneNuoviPunti.PT2_Y - SettaggiGlobali.ActualZoom.MinNord))* SettaggiGlobali.RappDis), g, AreaDis, 1);
                }
                #endregion

                #region - Punto n° 3 della creazione - # CAD
                //.............................................................................
                //  SPALLA 3 = PUNTO 3 : TERZO PUNTO
                if (DatiCreazioneNuoviPunti.PT3_Disegna == true)
                {
                    Varie.Grafica.MarcaPunto(Varie.Grafica.Bru_Azzurrino, Varie.Grafica.Pen_Nero, DatiCreazioneNuoviPunti.PT3_X, DatiCreazioneNuoviPunti.PT3_Y, AreaDis, g);
                    if (AgganciaAlPrecedente == true)
                    Varie.Grafica.XLinea(Varie.Grafica.Pen_Nero, null, AreaDis.Left + (int)((DatiCreazioneNuoviPunti.PT2_X - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis), AreaDis.Bottom + (int)((-(DatiCreazioneNuoviPunti.PT2_Y - SettaggiGlobali.ActualZoom.MinNord))* SettaggiGlobali.RappDis), AreaDis.Left + (int)((DatiCreazioneNuoviPunti.PT3_X - SettaggiGlobali.ActualZoom.MinEst)* SettaggiGlobali.RappDis), AreaDis.Bottom + (int)((-(DatiCreazioneNuoviPunti.PT3_Y - SettaggiGlobali.ActualZoom.MinNord))* SettaggiGlobali.RappDis), g, AreaDis, 1);
                }
                #endregion

                #region - Punto n° 4 della creazione - # CAD
                //.............................................................................
                //  SPALLA 4 = PUNTO 4 : QUARTO PUNTO
                if (DatiCreazioneNuoviPunti.PT4_Disegna == true)
                {
                    Varie.Grafica.MarcaPunto(Varie.Grafica.Bru_Azzurrino, Varie.Grafica.Pen_Nero, DatiCreazioneNuoviPunti.PT4_X, DatiCreazioneNuoviPunti.PT4_Y, AreaDis, g);
                    Varie.Grafica.XLinea(Varie.Grafica.Pen_Nero, null, AreaDis.Left + (int)((DatiCreazioneNuoviPunti.PT3_X - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis), AreaDis.Bottom + (int)((-(DatiCreazioneNuoviPunti.PT3_Y - SettaggiGlobali.ActualZoom.MinNord))* SettaggiGlobali.RappDis), AreaDis.Left + (int)((DatiCreazioneNuoviPunti.PT4_X - SettaggiGlobali.ActualZoom.MinEst)* SettaggiGlobali.RappDis), AreaDis.Bottom + (int)((-(DatiCreazioneNuoviPunti.PT4_Y - SettaggiGlobali.ActualZoom.MinNord))* SettaggiGlobali.RappDis), g, AreaDis, 1);
                }
                #endregion

                #region - Punto n° da creare - # CAD
                //.............................................................................
                //  SPALLA 4 = PUNTO 5 : PUNTO DA CREARE
                if (DatiCreazioneNuoviPunti.PT_new_Disegna == true)
                {
                    Varie.Grafica.MarcaNuovoPunto(DatiCreazioneNuoviPunti.PT_new_X, DatiCreazioneNuoviPunti.PT_new_Y, AreaDis, g);           
                }
                #endregion

                // The area size is recorded after drawing, for use outside this method.
                DatiApplicazione.AreaDis_Height = AreaDis.Height; DatiApplicazione.AreaDis_Width = AreaDis.Width;
            }
            /// <summary>
            /// Draws a 7×7 px X centred on (X, Y) on FinWork's Graphics, so FinWork must exist.
            /// </summary>
            private static void DisegnaPunto(int X, int Y)
            {
                Varie.Grafica.XLinea(Varie.Grafica.Pen_BluIcone, null, X - 3, Y - 3, X + 3, Y + 3, Finestre.FinWork.g, SettaggiGlobali.AreaDisegno, 0);
                Varie.Grafica.XLinea(Varie.Grafica.Pen_BluIcone, null, X - 3, Y + 3, X + 3, Y - 3, Finestre.FinWork.g, SettaggiGlobali.AreaDisegno, 0);
            }

            /// <summary>
            /// This mirrors the field list above. A field added there must also be reset here.
            /// </summary>
            public static void ResetDatiClasse()
            {
                DatiCreazioneNuoviPunti.PT1_Disegna = false;
                DatiCreazioneNuoviPunti.PT1_Nome = "";
                DatiCreazioneNuoviPunti.PT1_X = 0;
                DatiCreazioneNuoviPunti.PT1_Y = 0;
                DatiCreazioneNuoviPunti.PT1_Z = 0;
                DatiCreazioneNuoviPunti.PT2_Disegna = false;
                DatiCreazioneNuoviPunti.PT2_Nome = "";
                DatiCreazioneNuoviPunti.PT2_X = 0;
                DatiCreazioneNuoviPunti.PT2_Y = 0;
                DatiCreazioneNuoviPunti.PT2_Z = 0;
                DatiCreazioneNuoviPunti.PT3_Disegna = false;
                DatiCreazioneNuoviPunti.PT3_Nome = "";
                DatiCreazioneNuoviPunti.PT3_X = 0;
                DatiCreazioneNuoviPunti.PT3_Y = 0;
                DatiCreazioneNuoviPunti.PT3_Z = 0;
                DatiCreazioneNuoviPunti.PT4_Disegna = false;
                DatiCreazioneNuoviPunti.PT4_Nome = "";
                DatiCreazioneNuoviPunti.PT4_X = 0;
                DatiCreazioneNuoviPunti.PT4_Y = 0;
                DatiCreazioneNuoviPunti.PT4_Z = 0;
                //
                DatiCreazioneNuoviPunti.PT_new_Disegna = false;
                DatiCreazioneNuoviPunti.PT_new_X = 0;
                DatiCreazioneNuoviPunti.PT_new_Y = 0;
                DatiCreazioneNuoviPunti.PT_new_Z = 0;
                // 2
                DatiCreazioneNuoviPunti.PT_new2_Disegna = false;
                DatiCreazioneNuoviPunti.PT_new2_X = 0;
                DatiCreazioneNuoviPunti.PT_new2_Y = 0;
                DatiCreazioneNuoviPunti.PT_new2_Z = 0;
            }
		}
		#endregion

        public static int Riga = 60;
        public static int Margine = 10;

		#region - APERTURA A TERRA -
		public static double AperturaTerra_Est = 0;
		public static double AperturaTerra_Nord = 0;
		public static double AperturaTerra_Quota = 0;
		public static double AperturaTerra_Orientamento = 0;
        public static double AperturaTerra_Hstaz = 0;
		public static int AperturaTerra_Tracciamento = -1;
		#endregion

		public static string Stringa = "";
		public static double scostam = 0;
		
		/// <summary>
		/// Array di Array che raccolgono le tipologie di punti per stazione libera
		/// </summary>
		public static ArrayList DatiStazioneLibera = new ArrayList();

		#region DEFINIZIONE CLASSI DI FORMATO NUMERICO
		/// <summary>
		/// Inside FinLavoro this nested type hides System.Globalization.NumberFormatInfo for
		/// unqualified use. GetFormat returns null, so a formatter given this provider falls back
		/// to the current culture.
		/// </summary>
		public sealed class NumberFormatInfo : ICloneable, IFormatProvider
		{
			public Object Clone()
			{
				return null;
			}

			public Object GetFormat(Type formatType)
			{
				return null;
			}
		}
		#endregion

        // Variabili Grafiche di Ausilio al disegno dei punti di calibrazione
        public static double[] PuntiPerInterrogazioneAngoli = new double[9];
        public static bool UtenteAvvisato = false; 

		/// <summary>
		/// Stake-out: the ground orientation opens first and starts Tracciamento on confirm.
		/// </summary>
		private void MI_Elabora_Tracciamento_Click(object sender, System.EventArgs e)
		{
			label64_Click(sender, e);
		}
	}
}
