using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using welveVan;
using welveVan.Topografia;



namespace welveVan
{
  public partial class FinLavoro : System.Windows.Forms.Form
  {
    private void BT_NP_Trilateraz_Conferma_Click(object sender, System.EventArgs e)
    {
      double dist_A = 0.0;
      double dist_B = 0.0;

      try
      {
        dist_A = Convert.ToDouble(TB_NP_Trilateraz_DistA.Text);
      }
      catch
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile effettuare il calcolo: verificare la distanza da A e riprovate (150)£Caution!\n\n impossible to calculate: verify the distance from A and try again (150)"), Trd.Trad("Calcolo nuovi punti£Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }

      try
      {
        dist_B = Convert.ToDouble(TB_NP_Trilateraz_DistB.Text);
      }
      catch
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile effettuare il calcolo: verificare la distanza da B e riprovate (151)£Caution!\n\n Impossible to calculate: verify the distance from B and try again (151)"), Trd.Trad("Calcolo nuovi punti£Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }

      var dist_AB = Solutore.Distanza2D(FinLavoro.DatiCreazioneNuoviPunti.PT1_X, FinLavoro.DatiCreazioneNuoviPunti.PT1_Y,
        FinLavoro.DatiCreazioneNuoviPunti.PT2_X, FinLavoro.DatiCreazioneNuoviPunti.PT2_Y);
      // A zero-length side leaves no triangle to solve.
      if (dist_AB == 0 | dist_A == 0 | dist_B == 0)
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile eseguire il calcolo: controllare i dati e riprovare (162)£Caution!\n\n Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }
      // S is the semi-perimeter of the triangle A-B-P. The three ratios below are tan²(angle/2)
      // from the half-angle formula, each taken for the angle opposite one side. For AB=5,
      // dist_A=3 and dist_B=4, S=6.
      var S = (dist_AB + dist_A + dist_B) / 2.0;
      // This is the angle at A, opposite dist_B. In the example (6-3)(6-5)/6/(6-4)=0.25, and
      // 2·atan(0.5)=0.9273 rad (53.13°).
      var SenAlfa = (S - dist_A) * (S - dist_AB) / S / (S - dist_B);

      // At most one of the factors S-side can be negative, and that happens when the lengths fail
      // the triangle inequality. The ratio then turns negative, or zero for a flat triangle. If a
      // denominator factor is zero, that factor sits in the numerator of another ratio, so one of
      // these checks still rejects it.
      if (SenAlfa <= 0)
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile eseguire il calcolo: controllare i dati e riprovare (162)£Caution!\n\n Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }
      var senA = Math.Atan(Math.Sqrt(SenAlfa)) * 2.0;
      // This is the angle at B, opposite dist_A. The example gives 2/18, and 2·atan(1/3)=0.6435
      // rad.
      SenAlfa = (S - dist_B) * (S - dist_AB) / S / (S - dist_A);

      if (SenAlfa <= 0)
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile eseguire il calcolo: controllare i dati e riprovare (162)£Caution!\n\n Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }

      var senB = Math.Atan(Math.Sqrt(SenAlfa)) * 2.0;
      // This is the angle at P, opposite AB. The example gives 1, and 2·atan(1)=π/2.
      SenAlfa = (S - dist_B) * (S - dist_A) / S / (S - dist_AB);

      if (SenAlfa <= 0)
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile eseguire il calcolo: controllare i dati e riprovare (162)£Caution!\n\n Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }

      var senC = Math.Atan(Math.Sqrt(SenAlfa)) * 2.0;
      // The three angles must sum to π within 1e-6 rad. The example sums to exactly π.
      if (Math.Abs(Math.PI - senA - senB - senC) > 0.000001)
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nLa soluzione calcolata non è precisa (163)£Caution!\n\nComputed solution isn't accurate (163)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }
      // SenAlfa now holds an angle in radians, not a sine. Subtracting the angle at A rotates
      // counterclockwise from the A-B direction and adding rotates clockwise, so the radio button
      // chooses which side of the base line P falls on.
      if (RB_NP_Trilateraz_Sx.Checked)
        SenAlfa = Solutore.TrovaAngolo(FinLavoro.DatiCreazioneNuoviPunti.PT1_Y, FinLavoro.DatiCreazioneNuoviPunti.PT1_X,
          FinLavoro.DatiCreazioneNuoviPunti.PT2_Y, FinLavoro.DatiCreazioneNuoviPunti.PT2_X) - senA;
      else
        SenAlfa = Solutore.TrovaAngolo(FinLavoro.DatiCreazioneNuoviPunti.PT1_Y, FinLavoro.DatiCreazioneNuoviPunti.PT1_X,
          FinLavoro.DatiCreazioneNuoviPunti.PT2_Y, FinLavoro.DatiCreazioneNuoviPunti.PT2_X) + senA;
      // Sin for X and cos for Y treat the angle as measured clockwise from the Y axis.
      x_p = FinLavoro.DatiCreazioneNuoviPunti.PT1_X + dist_A * Math.Sin(SenAlfa);
      y_p = FinLavoro.DatiCreazioneNuoviPunti.PT1_Y + dist_A * Math.Cos(SenAlfa);

      Pnl_Status.Visible = true;
      Pnl_Status.Location = new Point(this.ClientSize.Width / 2 - Pnl_Status.Size.Width / 2, this.ClientSize.Height / 2 - Pnl_Status.Size.Height / 2);
      Pnl_Status.BringToFront();
      Lb_Status.Text = "TRILATERAZIONE\n\nAggiornare il libretto con i nuovi punti?";
      // Comando records which computation the status prompt refers to.
      DatiApplicazione.Comando = InputUtenteComandi.NP_Trilateraz_Calcolo;
    }

    private void BT_NP_AllineaSq_Ins_Click(object sender, System.EventArgs e)
    {
      // The new row is always the last one, e.g. 3 existing rows gives "4/4".
      LB_NP_AllineaSq_Ins_Record.Text = (dtAllineaSq.Rows.Count + 1).ToString() + "/" + (dtAllineaSq.Rows.Count + 1).ToString();
      Pnl_NP_AllineaSq_Ins.Visible = true;
      Pnl_NP_AllineaSq_Ins.Location = Pnl_NP_AllineaSq.Location;
      Pnl_NP_AllineaSq_Ins.BringToFront();

    }

    private void BT_NP_AllineaSq_Mod_Click(object sender, System.EventArgs e)
    {
      if (dtAllineaSq.Rows.Count > 0)
      {
        LB_NP_AllineaSq_Mod_Record.Text = (DG_NP_AllineamentiSq.CurrentRowIndex + 1).ToString() + "/" + dtAllineaSq.Rows.Count.ToString();
        // Columns 0-4 are prog, parz, sq, nome, nota, in the same order used on insert.
        int riga = this.DG_NP_AllineamentiSq.CurrentCell.RowNumber;
        this.TB_NP_AllineaSq_Mod_Prog.Text = Convert.ToString(this.DG_NP_AllineamentiSq[riga, 0].ToString());
        this.TB_NP_AllineaSq_Mod_Parz.Text = Convert.ToString(this.DG_NP_AllineamentiSq[riga, 1].ToString());
        this.TB_NP_AllineaSq_Mod_Sq.Text = Convert.ToString(this.DG_NP_AllineamentiSq[riga, 2].ToString());
        this.TB_NP_AllineaSq_Mod_Nome.Text = Convert.ToString(this.DG_NP_AllineamentiSq[riga, 3].ToString());
        this.CB_NP_AllineaSq_Mod_Nota.Text = Convert.ToString(this.DG_NP_AllineamentiSq[riga, 4].ToString());
        //MODIFICA
        Pnl_NP_AllineaSq_Mod.Visible = true;
        Pnl_NP_AllineaSq_Mod.Location = Pnl_NP_Cerchio3Pt.Location;
        Pnl_NP_AllineaSq_Mod.BringToFront();
      }
      else MessageBox.Show(Trd.Trad("Non sono presenti dati nell'elenco£There are no data in the list"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }


    private void BT_NP_AllineaSq_Ins_Annulla_Click(object sender, System.EventArgs e)
    {

      PulisciDaliAllineamento();
      Pnl_NP_AllineaSq_Ins.Visible = false;
    }
    /// <summary>
    /// Both the insert and modify panels are reset. Numeric fields go back to "0" so they still
    /// parse.
    /// </summary>
    private void PulisciDaliAllineamento()
    {
      this.LB_NP_AllineaSq_Ins_Record.Text = "";
      this.TB_NP_AllineaSq_Ins_Prog.Text = "0";
      this.TB_NP_AllineaSq_Ins_Parz.Text = "0";
      this.TB_NP_AllineaSq_Ins_Sq.Text = "0";
      this.TB_NP_AllineaSq_Ins_Nome.Text = "";
      this.CB_NP_AllineaSq_Ins_Nota.Text = "";
      this.LB_NP_AllineaSq_Mod_Record.Text = "";
      this.TB_NP_AllineaSq_Mod_Prog.Text = "0";
      this.TB_NP_AllineaSq_Mod_Parz.Text = "0";
      this.TB_NP_AllineaSq_Mod_Sq.Text = "0";
      this.TB_NP_AllineaSq_Mod_Nome.Text = "";
      this.CB_NP_AllineaSq_Mod_Nota.Text = "";
    }

    private void BT_NP_AllineaSq_Mod_Annulla_Click(object sender, System.EventArgs e)
    {
      PulisciDaliAllineamento();
      Pnl_NP_AllineaSq_Mod.Visible = false;

    }

    private void BT_NP_AllineaSq_Ins_Conferma_Click(object sender, System.EventArgs e)
    {
      // The row stays detached until all three numbers parse, so a failed parse leaves the table
      // untouched.
      DataRow newRow = dtAllineaSq.NewRow();
      double prog = 0.0;
      double parz = 0.0;
      double distSq = 0.0;
      // Empty or unparsable text throws, and then nothing is inserted, not even the fields that
      // did parse.
      try
      {
        prog = Convert.ToDouble(TB_NP_AllineaSq_Ins_Prog.Text);
        parz = Convert.ToDouble(TB_NP_AllineaSq_Ins_Parz.Text);
        distSq = Convert.ToDouble(TB_NP_AllineaSq_Ins_Sq.Text);
      }
      catch
      {
        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è impossibile inserire i dati: verificarli e riprovare (164)£Attention!\n\nImpossible to enter data: check and try again (164)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        return;
      }
      newRow[0] = prog;
      newRow[1] = parz;
      newRow[2] = distSq;
      newRow[3] = TB_NP_AllineaSq_Ins_Nome.Text;
      newRow[4] = CB_NP_AllineaSq_Ins_Nota.Text;
      dtAllineaSq.Rows.Add(newRow);
      PulisciDaliAllineamento();
      Pnl_NP_AllineaSq_Ins.Visible = false;
    }


    private void BT_AnnullaAllungamentoNP_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    private void BT_NP_AllineaSq_Conf_Click(object sender, System.EventArgs e)
    {
      // With an empty list no confirmation prompt is shown.
      if (dtAllineaSq.Rows.Count > 0)
      {
        Pnl_Status.Visible = true;
        Pnl_Status.Location = new Point(this.ClientSize.Width / 2 - Pnl_Status.Size.Width / 2, this.ClientSize.Height / 2 - Pnl_Status.Size.Height / 2);
        Pnl_Status.BringToFront();
        Lb_Status.Text = "ALLINEAMENTI E SQUADRO\n\nAggiornare il libretto con i nuovi punti?";
        DatiApplicazione.Comando = InputUtenteComandi.NP_AllineaSq;
      }
      else
      {
        MessageBox.Show(Trd.Trad("Non sono presenti dati per il calcolo£There are no data to compute"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        return;
      }

    }


    private void BT_AnnullaAllungamentoNP_Click_1(object sender, System.EventArgs e)
    {
      // Clearing Comando and Fase drops any pending operation before the panels are hidden and the
      // point data is reset.
      DatiApplicazione.Comando = 0;
      DatiApplicazione.Fase = 0;
      NascondiElementiNP_Util();
      FinLavoro.DatiCreazioneNuoviPunti.ResetDatiClasse();
      Pnl_NuoviPuntiUtil.Visible = false;

    }

    private void BT_NP_Arco3pt_Conferma_Click(object sender, System.EventArgs e)
    {
      Pnl_Status.Visible = true;
      Pnl_Status.BringToFront();
      Pnl_Status.Location = new Point(this.ClientSize.Width / 2 - Pnl_Status.Size.Width / 2, this.ClientSize.Height / 2 - Pnl_Status.Size.Height / 2);
      Lb_Status.Text = "ARCO DA 3 PUNTI\n\nAggiornare il libretto con i nuovi punti?";
      DatiApplicazione.Comando = InputUtenteComandi.NP_Arco3pt_Calcolo;

    }

    private void BT_AnnullaGenerico(object sender, System.EventArgs e)
    {
      DatiApplicazione.Comando = 0;
      DatiApplicazione.Fase = 0;
      NascondiElementiNP_Util();
      FinLavoro.DatiCreazioneNuoviPunti.ResetDatiClasse();
      Pnl_NuoviPuntiUtil.Visible = false;
    }
    private void label43_Click(object sender, System.EventArgs e)
    {
      Carica_Calibra_DXF.Visible = true;
      // The submenu opens to the right of the menu, shifted down by one menu image height.
      Carica_Calibra_DXF.Location = new Point(DDMenuDXF.X + Menu_DXF.Width, DDMenuDXF.Y + IL_DDMenu.ImageSize.Height);
    }
    private void label54_Click(object sender, System.EventArgs e)
    {
      Carica_Calibra_Raster.Visible = true;
      Carica_Calibra_Raster.Location = new Point(DDMenuRaster.X + Menu_BMP.Width, DDMenuRaster.Y + IL_DDMenu.ImageSize.Height);
    }

    private void BT_Ok_Click(object sender, System.EventArgs e)
    {
      Menu_Tool.Visible = false;
      // The point labels are cleared so stale coordinates are not shown when the tool menu
      // reopens.
      LB_Origine.Text = "";
      LB_Est.Text = "";
      LB_Nord.Text = "";
      LB_Quota.Text = "";
    }
    private void button8_Click(object sender, System.EventArgs e)
    {
      panel14.Visible = false;
    }

    private void button9_Click(object sender, System.EventArgs e)
    {
      panel15.Visible = false;
    }

    private void button10_Click(object sender, System.EventArgs e)
    {
      panel16.Visible = false;
    }
  }
}
