using welveVan.Strumento;
using welveVan.Topografia;
using welveVan.Varie;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan
{
    public partial class FinLavoro : Form
    {
        #region Georiferimento immagine BMP

        /// <summary>
        /// Loads a MOS mosaic file, collects the control points of the first image and fits a
        /// weighted four-parameter similarity transform (scale, rotation, two shifts) between the
        /// two coordinate sets. It shows the parameters and sets RBRaster_Fai only if the user
        /// confirms.
        /// </summary>
        private void GeoriferitoBMP_Click(object sender, EventArgs e)
        {
            string NomeJDB;
            string PercRilevoTot;
            string IntestazioneRilievo = "";
            string Lin_letta = "";
            string VersioneMOS = "";
            string ProgrammaMOS = "";
            string MOSImgName = "";
            int MOSImageCount = 0;

            if (Finestre.ApriFile != null)
                Finestre.ApriFile.Dispose();


            Finestre.ApriFile = new OpenFile();
            Finestre.ApriFile.OnlyFolder = false;
            Finestre.ApriFile.StartDir = SettaggiGlobali.DirImgRaster;
            Finestre.ApriFile.FiltroEstensione = Trd.Trad("MOS file mosaico" + "£" + "MOS mosaic file");
            Finestre.ApriFile.ShowDialog();
            NomeJDB = Finestre.ApriFile.Percorso + "\\" + Finestre.ApriFile.NomeFile;
            PercRilevoTot = Finestre.ApriFile.Percorso + "\\";
            Finestre.ApriFile.Dispose();

            // Nothing is read unless the chosen path names an existing file.
            if (NomeJDB == "" | !System.IO.File.Exists(NomeJDB))
                return;

            System.IO.StreamReader SR = new System.IO.StreamReader(NomeJDB, System.Text.Encoding.Default);

            // The count is reset so a new load overwrites the slots from an earlier one. It is the
            // next free slot while reading and the number of accepted points afterwards; all later
            // loops stop at it, so older entries past it are ignored.
            DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster = 0;

            //Leggo il file dalla prima all'ultima linea
            while ((Lin_letta = SR.ReadLine()) != null)
            {
                // A "[...]" line switches the section, and every following key line belongs to the
                // last header seen. Lines before the first header are ignored.
                if (Lin_letta.StartsWith("[") == true)
                {
                    IntestazioneRilievo = Lin_letta;
                }
                else
                {

                    if (IntestazioneRilievo == "[HEADER]")
                    {
                        #region "Intestazione"
                        if (Lin_letta.StartsWith("Version") == true)
                        { //Leggo la versione
                            // Offset 8 skips "Version" (7 characters) plus the separator, so
                            // "Version=2.1" gives "2.1". A line shorter than 8 characters throws
                            // here.
                            VersioneMOS = Lin_letta.Substring(8, Lin_letta.Length - 8);
                        }
                        else if (Lin_letta.StartsWith("Program") == true)
                        {
                            // Same offset as above: "Program" is 7 characters plus the separator.
                            ProgrammaMOS = Lin_letta.Substring(8, Lin_letta.Length - 8);
                        }
                        else if (Lin_letta.StartsWith("ImageCount") == true)
                        {
                            // "ImageCount" is 10 characters plus the separator, hence 11. A
                            // non-numeric value throws.
                            MOSImageCount = Convert.ToInt32(Lin_letta.Substring(11, Lin_letta.Length - 11));

                            if (MOSImageCount > 1)
                            {
                                MessageBox.Show(Trd.Trad("Nel file mosaico sono state trovate informazioni per più di un'immagine: verrà caricata solo la prima£In the mosaic file were found information for more than an image: will load only the first one"), Trd.Trad("ATTENZIONE£CAUTION"));
                            }
                        }
                        #endregion
                    }
                    // Only the [IMG1] section is read; other image sections are skipped, matching
                    // the warning above.
                    if (IntestazioneRilievo == "[IMG1]")
                    {
                        #region "Dati immagine corrente"



                        if (Lin_letta.StartsWith("ImgName") == true)
                        {
                            // "ImgName" is 7 characters plus the separator, hence 8.
                            MOSImgName = Lin_letta.Substring(8, Lin_letta.Length - 8);

                            // A non-BMP name clears MOSImgName and leaves the whole read loop, so
                            // later lines are not read and the calculation below is skipped.
                            if (MOSImgName.ToUpper().EndsWith(".BMP") == false)
                            {
                                MessageBox.Show(Trd.Trad("Il programma carica immagini BMP monocromatiche£The program loads monochrome BMP images"));
                                MOSImgName = "";
                                break;
                            }
                        }
                        else if (Lin_letta.StartsWith("PNTCALN") == true)
                        { // "NomePunto§EstLib§NordLib§EstCatast§NordCatast§Peso"
                            // Keeps only the text after "=". Fields are then counted from 1 in the
                            // order given in the comment above.
                            Lin_letta = Stringhe.TokenF(Lin_letta, "=", 2);

                            // A point is accepted only if all four coordinates are non-zero, so a
                            // point with a coordinate of exactly 0 is dropped. Non-numeric fields
                            // throw.
                            if (Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 2)) != 0 && Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 3)) != 0
                                && Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 4)) != 0 && Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 5)) != 0)
                            {

                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Nome = Stringhe.TokenF(Lin_letta, "§", 1);
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstLib = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 2));
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordLib = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 3));
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstCatast = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 4));
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordCatast = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 5));
                                // A weight of zero or less, e.g. "...§0", is replaced by 1, so
                                // every stored weight is positive.
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Peso = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 6)) > 0 ? Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 6)) : 1;
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordCalc = 0;
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstCalc = 0;
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Scarto = 0;
                                DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster++;
                            }
                        }
                        else if (Lin_letta.StartsWith("PNTCALPAR") == true)
                        { // "NomePunto§EstLib§NordLib§EstCatast§NordCatast§Peso"

                            Lin_letta = Stringhe.TokenF(Lin_letta, "=", 2);

                            if (Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 2)) != 0 && Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 3)) != 0
                                && Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 4)) != 0 && Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 5)) != 0)
                            {

                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Nome = Stringhe.TokenF(Lin_letta, "§", 1);
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstLib = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 2));
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordLib = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 3));
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstCatast = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 4));
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordCatast = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 5));
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Peso = Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 6)) > 0 ? Convert.ToDouble(Stringhe.TokenF(Lin_letta, "§", 6)) : 1;
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordCalc = 0;
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstCalc = 0;
                                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Scarto = 0;
                                DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster++;
                            }

                        }
                        #endregion

                    }
                }
            }

            SR.Close();

            // The transform is computed only when a BMP image name was read.
            if (MOSImgName != "")
            {
                Raster.DirRaster = PercRilevoTot + MOSImgName;
                // Clearing the flag marks the header of the new raster as not yet read.
                Grafica.LettoHeaderBMP = false;

                double Somma_EstCat = 0;
                double Somma_NordCat = 0;
                double Somma_EstLib = 0;
                double Somma_NordLib = 0;
                double pt;
                double Sommap = 0;
                double CoG_EstLib;
                double CoG_NordLib;
                double CoG_EstCat;
                double CoG_NordCat;
                double p_E_Cat_Eq;
                double p_N_Cat_Eq;
                double p_E_Lib_Eq;
                double p_N_Lib_Eq;
                double SommePXP = 0;
                double SommePY1 = 0;
                double SommepX1P = 0;
                double SommepY1P = 0;
                double SommePXYP = 0;
                double SommePYXP = 0;
                double SecondaParte;
                double ErrTotN;
                double ErrTotE;
                double c;
                double d;

                string aatext;


                // Calcolo le quote ponderate
                for (int i = 0; i < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; i++)
                {
                    pt = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Peso;
                    Somma_EstCat += DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstCatast * pt;
                    Somma_NordCat += DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordCatast * pt;
                    Somma_EstLib += DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstLib * pt;
                    Somma_NordLib += DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordLib * pt;
                    Sommap += pt;
                }

                // Calcolo i baricentri
                CoG_EstLib = Matematica.dividi(Somma_EstCat, Sommap, 0d);
                CoG_NordLib = Matematica.dividi(Somma_NordCat, Sommap, 0d);
                CoG_EstCat = Matematica.dividi(Somma_EstLib, Sommap, 0d);
                CoG_NordCat = Matematica.dividi(Somma_NordLib, Sommap, 0d);

                // The coordinates are reduced to their centroids so the shift drops out and only
                // scale and rotation remain in the sums.
                for (int i = 0; i < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; i++)
                {
                    pt = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Peso;
                    p_N_Cat_Eq = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordCatast - CoG_NordLib;
                    p_E_Cat_Eq = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstCatast - CoG_EstLib;
                    p_N_Lib_Eq = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordLib - CoG_NordCat;
                    p_E_Lib_Eq = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstLib - CoG_EstCat;

                    double PNxPE = p_N_Cat_Eq * p_N_Lib_Eq * pt;
                    double PExPE = p_E_Cat_Eq * p_E_Lib_Eq * pt;
                    double PNxPN = p_N_Lib_Eq * p_N_Lib_Eq * pt;
                    double PExPn = p_E_Lib_Eq * p_E_Lib_Eq * pt;
                    double PNxPn = p_N_Cat_Eq * p_E_Lib_Eq * pt;
                    double PEXPN = p_E_Cat_Eq * p_N_Lib_Eq * pt;

                    SommePXP += PNxPE;
                    SommePY1 += PExPE;
                    SommepX1P += PNxPN;
                    SommepY1P += PExPn;
                    SommePXYP += PNxPn;
                    SommePYXP += PEXPN;
                }

                // Calcolo dei parametri di trasformazione
                // e = (NxP + Exp)/(xP + yp)
                // l = (PxY - Pyx)/(xP + yP)
                DatiLavoro.DatiRotazioneRaster.elxa = Matematica.dividi(SommePXP + SommePY1, SommepX1P + SommepY1P, 0);
                DatiLavoro.DatiRotazioneRaster.elxb = Matematica.dividi(SommePXYP - SommePYXP, SommepX1P + SommepY1P, 0);

                // With one point or none, every centred coordinate is 0, so both terms are 0; this
                // is why the message asks for at least 2 points.
                if (DatiLavoro.DatiRotazioneRaster.elxa == 0 & DatiLavoro.DatiRotazioneRaster.elxb == 0)
                {
                    MessageBox.Show(Trd.Trad("Attenzione!!" + "\n Impossibile effettuare il calcolo" + "\n\nVerificare che i punti noti siano almeno 2 e che il peso attribuito sia esatto" + "£" + 
                                             "Caution!!" + "\n Unable to compute" + "\n\nVerify that data points are at least 2 and that the weight given is correct"), DatiApplicazione.Titolo);
                    return; 
                }

                // With SecondaParte at 0 the divisor below is 1, so alfa and beta equal elxa and
                // elxb.
                DatiLavoro.DatiRotazioneRaster.elxab = Math.Sqrt(Math.Pow(DatiLavoro.DatiRotazioneRaster.elxa, 2) + Math.Pow(DatiLavoro.DatiRotazioneRaster.elxb, 2));
                SecondaParte = 0;
                DatiLavoro.DatiRotazioneRaster.alfa = DatiLavoro.DatiRotazioneRaster.elxa / Math.Pow(DatiLavoro.DatiRotazioneRaster.elxab, SecondaParte);
                DatiLavoro.DatiRotazioneRaster.beta = DatiLavoro.DatiRotazioneRaster.elxb / Math.Pow(DatiLavoro.DatiRotazioneRaster.elxab, SecondaParte);
                // Scale is the modulus of (alfa, beta), e.g. 0.6 and 0.8 give 1.0.
                DatiLavoro.DatiRotazioneRaster.scala = Math.Sqrt(Math.Pow(DatiLavoro.DatiRotazioneRaster.alfa, 2) + Math.Pow(DatiLavoro.DatiRotazioneRaster.beta, 2));
                // The shifts follow from the centroids, so the centroid of one set maps exactly
                // onto the centroid of the other.
                DatiLavoro.DatiRotazioneRaster.n0 = CoG_NordLib - (DatiLavoro.DatiRotazioneRaster.alfa * CoG_NordCat) - (DatiLavoro.DatiRotazioneRaster.beta * CoG_EstCat);
                DatiLavoro.DatiRotazioneRaster.e0 = CoG_EstLib + (DatiLavoro.DatiRotazioneRaster.beta * CoG_NordCat) - (DatiLavoro.DatiRotazioneRaster.alfa * CoG_EstCat);
                // The factor 200/π converts radians to gon (400 per turn); for example, π/2 gives
                // 400 - 100 = 300 g.
                DatiLavoro.DatiRotazioneRaster.rot = 400 - (Solutore.Cal_Azip(0, 0, DatiLavoro.DatiRotazioneRaster.beta, DatiLavoro.DatiRotazioneRaster.alfa)) * 200 / Math.PI;

                ErrTotN = 0;
                ErrTotE = 0;
                // The centroids are rounded to 3 decimals through a text round trip, so the
                // residuals are taken from the same values shown to the user.
                CoG_EstCat = Stringhe.fval(string.Format("{0:F3}", CoG_EstCat).Trim());
                CoG_NordCat = Stringhe.fval(string.Format("{0:F3}", CoG_NordCat).Trim());
                CoG_EstLib = Stringhe.fval(string.Format("{0:F3}", CoG_EstLib).Trim());
                CoG_NordLib = Stringhe.fval(string.Format("{0:F3}", CoG_NordLib).Trim());


                for (int i = 0; i < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; i++)
                {

                    // Residual per point: the transformed centred image coordinate minus the
                    // centred map coordinate, as in the fit above (CoG_*Cat holds the centroid of
                    // the *Lib values and CoG_*Lib that of the *Catast values). d is the east
                    // component and c the north component.
                    d = ((DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstLib - CoG_EstCat) * DatiLavoro.DatiRotazioneRaster.alfa) - ((DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordLib - CoG_NordCat) * DatiLavoro.DatiRotazioneRaster.beta) - (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstCatast - CoG_EstLib);
                    c = ((DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordLib - CoG_NordCat) * DatiLavoro.DatiRotazioneRaster.alfa) + ((DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstLib - CoG_EstCat) * DatiLavoro.DatiRotazioneRaster.beta) - (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordCatast - CoG_NordLib);


                    ErrTotN += d;
                    ErrTotE += c;

                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].ScartoN = Math.Abs(c);
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].ScartoE = Math.Abs(d);
                    // Total residual, e.g. c = 0.003 and d = 0.004 give 0.005.
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Scarto = Math.Sqrt((c * c) + (d * d));
                }

                aatext = "";
                aatext = string.Format(Trd.Trad("Var. di scala: 1:{0:F5}\nRotazione assi:\n{1:F4} g.\nNord di origine: {2:F3}\nEst di origine: {3:F3}\nProcedere?" + "£" + 
                                                "Scale Dev: 1:{0:F5}\nRotation axis:\n{1:F4} g.\nNorth of origin: {2:F3}\nEast of origin: {3:F3}\nProceed?"), DatiLavoro.DatiRotazioneRaster.scala, DatiLavoro.DatiRotazioneRaster.rot, DatiLavoro.DatiRotazioneRaster.n0, DatiLavoro.DatiRotazioneRaster.e0);
                // On Yes the transform is enabled. On No the per-point residuals are cleared and
                // the flag is reset, while the fitted parameters stay stored.
                if (MessageBox.Show(aatext, Trd.Trad("Rototraslazione immagine raster" + "£" + "Raster map rototranslation"), MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    DatiLavoro.DatiRotazioneRaster.RBRaster_Fai = true;
                }
                else
                {

                    for (int i = 0; i < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; i++)
                    {
                        DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordCalc = 0;
                        DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstCalc = 0;
                        DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Scarto = 0;
                        DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].ScartoE = 0;
                        DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].ScartoN = 0;

                    }
                    DatiLavoro.DatiRotazioneRaster.RBRaster_Fai = false;
                }
            }
            else
            {
            }
        }

        #endregion

        /// <summary>
        /// Each tick writes the same fixed five-byte request to the port; the length passed must
        /// match the array.
        /// </summary>
        private void Tmr_Topcon_GTS220_Tick(object sender, EventArgs e)
        {
            byte[] TmpRequest = new byte[5];
            TmpRequest[0] = Convert.ToByte(67);
            TmpRequest[1] = Convert.ToByte(48);
            TmpRequest[2] = Convert.ToByte(54);
            TmpRequest[3] = Convert.ToByte(55);
            TmpRequest[4] = Convert.ToByte(3);
            PFCommConf.ThreadWritePortProc(ref TmpRequest, 5, false);
        }

        /// <summary>
        /// Extends segment PT1-PT2 by the typed length. Option A extends past PT1, option B past
        /// PT2. If neither option is checked, both points stay at 0.
        /// </summary>
        private void BT_ConfermaAllungamentoNP_Click(object sender, EventArgs e)
        {
            double AllungaFattore = 0;
            try
            {
                AllungaFattore = Convert.ToDouble(TB_NP_Allungamento.Text);
            }
            catch
            {
                MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile effettuare il calcolo: verificare il fattore di allungamento e riprovare (155)" + "£" + "Caution!\n\nImpossible to calculate : check the elongation factor and try again (155)"), Trd.Trad("Calcolo nuovi punti" + "£" + "Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            double p1x = 0;
            double p1y = 0;
            double p1z = 0;
            double p2x = 0;
            double p2y = 0;
            double p2z = 0;

            //Punti da allungare
            if (RB_NP_Allungamento_A.Checked)
            {
                p1x = FinLavoro.DatiCreazioneNuoviPunti.PT2_X;
                p1y = FinLavoro.DatiCreazioneNuoviPunti.PT2_Y;
                p1z = FinLavoro.DatiCreazioneNuoviPunti.PT2_Z;
                p2x = FinLavoro.DatiCreazioneNuoviPunti.PT1_X;
                p2y = FinLavoro.DatiCreazioneNuoviPunti.PT1_Y;
                p2z = FinLavoro.DatiCreazioneNuoviPunti.PT1_Z;
            }
            else if (RB_NP_Allungamento_B.Checked)
            {
                p1x = FinLavoro.DatiCreazioneNuoviPunti.PT1_X;
                p1y = FinLavoro.DatiCreazioneNuoviPunti.PT1_Y;
                p1z = FinLavoro.DatiCreazioneNuoviPunti.PT1_Z;
                p2x = FinLavoro.DatiCreazioneNuoviPunti.PT2_X;
                p2y = FinLavoro.DatiCreazioneNuoviPunti.PT2_Y;
                p2z = FinLavoro.DatiCreazioneNuoviPunti.PT2_Z;
            }



            //Dati richiesti
            double xa = 0;
            // Height difference between the two chosen points; its sign is used below to choose
            // the direction of the new height.
            double DistanzaQuote = p1z - p2z;
            // A plan length is measured against the horizontal distance, a slope length against the
            // 3D one.
            double DistanzaOrizz = RB_NP_Allungamento_Plan.Checked ? Solutore.Distanza2D(FinLavoro.DatiCreazioneNuoviPunti.PT1_X, FinLavoro.DatiCreazioneNuoviPunti.PT1_Y, FinLavoro.DatiCreazioneNuoviPunti.PT2_X, FinLavoro.DatiCreazioneNuoviPunti.PT2_Y)
                : Solutore.Distanza3D(FinLavoro.DatiCreazioneNuoviPunti.PT1_X, FinLavoro.DatiCreazioneNuoviPunti.PT1_Y, FinLavoro.DatiCreazioneNuoviPunti.PT1_Z, FinLavoro.DatiCreazioneNuoviPunti.PT2_X, FinLavoro.DatiCreazioneNuoviPunti.PT2_Y, FinLavoro.DatiCreazioneNuoviPunti.PT2_Z);
            // The height change scales with the length, e.g. a difference of 2 over a distance of
            // 10, extended by 5, gives 1. If PT1 and PT2 coincide the distance is 0 and the result
            // is not finite.
            double xb = DistanzaQuote * AllungaFattore / DistanzaOrizz;

            if (RB_NP_Allungamento_Plan.Checked)
            {
                // In plan mode the typed length is the horizontal length.
                xa = AllungaFattore;
            }
            else if (RB_NP_Allungamento_Altim.Checked)
            {
                // In height mode the typed length is the slope length, so the horizontal part is
                // sqrt(L² - xb²), e.g. 5 and 3 give 4. If xb is larger than L the result is NaN.
                xa = Math.Sqrt(Math.Pow(AllungaFattore, 2) - Math.Pow(xb, 2));
            }


            //Calcolo del nuovo punto NM
            double ang = Solutore.TrovaAngolo(p1x, p1y, p2x, p2y);
            FinLavoro.DatiCreazioneNuoviPunti.PT_new_Disegna = true;
            // The new point lies xa from p2 along the angle ang.
            FinLavoro.DatiCreazioneNuoviPunti.PT_new_X = p2x + (xa * Math.Cos(ang));
            FinLavoro.DatiCreazioneNuoviPunti.PT_new_Y = p2y + (xa * Math.Sin(ang));
            // Z stays 0 unless the height option is checked.
            FinLavoro.DatiCreazioneNuoviPunti.PT_new_Z = 0;

            if (CB_NP_Allungamento_Altim.Checked)
            {
                // Continues the slope of the segment: when p1 is lower than p2 the new height
                // rises by |xb|, otherwise it falls. For example, heights 10 and 12 with xb 1 give
                // 13.
                FinLavoro.DatiCreazioneNuoviPunti.PT_new_Z = p2z + ((p1z - p2z) < 0 ? Math.Abs(xb) : -Math.Abs(xb));
            }

            // Comando records which operation the status panel is asking to confirm: 5000
            // extension, 5001 parallel, 5002 curve, 5003 division, 5004 circle.
            DatiApplicazione.Comando = 5000;
            Pnl_Status.Visible = true;
            Pnl_Status.BringToFront();
            Pnl_Status.Location = new Point((ClientSize.Width / 2) - (Pnl_Status.Size.Width / 2), (ClientSize.Height / 2) - (Pnl_Status.Size.Height / 2));
            Lb_Status.Text = string.Format("ALLUNGAMENTO DI UN SEGMENTO AB\n\nCoordinate nuovo punto:\n" + Trd.Trad("E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nAggiornare il libretto con il nuovo punto?" + "£" + "E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nUpdate the project with the new point?"),
                FinLavoro.DatiCreazioneNuoviPunti.PT_new_X,
                FinLavoro.DatiCreazioneNuoviPunti.PT_new_Y,
                FinLavoro.DatiCreazioneNuoviPunti.PT_new_Z);
            this.Refresh();
        }

        /// <summary>
        /// Hides every new-point panel so that only the one opened next is visible.
        /// </summary>
        private void NascondiElementiNP_Util()
        {
            Pnl_NP_Allungamento.Visible = false;
            Pnl_NP_Segmento.Visible = false;
            Pnl_NP_Curva.Visible = false;
            Pnl_NP_DivisioneSegmento.Visible = false;
            Pnl_NP_Cerchio3Pt.Visible = false;
            Pnl_NP_Arco3pt.Visible = false;
            Pnl_NP_Trilaterazione.Visible = false;
            Pnl_NP_AllineaSq.Visible = false;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            double AllungaFattore = 0;
            try
            {
                AllungaFattore = Convert.ToDouble(TB_NP_Segmento.Text);
                // The offset is kept in scostam for when the parallel segment is confirmed.
                scostam = AllungaFattore;
            }
            catch
            {
                MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile effettuare il calcolo: verificare il fattore di spostamento e riprovare (157)" + "£" + "Caution!\n\nYImpossible to calculate: check the displacement factor and try again (155)"), Trd.Trad("Calcolo nuovi punti" + "£" + "Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
            //Calcolo dell'angolo di rotazione
            double DistOriz = Solutore.TrovaAngolo(FinLavoro.DatiCreazioneNuoviPunti.PT1_X, FinLavoro.DatiCreazioneNuoviPunti.PT1_Y,
                                                FinLavoro.DatiCreazioneNuoviPunti.PT2_X, FinLavoro.DatiCreazioneNuoviPunti.PT2_Y);

            DatiApplicazione.Comando = 5001;
            Pnl_Status.Visible = true;
            Pnl_Status.Location = new Point((ClientSize.Width / 2) - (Pnl_Status.Size.Width / 2), (ClientSize.Height / 2) - (Pnl_Status.Size.Height / 2));
            Lb_Status.Text = string.Format("SEGMENTO PARALLELO\n\nAggiornare il libretto con i nuovi punti?", Trd.Trad("NUOVI PUNTI" + "£" + "NEW POINTS"));
        }
        
        private void BT_NP_Curva_Conferma_Click(object sender, EventArgs e)
        {
            double Raggio = 0;
            try
            {
                Raggio = Convert.ToDouble(TB_NP_Curva_Raggio.Text);
            }
            catch
            {
                MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile effettuare il calcolo: verificare il raggio inserito e riprovare (158)" + "£" + "Caution!\n\n Impossible to calculate: verify the insert radius and try again (158)"), Trd.Trad("Calcolo nuovi punti" + "£" + "Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            double Picchetti = 0;
            try
            {
                Picchetti = Convert.ToDouble(TB_NP_Curva_Picchetti.Text);
            }
            catch
            {
                MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile effettuare il calcolo: verificare il numero di picchetti inserito e riprovare (159)" + "£" + "Caution!\n\n Impossible to calculate: verify the insert number of stakes and try again (159)"), Trd.Trad("Calcolo nuovi punti" + "£" + "Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            //Calcolo della distanza tra i due punti
            double DistAB = Solutore.Distanza2D( FinLavoro.DatiCreazioneNuoviPunti.PT1_X, FinLavoro.DatiCreazioneNuoviPunti.PT1_Y,
                                           FinLavoro.DatiCreazioneNuoviPunti.PT2_X, FinLavoro.DatiCreazioneNuoviPunti.PT2_Y);

            // The radius must be at least the chord length. This also keeps R² - (D/2)²
            // non-negative for the square root below.
            if (Raggio <  DistAB)
            {
                MessageBox.Show(string.Format(Trd.Trad("Attenzione!\n\nNon è possibile completare l'operazione poiché il raggio è inferiore alla distanza {0:F3} tra i due punti (160)" + "£" + "Caution!\n\n Impossible to complete the operation the radius is less than the distance {0:F3} between the two points (160)"), DistAB), Trd.Trad("Calcolo nuovi punti" + "£" + "Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else if (Picchetti <= 0)
            {
                MessageBox.Show(string.Format(Trd.Trad("Attenzione!\n\nNon è possibile completare l'operazione poiché il numero di picchetti deve essere maggiore di 0 (161)" + "£" + "Caution!\n\n Impossible to complete the operation because the number of stake must be greater than 0 (161)"), DistAB), Trd.Trad("Calcolo nuovi punti" + "£" + "Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else
            {
                double PuntoMezzoX_asse = (FinLavoro.DatiCreazioneNuoviPunti.PT1_X + FinLavoro.DatiCreazioneNuoviPunti.PT2_X) / 2;
                double PuntoMezzoY_asse = (FinLavoro.DatiCreazioneNuoviPunti.PT1_Y + FinLavoro.DatiCreazioneNuoviPunti.PT2_Y) / 2;
                double Azimut_Primo_Secondo = Solutore.TrovaAngolo(FinLavoro.DatiCreazioneNuoviPunti.PT1_X, FinLavoro.DatiCreazioneNuoviPunti.PT1_Y, FinLavoro.DatiCreazioneNuoviPunti.PT2_X, FinLavoro.DatiCreazioneNuoviPunti.PT2_Y);
                // Distance from the chord midpoint to the centre, e.g. R = 10 and D = 12 give
                // sqrt(100 - 36) = 8.
                double DistPuntoMezzoAlCentroArco = Math.Sqrt(Math.Pow(Raggio, 2) - Math.Pow(DistAB / 2, 2));
                double AzimutCentroArco = 0;
                // The curve bulges to the chosen side of A→B, so its centre lies on the other one.
                if (RB_NP_Curva_SX.Checked)
                    AzimutCentroArco = Azimut_Primo_Secondo - (Math.PI / 2);
                else
                    AzimutCentroArco = Azimut_Primo_Secondo + (Math.PI / 2);
                CentroRaggioX = PuntoMezzoX_asse + (DistPuntoMezzoAlCentroArco * Math.Cos(AzimutCentroArco));
                CentroRaggioY = PuntoMezzoY_asse + (DistPuntoMezzoAlCentroArco * Math.Sin(AzimutCentroArco));

                DirMin = 0;
                DirMax = 0;

                // The stakes run from A to B on either side, as their heights do.
                DirMin = Solutore.TrovaAngolo(CentroRaggioX, CentroRaggioY, FinLavoro.DatiCreazioneNuoviPunti.PT1_X, FinLavoro.DatiCreazioneNuoviPunti.PT1_Y);
                DirMax = Solutore.TrovaAngolo(CentroRaggioX, CentroRaggioY, FinLavoro.DatiCreazioneNuoviPunti.PT2_X, FinLavoro.DatiCreazioneNuoviPunti.PT2_Y);
                DirMin += 2 * Math.PI;
                DirMax += 2 * Math.PI;

                // The shorter way round, signed: a radius of at least AB keeps the arc under 180°.
                AmpiezzaAngolo = Math.IEEERemainder(DirMax - DirMin, 2 * Math.PI);
                // The stakes split the arc into Picchetti + 1 equal parts, e.g. 3 stakes over 1.2
                // rad give steps of 0.3 rad. Non-integer counts are accepted here.
                Suddivisione = AmpiezzaAngolo / ( Picchetti + 1);

                DifferenzaQuota = FinLavoro.DatiCreazioneNuoviPunti.PT1_Z - FinLavoro.DatiCreazioneNuoviPunti.PT2_Z;
                // The height is split in the same number of steps, so each stake gets an evenly
                // interpolated height.
                SuddivisioneQuota = DifferenzaQuota / (Picchetti + 1);

                Pnl_Status.Visible = true;
                Pnl_Status.Location = new Point((ClientSize.Width / 2) - (Pnl_Status.Size.Width / 2), (ClientSize.Height / 2) - (Pnl_Status.Size.Height / 2));
                Lb_Status.Text = "PICCHETTAMENTO DI UNA CURVA\n\nAggiornare il libretto con i nuovi punti?";
                DatiApplicazione.Comando = 5002;
            }

        }

        /// <summary>
        /// Only the command code is set here; the division is confirmed through the status panel.
        /// </summary>
        private void BT_NP_DivisioneSegmento_Click(object sender, EventArgs e)
        {
            Pnl_Status.BringToFront();
            Pnl_Status.Visible = true;
            Pnl_Status.Location = new Point((ClientSize.Width / 2) - (Pnl_Status.Size.Width / 2), (ClientSize.Height / 2) - (Pnl_Status.Size.Height / 2));
            Lb_Status.Text = "DIVISIONE DI UN SEGMENTO AB IN N PARTI\n\nAggiornare il libretto con i nuovi punti?";
            DatiApplicazione.Comando = 5003;
        }

        /// <summary>
        /// Only the command code is set here; the circle is confirmed through the status panel.
        /// </summary>
        private void BT_NP_Cerchio_Conferma_Click(object sender, EventArgs e)
        {
            Pnl_Status.Visible = true;
            Pnl_Status.BringToFront();
            Pnl_Status.Location = new Point((ClientSize.Width / 2) - (Pnl_Status.Size.Width / 2), (ClientSize.Height / 2) - (Pnl_Status.Size.Height / 2));
            Lb_Status.Text = "CERCHIO DA 3 PUNTI\n\nAggiornare il libretto con i nuovi punti?";
            DatiApplicazione.Comando = 5004;
        }

    }


}
