using System.Windows.Forms;

namespace welveVan
{
	public class Protezione
	{
		public static short Demo = 1;
		public static long  CodAttiva = 0;
		public static long  SavedCodAttiva = 0;
		public static long  SerNumDevice = 0;
		public static int MaxPointLoad = 15;
		public    Protezione() {}
		//
		public static void LicenzaValida(int Mess)
		{
			// Demo is reset to 1 on every call, so only a matching saved code clears it.
			Demo = 1;
			SerNumDevice = TrovaSerNum();
			CodAttiva = TrovaCod();
			//
			if (SavedCodAttiva == CodAttiva) Demo = 0;
			//
			if ((Demo == 1) && (Mess == 1))
			{
				// The flag is raised only when the caller passes Mess == 1.
				DatiApplicazione.ProtezioneDemo = true;
			}
		}
		// .......................................................
		private static long TrovaCod()
		{
			return ((SerNumDevice + 1152940) * 2 - 5013);
		}
		// .......................................................
		public static long TrovaSerNum()
		{
			// Returns 0 when neither lookup finds an identifier.
			string strTmp = "";
            // Metodo per trovare il Device Id fisso
            if (DeviceID.DeviceID_Load(ref strTmp) == false)
            {
                // Metodo per trovare il Device Id fisso
                if (DeviceID.SerNumFileFind(ref strTmp) == false)
                {
                    return 0;
                }
            }
			long SerNum = 201797;	// Numero Casuale
			for (int i=0;i < strTmp.Length;i++)
			{
				// Weighted sum of character codes. E.g. "AB" gives 201797 + 11*65 + 12*66 =
				// 203304. An empty identifier gives 201797.
				SerNum = SerNum + (i+11) * (int)strTmp[i];
			}
			return SerNum;
		}
		// .......................................................
		public static void InserisciDati()
		{
			// Any previous dialog is disposed before a new one is shown modally.
			if (Finestre.FinProtezione != null) Finestre.FinProtezione.Dispose();
			Finestre.FinProtezione = new welveVan.Attiva.pf_AttivaProdotto();
			Finestre.FinProtezione.ShowDialog();
		}
	}
}
